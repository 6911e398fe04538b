/*
 * Drives the recovery of purchases that were stored as files in billingDirectory and not yet
 * settled, and handles the loading count and popup that go with it. Each step method of
 * PurchaseEnumerator2 is its own state machine over the same state, current and disposing fields.
 * Step 1 lists the stored files and loads one of them. It builds a PurchaseContext and calls
 * RequestReceiptCheck with one of that context's handlers. Each handler deletes the stored file
 * and writes the static hasPendingPurchase flag, which step 2 then reads to decide whether to
 * yield or finish. LoadingRoutine's one-shot steps set that flag and reset loading counters, and
 * CallbackRelay clears activePopup before running a callback.
 */
using Prime31;
using UnityEngine;
using System.Collections;

public static partial class PurchaseFlow
{
    private sealed partial class PurchaseEnumerator2 : IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Returns false from every branch, so callers cannot tell a yield from the end by the
        /// result; only the stored state shows which step runs next. Step 0 clears the loading
        /// screen, step 1 loads the first stored purchase and goes straight on to the step 2 check,
        /// and step 2 either yields or finishes.
        /// </summary>
        public bool MoveNext30()
        {
            // The cast to uint folds the finished state into the fall-through case. For example,
            // state -1 becomes 4294967295, which matches neither 0 nor 1 and is not 2, so the call
            // returns false at once.
            uint num = (uint)this.state;
            // Marks the routine finished before any work. A branch only moves on if it writes a
            // new state, so a disposing routine stays at -1.
            this.state = -1;
            if (num == 0)
            {
                ScreenManager.ClearLoadingScreen();
                this.current = null;
                // While disposing is set, the next state is not stored and the routine stays
                // finished.
                if (!this.disposing)
                {
                    this.state = 1;
                }
                return false;
            }
            if (num == 1)
            {
                // The dialog is shown by default and is dropped only when there are no stored
                // purchases.
                this.showDialog = true;
                this.loadedItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    // The matching file names are added to loadedItems, which the next line reads;
                    // the list was recreated just above, so earlier entries never carry over.
                    FileUtility.GetFiles(billingDirectory, "time", ref this.loadedItems, true);
                }
                else
                {
                    this.showDialog = false;
                }
                // With no stored files, the stored data is cleared, num stays 1 and control falls
                // through to the finishing code in this same call.
                if (this.loadedItems.Count <= 0)
                {
                    ClearStoredPurchases();
                }
                else
                {
                    // One fresh context per stored file captures its key and product id for the
                    // async handler. Setting the flag to true before the request makes the step 2
                    // check see a pending purchase until a handler writes it again.
                    this.context = new PurchaseContext();
                    hasPendingPurchase = true;
                    // Only the first listed file is handled per pass; the handler deletes it, so a
                    // later pass through step 1 finds the next one.
                    this.context.key = (string) this.loadedItems[0];
                    this.purchaseObject = LoadStoredPurchase(this.context.key);
                    this.context.productId = string.Empty;
                    // If the loaded object is not a GooglePurchase, the as-cast gives null and
                    // reading productId on the next line throws, so RequestReceiptCheck is never
                    // reached.
                    this.purchase = this.purchaseObject as GooglePurchase;
                    this.context.productId = this.purchase.productId;
                    // OnRestored deletes this file and sets hasPendingPurchase back to true.
                    RequestReceiptCheck(this.purchase, currentSettlementId, new System.Action<object>(this.context.OnRestored));
                    // Setting num to 2 runs the step 2 check in this same call instead of waiting
                    // for the next one.
                    num = 2;
                }
            }
            else if (num != 2)
            {
                // Any state other than 0, 1 or 2, including -1, ends here without touching the
                // screen or the callbacks.
                return false;
            }
            if (num == 2)
            {
                // When the flag is clear, the routine yields with state 2, so the next call
                // repeats only this check.
                if (!hasPendingPurchase)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        this.state = 2;
                    }
                    return false;
                }
                // A zero ResourceVersion sends the routine back to step 1, which lists the stored
                // files again.
                if (Api.ResourceVersion == 0)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        this.state = 1;
                    }
                    return false;
                }
            }
            // The finishing code is reached from an empty file list in step 1 or from a step 2
            // check that passes both tests. It lowers the loading count and then either shows the
            // billing message, which gets onDialogDone, or calls onComplete directly, never both.
            ScreenManager.LoadingSubCount();
            if (this.showDialog)
            {
                ShowBillingMessage(TextLocalizer.GetText("card_no", "chara_birthday"), TextLocalizer.GetText("-", "#ffe5bfff"), this.onDialogDone);
            }
            else if (this.onComplete != null)
            {
                this.onComplete();
            }
            // Leaves the routine finished, so further calls take the early return.
            this.state = -1;
            return false;
        }

        /// <summary>
        /// Every yielding branch above sets current to null first, so this and the other GetPending
        /// accessors return null after any step call.
        /// </summary>
        private object GetPendingValue()
        {
            return this.current;
        }

        /// <summary>
        /// Rewinding is not supported; a finished routine cannot be restarted, and a new instance
        /// is needed.
        /// </summary>
        public void Reset28()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears disposing and ends the routine. A later step call then returns at once, because
        /// state -1 matches no step.
        /// </summary>
        public void Dispose23()
        {
            this.disposing = false;
            this.state = -1;
        }

        private object GetPendingResult()
        {
            return this.current;
        }

        private object GetPendingItem()
        {
            return this.current;
        }

        private object GetPendingEntry()
        {
            return this.current;
        }

        private object GetPendingObject()
        {
            return this.current;
        }

        /// <summary>
        /// Follows the same three steps as MoveNext30 but returns true from every branch. Here the
        /// dialog is shown only when there are no stored purchases, and the second listed file is
        /// used. The receipt handler is OnTimedOut, which deletes that file and clears
        /// hasPendingPurchase.
        /// </summary>
        public bool AdvanceIdStep()
        {
            uint num = (uint)this.state;
            this.state = -1;
            if (num == 0)
            {
                // Step 0 raises the loading count that the finishing code later resets.
                ScreenManager.LoadingAddCount();
                this.current = null;
                if (!this.disposing)
                {
                    this.state = 1;
                }
                return true;
            }
            if (num == 1)
            {
                // The default is the reverse of MoveNext30: no dialog when stored purchases exist.
                this.showDialog = false;
                this.loadedItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    FileUtility.GetFiles(billingDirectory, "Failed to ID", ref this.loadedItems, true);
                }
                else
                {
                    this.showDialog = true;
                }
                // At least two files are needed. With one or none, the stored data is cleared and
                // control falls through to finish; for example, a count of 1 takes this branch.
                if (this.loadedItems.Count <= 1)
                {
                    ClearStoredPurchases();
                }
                else
                {
                    this.context = new PurchaseContext();
                    hasPendingPurchase = true;
                    // Index 1 is the second listed file, which the count check above guarantees
                    // exists.
                    this.context.key = (string) this.loadedItems[1];
                    this.purchaseObject = LoadStoredPurchase(this.context.key);
                    this.context.productId = string.Empty;
                    this.purchase = this.purchaseObject as GooglePurchase;
                    this.context.productId = this.purchase.productId;
                    // OnTimedOut sets hasPendingPurchase to false after deleting the file, so the
                    // next step 2 check yields with state 4.
                    RequestReceiptCheck(this.purchase, currentSettlementId, new System.Action<object>(this.context.OnTimedOut));
                    num = 2;
                }
            }
            else if (num != 2)
            {
                return true;
            }
            if (num == 2)
            {
                if (!hasPendingPurchase)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        // State 4 is not 0, 1 or 2, so the next call takes the early return with
                        // true and does no work.
                        this.state = 4;
                    }
                    return true;
                }
                if (Api.ResourceVersion == 0)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        // Going back to step 1 reloads the file list while ResourceVersion is 0.
                        this.state = 1;
                    }
                    return true;
                }
            }
            // Unlike MoveNext30, which lowers the count, this resets the loading state in one
            // call.
            ScreenManager.ResetLoading();
            if (this.showDialog)
            {
                ShowBillingMessage(TextLocalizer.GetText("id", "start_flag"), TextLocalizer.GetText("card_thum/ca_thum_", "haveEvolutionFlg"), this.onDialogDone);
            }
            else if (this.onComplete != null)
            {
                this.onComplete();
            }
            this.state = -1;
            return true;
        }

        /// <summary>
        /// Not supported, like the other reset-style members.
        /// </summary>
        public void Rewind()
        {
            throw new System.NotSupportedException();
        }

        private object GetPendingToken()
        {
            return this.current;
        }

        public void Seek()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Sets disposing and ends the routine. While disposing stays true, no branch can store a
        /// next state.
        /// </summary>
        public void Cancel()
        {
            this.disposing = true;
            this.state = -1;
        }

        private object GetPendingHandle()
        {
            return this.current;
        }

        /// <summary>
        /// Same shape as AdvanceIdStep, but the dialog flag ends up true on both paths, so the
        /// finishing code always shows the billing message and never calls onComplete directly. It
        /// needs at least two files but handles the first one, through OnRetryRequested.
        /// </summary>
        public bool AdvanceEventStep()
        {
            uint num = (uint)this.state;
            this.state = -1;
            if (num == 0)
            {
                // Step 0 resets the loading progress and moves to step 1.
                ScreenManager.ResetLoadingProgress();
                this.current = null;
                if (!this.disposing)
                {
                    this.state = 1;
                }
                return true;
            }
            if (num == 1)
            {
                this.showDialog = true;
                this.loadedItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    FileUtility.GetFiles(billingDirectory, "mst_event_id", ref this.loadedItems, true);
                }
                else
                {
                    this.showDialog = true;
                }
                // Two or more files are needed here even though only index 0 is read below; a
                // single stored file is cleared rather than checked.
                if (this.loadedItems.Count <= 1)
                {
                    ClearStoredPurchases();
                }
                else
                {
                    this.context = new PurchaseContext();
                    hasPendingPurchase = true;
                    this.context.key = (string) this.loadedItems[0];
                    this.purchaseObject = LoadStoredPurchase(this.context.key);
                    this.context.productId = string.Empty;
                    this.purchase = this.purchaseObject as GooglePurchase;
                    this.context.productId = this.purchase.productId;
                    // OnRetryRequested clears hasPendingPurchase, so the following step 2 check
                    // yields with state 4.
                    RequestReceiptCheck(this.purchase, currentSettlementId, new System.Action<object>(this.context.OnRetryRequested));
                    num = 2;
                }
            }
            else if (num != 2)
            {
                return true;
            }
            if (num == 2)
            {
                if (!hasPendingPurchase)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        // After this yield, state 4 makes the next call return true with no work.
                        this.state = 4;
                    }
                    return true;
                }
                if (Api.ResourceVersion == 0)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        this.state = 1;
                    }
                    return true;
                }
            }
            // Both dialog branches are set true above, so the if below always takes its first
            // branch.
            ScreenManager.ResetLoading();
            if (this.showDialog)
            {
                ShowBillingMessage(TextLocalizer.GetText("deckID", "friend/userMypage"), TextLocalizer.GetText("BGM", "multi"), this.onDialogDone);
            }
            else if (this.onComplete != null)
            {
                this.onComplete();
            }
            this.state = -1;
            return true;
        }

        /// <summary>
        /// Same effect as Cancel: disposing is set and the routine is finished.
        /// </summary>
        public void Abort()
        {
            this.disposing = true;
            this.state = -1;
        }

        public void Clone()
        {
            throw new System.NotSupportedException();
        }

        private object GetPendingState()
        {
            return this.current;
        }

        /// <summary>
        /// Same effect as Dispose23: disposing is cleared and the routine is finished.
        /// </summary>
        public void Detach()
        {
            this.disposing = false;
            this.state = -1;
        }

        private object GetPendingSlot()
        {
            return this.current;
        }

        public void Snapshot()
        {
            throw new System.NotSupportedException();
        }

        private object GetPendingBuffer()
        {
            return this.current;
        }

        private object GetPendingCursor()
        {
            return this.current;
        }

        private object GetPendingMarker()
        {
            return this.current;
        }

        /// <summary>
        /// Differs from the other step methods in its state numbers. Step 0 stores 0 again, the
        /// wait stores 7, and a zero ResourceVersion goes back to 0 instead of 1. The handler is
        /// OnStored, which sets hasPendingPurchase to true.
        /// </summary>
        public bool AdvanceStoryStep()
        {
            uint num = (uint)this.state;
            this.state = -1;
            if (num == 0)
            {
                // Because the next state is 0, each further call repeats this branch and raises
                // the loading count again.
                ScreenManager.LoadingAddCount();
                this.current = null;
                if (!this.disposing)
                {
                    this.state = 0;
                }
                return true;
            }
            if (num == 1)
            {
                this.showDialog = true;
                this.loadedItems = new ArrayList();
                if (HasStoredPurchases())
                {
                    // This call passes false as the last argument, unlike the other step methods.
                    FileUtility.GetFiles(billingDirectory, "tutorial/selectMainStory", ref this.loadedItems, false);
                }
                else
                {
                    this.showDialog = true;
                }
                // Fewer than two files clears the stored data and finishes in this call.
                if (this.loadedItems.Count <= 1)
                {
                    ClearStoredPurchases();
                }
                else
                {
                    this.context = new PurchaseContext();
                    hasPendingPurchase = true;
                    this.context.key = (string) this.loadedItems[0];
                    this.purchaseObject = LoadStoredPurchase(this.context.key);
                    this.context.productId = string.Empty;
                    this.purchase = this.purchaseObject as GooglePurchase;
                    this.context.productId = this.purchase.productId;
                    // OnStored deletes the file but leaves hasPendingPurchase true, so the step 2
                    // check can fall through to finishing on a later call if ResourceVersion is
                    // nonzero.
                    RequestReceiptCheck(this.purchase, currentSettlementId, new System.Action<object>(this.context.OnStored));
                    num = 2;
                }
            }
            else if (num != 2)
            {
                return true;
            }
            if (num == 2)
            {
                if (!hasPendingPurchase)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        // State 7 matches no step, so later calls return true without work.
                        this.state = 7;
                    }
                    return true;
                }
                if (Api.ResourceVersion == 0)
                {
                    this.current = null;
                    if (!this.disposing)
                    {
                        // Returns to step 0, whose branch raises the loading count again on the
                        // next call.
                        this.state = 0;
                    }
                    return true;
                }
            }
            ScreenManager.ResetLoading();
            if (this.showDialog)
            {
                ShowBillingMessage(TextLocalizer.GetText("chara_face", "status"), TextLocalizer.GetText("cardNo", "Write"), this.onDialogDone);
            }
            else if (this.onComplete != null)
            {
                this.onComplete();
            }
            this.state = -1;
            return true;
        }

        public void Suspend()
        {
            throw new System.NotSupportedException();
        }

        public void Resume()
        {
            throw new System.NotSupportedException();
        }

        private object GetPendingTicket()
        {
            return this.current;
        }

        /// <summary>
        /// Holds the key and product id of one stored purchase for the receipt-check callback.
        /// Every handler passes the response and product id to IgnoreResult, deletes the stored
        /// file by key, and then sets hasPendingPurchase. The handlers differ only in the value
        /// they write. OnCancelled, OnRestored, OnVerified, OnStored, OnUnlocked and OnLoaded write
        /// true; the rest write false.
        /// </summary>
        private sealed class PurchaseContext
        {
            /// <summary>
            /// Set from the loaded purchase before the request is sent, so handlers report the
            /// right product.
            /// </summary>
            internal string productId;
            /// <summary>
            /// The stored file's name from the listing; DeleteStoredPurchase uses it to remove that
            /// same file.
            /// </summary>
            internal string key;

            internal void OnResultReceived(object response)
            {
                // The file is deleted after the result is passed on. The flag is written last, so
                // a step 2 check that reads it sees a deleted file.
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            /// <summary>
            /// Used by AdvanceEventStep; clearing the flag sends that routine into its state-4
            /// yield.
            /// </summary>
            internal void OnRetryRequested(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            internal void OnFailed(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            internal void OnCompleted(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            /// <summary>
            /// Unlike most handlers, this one leaves hasPendingPurchase true after deleting the
            /// file.
            /// </summary>
            internal void OnCancelled(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = true;
            }

            /// <summary>
            /// Used by AdvanceIdStep; writes false.
            /// </summary>
            internal void OnTimedOut(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            internal void OnRejected(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            /// <summary>
            /// Used by MoveNext30; writes true, so that routine's step 2 test on the flag passes.
            /// </summary>
            internal void OnRestored(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = true;
            }

            internal void OnSynced(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            internal void OnVerified(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = true;
            }

            /// <summary>
            /// Used by AdvanceStoryStep; writes true.
            /// </summary>
            internal void OnStored(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = true;
            }

            internal void OnQueued(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            internal void OnReady(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = false;
            }

            internal void OnUnlocked(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = true;
            }

            internal void OnLoaded(object response)
            {
                IgnoreResult(response, this.productId);
                DeleteStoredPurchase(this.key);
                hasPendingPurchase = true;
            }
        }
    }

    /// <summary>
    /// Holds one-shot step methods. Each one reads state, sets it to -1, and only when the old
    /// state was 0 writes hasPendingPurchase and updates the loading screen. This class's own
    /// members never assign current, and its Current properties return that field unchanged.
    /// </summary>
    private sealed class LoadingRoutine : IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// 0 lets the next step method do its work; after any step method runs it is -1, and later
        /// calls do nothing.
        /// </summary>
        internal int state;
        internal object current;
        internal bool disposing;

        /// <summary>
        /// Not supported: a finished routine cannot be restarted.
        /// </summary>
        public void Snapshot()
        {
            throw new System.NotSupportedException();
        }

        public void Rewind()
        {
            throw new System.NotSupportedException();
        }

        public void Clone()
        {
            throw new System.NotSupportedException();
        }

        public void ClearCache()
        {
        }

        /// <summary>
        /// Does nothing, so disposing the routine leaves state and the shared flag as they are.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
        }

        public void FlushLog()
        {
        }

        /// <summary>
        /// Returns true whether or not work was done. Only the first call from state 0 sets the
        /// flag and resets loading; a second call just finds -1.
        /// </summary>
        public bool StepFinishLoad()
        {
            int num = this.state;
            this.state = -1;
            if (num == 0)
            {
                hasPendingPurchase = true;
                ScreenManager.ResetLoading();
            }
            return true;
        }

        /// <summary>
        /// Same work as StepFinishLoad but returns false.
        /// </summary>
        public bool StepMarkBusy()
        {
            int num = this.state;
            this.state = -1;
            if (num == 0)
            {
                hasPendingPurchase = true;
                ScreenManager.ResetLoading();
            }
            return false;
        }

        public void PrepareAssets()
        {
        }

        public void ReleaseBuffers()
        {
        }

        /// <summary>
        /// Same work as StepFinishLoad, returning true.
        /// </summary>
        public bool StepConfirmLoad()
        {
            int num = this.state;
            this.state = -1;
            if (num == 0)
            {
                hasPendingPurchase = true;
                ScreenManager.ResetLoading();
            }
            return true;
        }

        public void PauseTimer()
        {
        }

        public void Suspend()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same work as StepMarkBusy, returning false.
        /// </summary>
        public bool StepEndLoad()
        {
            int num = this.state;
            this.state = -1;
            if (num == 0)
            {
                hasPendingPurchase = true;
                ScreenManager.ResetLoading();
            }
            return false;
        }

        public void HideSpinner()
        {
        }

        /// <summary>
        /// The only step here that clears hasPendingPurchase; it also resets the loading state
        /// instead of the loading count.
        /// </summary>
        public bool StepResetBusy()
        {
            int num = this.state;
            this.state = -1;
            if (num == 0)
            {
                hasPendingPurchase = false;
                ScreenManager.ResetLoadingState();
            }
            return true;
        }

        /// <summary>
        /// Sets the flag and lowers the loading count once from state 0. It always returns false,
        /// so an enumerator caller stops after this first call.
        /// </summary>
        public bool MoveNext()
        {
            int num = this.state;
            this.state = -1;
            if (num == 0)
            {
                hasPendingPurchase = true;
                ScreenManager.LoadingSubCount();
            }
            return false;
        }

        public void Resume()
        {
            throw new System.NotSupportedException();
        }

        public void ResumeTimer()
        {
        }

        public void Seek()
        {
            throw new System.NotSupportedException();
        }

        public void ShowSpinner()
        {
        }

        /// <summary>
        /// Not supported, like the other reset-style members.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns the same field as every other GetLoad accessor and both Current properties.
        /// </summary>
        private object GetLoadValue()
        {
            return this.current;
        }

        private object GetLoadResult()
        {
            return this.current;
        }

        private object GetLoadItem()
        {
            return this.current;
        }

        private object GetLoadEntry()
        {
            return this.current;
        }

        private object GetLoadObject()
        {
            return this.current;
        }

        private object GetLoadToken()
        {
            return this.current;
        }

        private object GetLoadHandle()
        {
            return this.current;
        }

        private object GetLoadState()
        {
            return this.current;
        }

        private object GetLoadSlot()
        {
            return this.current;
        }

        private object GetLoadBuffer()
        {
            return this.current;
        }

        private object GetLoadCursor()
        {
            return this.current;
        }

        private object GetLoadMarker()
        {
            return this.current;
        }

        private object GetLoadTicket()
        {
            return this.current;
        }

        private object GetLoadPayload()
        {
            return this.current;
        }

        private object GetLoadRecord()
        {
            return this.current;
        }

        /// <summary>
        /// Both Current implementations read the same field, so generic and non-generic callers see
        /// the same value.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.current;
            }
        }
    }

    private sealed partial class CallbackRelay
    {
        /// <summary>
        /// Optional follow-up run after each callback; when it is null, only the callback runs.
        /// </summary>
        internal System.Action onInvoked;

        public CallbackRelay()
        {
        }

        /// <summary>
        /// Clears the shared activePopup first, then runs the callback, then onInvoked. Because the
        /// popup is cleared first, a callback that opens a new popup keeps it. A null callback
        /// throws after activePopup has already been cleared, and onInvoked does not run.
        /// </summary>
        internal void RunAndFinish(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same order as RunAndFinish: clear the popup, run the callback, then the optional
        /// follow-up.
        /// </summary>
        internal void RunAndAnnounce(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// The same three steps; if the callback throws, onInvoked is skipped but activePopup stays
        /// cleared.
        /// </summary>
        internal void RunAndReport(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndRelease(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndRecord(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndStore(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndApply(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndBroadcast(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunWithNotice(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndAck(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndPublish(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndCommit(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndResolve(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndSignal(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndConclude(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndTrigger(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndHandOff(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndNotify(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish.
        /// </summary>
        internal void RunAndEmit(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }

        /// <summary>
        /// Same sequence as RunAndFinish; onInvoked is read again here, so a follow-up assigned by
        /// the callback itself still runs.
        /// </summary>
        internal void RunAndLog(System.Action callback)
        {
            activePopup = null;
            callback();
            if (this.onInvoked != null)
            {
                this.onInvoked();
            }
        }
    }
}
