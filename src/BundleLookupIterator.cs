public static partial class PurchaseFlow
{
    private sealed partial class BundleLookupIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Non-generic Current returns the current field.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return current;
            }
        }
        /// <summary>
        /// The constructor does no setup, so every field starts at its default value until
        /// something assigns it.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public BundleLookupIterator()
        {
        }
    }
}
