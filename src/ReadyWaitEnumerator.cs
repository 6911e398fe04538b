public static partial class PurchaseFlow
{
    /// <summary>
    /// Hand-written coroutine that checks once for stored purchases, yields at most one null step,
    /// then passes the result to onComplete.
    /// </summary>
    private sealed class ReadyWaitEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        internal bool ready;
        internal System.Action<bool> onComplete;
        internal object current;
        internal bool disposed;
        internal int state;
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            // Setting state to -1 makes any later MoveNext return false without calling
            // onComplete.
            disposed = true;
            state = -1;
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }
        public bool MoveNext()
        {
            int step = state;
            // The state is cleared before dispatch, so a call that ends or throws leaves the
            // enumerator finished instead of repeating a step.
            state = -1;
            switch (step)
            {
                case 0:
                    ready = false;
                    // With stored purchases, the first call yields once and the second call
                    // reports true; without them it falls through and reports false on the first
                    // call.
                    if (PurchaseFlow.HasStoredPurchases())
                    {
                        ready = true;
                        current = null;
                        // If already disposed, state stays -1, so the next call ends without the
                        // callback.
                        if (!disposed)
                            state = 1;
                        return true;
                    }
                    break;
                case 1:
                    break;
                default:
                    return false;
            }
            // onComplete is optional and receives ready: true only when stored purchases were
            // found in step 0.
            if (onComplete != null)
                onComplete(ready);
            state = -1;
            return false;
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public ReadyWaitEnumerator()
        {
        }
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }
    }
}
