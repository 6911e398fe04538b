public static partial class PurchaseFlow
{
    private sealed partial class InventoryQueryEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        internal BillingManager Manager;
        internal string Sku;
        internal ulong SupportFlags;
        internal System.Action OnFailure;
        internal string[] Skus;
        internal int RequestId;
        internal System.Action OnSuccess;
        internal object CurrentItem;
        internal bool IsDisposed;
        internal int State;
        /// <summary>
        /// Context is private, unlike the other fields, so only code inside this class can reach
        /// it.
        /// </summary>
        private InventoryQueryContext Context;
        /// <summary>
        /// The generic Current returns CurrentItem rather than a separate field.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current { get { return CurrentItem; } }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            // Reset always throws NotSupportedException, so running the query again needs a new
            // enumerator instance.
            throw new System.NotSupportedException();
        }
    }
}
