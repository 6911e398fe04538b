/*
 * Checks for a pending purchase as a coroutine-style enumerator: it loads a stored product code
 * and user id and calls OnFailure at once unless the id equals the current session and the code is
 * non-empty. It then asks the billing manager to query inventory for that one product, with
 * callbacks bound to a shared context object. It yields null on each step while the context's
 * Completed flag stays true. After that, it either yields a restore routine for any returned
 * purchases or finishes directly, calling OnSuccess unless NotifyFailure is set.
 */
#pragma warning disable 219

public static partial class PurchaseFlow {
    private sealed partial class InventoryQueryEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        [System.Diagnostics.DebuggerHiddenAttribute]
        public InventoryQueryEnumerator() {
        }

        public bool MoveNext() {
            int step = State;
            // Resetting State before dispatch means a call after Dispose, or any unset path, ends
            // enumeration; each yield sets its next state explicitly.
            State = -1;
            switch (step) {
            case 0:
                Context = new PurchaseFlow.InventoryQueryEnumerator.InventoryQueryContext();
                Context.Owner = this;
                Context.RequestId = RequestId;
                Context.OnSuccess = OnSuccess;
                Context.OnFailure = OnFailure;
                Manager = SingletonMonoBehaviour<BillingManager>.Instance;
                // Completed starts true, so the steps after the query yield null until something
                // clears it.
                Context.Completed = true;
                Context.NotifyFailure = false;
                Sku = PurchaseFlow.LoadTempProductCode();
                SupportFlags = PurchaseFlow.LoadTempUserId();
                if (SupportFlags != UserSession.CurrentSession || string.IsNullOrEmpty(Sku)) {
                    Context.OnFailure.Invoke();
                    return false;
                }
                Skus = new string[]{Sku};
                Context.Purchases = null;
                Manager.QueryInventory(Skus, new System.Action<object>(Context.StorePurchaseList06), new System.Action<string, bool>(Context.CompleteVerifyStep27));
                break;
            case 1:
                break;
            case 2:
                return FinishQuery();
            default:
                return false;
            }
            if (Context.Completed) {
                CurrentItem = null;
                if (!IsDisposed) {
                    // After Dispose, State stays -1 and the next MoveNext returns false.
                    State = 1;
                }
                return true;
            }
            if ((object)Context.Purchases != null && 0 < Context.Purchases.Count) {
                // When resumed in state 2, the enumerator goes straight to FinishQuery.
                CurrentItem = Manager.StartCoroutine(PurchaseFlow.CreateRestoreItemsRoutine(Context.Purchases));
                if (!IsDisposed) {
                    State = 2;
                }
                return true;
            }
            return FinishQuery();
        }

        private bool FinishQuery() {
            if (!Context.NotifyFailure) {
                Context.OnSuccess.Invoke();
            }
            State = -1;
            return false;
        }

        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CurrentItem;
            }
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            IsDisposed = true;
            State = -1;
        }
    }
}
