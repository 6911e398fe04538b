public static partial class PurchaseFlow
{
    /// <summary>
    /// Wraps a parameterless delegate so it can be passed around and run later.
    /// </summary>
    private sealed class ActionRelay
    {
        internal System.Action action;
        public ActionRelay()
        {
        }
        internal void Run()
        {
            // action must be assigned before Run is called, or invoking it throws.
            action();
        }
    }
}
