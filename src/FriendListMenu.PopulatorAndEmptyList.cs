/*
 * Fills the friend list in two advances of a FriendListPopulator pass. The first reads currentTab
 * to pick the follow-list or follower side, clears that side's callback and sprite array, and
 * starts a loader whose Coroutine handle becomes Current. The second runs after the outer
 * coroutine has waited on that handle: it starts the select or append routine and gives the list
 * view the Friends count and a binder callback. The AdvanceLoad variants differ in the tab value,
 * loader and callback they use, and every Mark method ends a pass by setting State to -1.
 * EmptyListRoutine is a separate one-step wait that yields null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendListPopulator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Iterator state for one population pass. State picks the next step and -1 means finished.
        /// CurrentResult holds what the pass last yielded, the Coroutine handle of a loading
        /// routine, so an outer Unity coroutine waits for that routine before the next step runs.
        /// </summary>
        internal object CurrentResult;
        /// <summary>
        /// When this is set, the loading step leaves State at -1, so the following advance returns
        /// false instead of binding rows.
        /// </summary>
        internal bool IsDisposing;
        /// <summary>
        /// 0 selects the loading step, 1 the follow-list binding step and 2 the follower binding
        /// step. -1 and any other value make an advance return false without touching the menu. A
        /// new populator starts at 0, the int default, and no method here writes 0 back.
        /// </summary>
        internal int State;
        /// <summary>
        /// Must be non-null before the first advance, because every branch reads its Count.
        /// </summary>
        internal List<UserProfileRecord> Friends;
        /// <summary>
        /// Owning menu. Step 0 reads its currentTab and replaces one of its sprite arrays, and both
        /// steps start routines on it. It must be set before the first advance, or step 0 throws as
        /// soon as it reads the tab.
        /// </summary>
        internal FriendListMenu Menu;
        /// <summary>
        /// Created fresh on each first step, so list-view callbacks read this pass and its Friends
        /// list rather than an earlier one's.
        /// </summary>
        private FriendItemBinder binder;

        /// <summary>
        /// Reads CurrentResult, as both Current properties do. That is null before the first
        /// advance and the loader's Coroutine handle after it, and the binding steps leave the
        /// handle in place.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentA()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Ends the pass, so the next advance returns false whatever step it was on.
        /// </summary>
        public void MarkDone()
        {
            IsDisposing = true;
            State = -1;
        }

        /// <summary>
        /// Step 0 resets the state for the open tab and starts the loading routine. Step 1 or 2
        /// fills the list view after that routine has been waited on. Any other State, -1 included,
        /// returns false.
        /// </summary>
        public bool AdvanceLoadA()
        {
            // State is cleared before the switch, so an exception inside a step leaves the pass
            // finished rather than rerunning that step. The cast to uint puts -1 outside every
            // case.
            uint P = (uint)State;
            State = -1;

            // Trace of a tab-1 pass with 12 friends. The first call makes a 12-slot
            // followListSprites, starts the follower refresh loader, sets State to 1 and returns
            // true. Once that loader ends, the second call starts the select routine and asks Init
            // for 12 rows. Any third call returns false.
            switch (P) {
            // Runs only when State is 0, that is, on the first advance of a fresh pass.
            case 0u:
                binder = new FriendItemBinder();

                // BindItem reads the menu through Populator and the entries through Friends. Both
                // are set here, before step 1 or 2 passes the binder's callback to Init.
                binder.Populator = this;
                binder.Friends = Friends;

                // Tab 1 uses the follow-list fields. Any other tab value falls through to the
                // follower fields below.
                if (Menu.currentTab == 1) {
                    // Cleared before the new routine starts, so nothing attached by an earlier
                    // pass stays on it during this load.
                    Menu.PageLoaded = null;
                    // One slot per person, each null until a portrait arrives. For example, 12
                    // friends give 12 empty slots, and an empty list gives a zero-length array.
                    // The previous array is dropped either way.
                    Menu.followListSprites = new Sprite[binder.Friends.Count];

                    // The select routine is started again only in step 1, after the load has been
                    // waited on.
                    Menu.StopCoroutine(Menu.CreateSelectRoutine(107, binder.Friends));
                    // Returning true with this handle as Current makes the outer coroutine wait
                    // for the load before the next step is called.
                    CurrentResult = Menu.StartCoroutine(Menu.CreateFollowerRefreshRoutine(-103, binder.Friends));
                    // Stays -1 when disposing, so the next call ends the pass instead of binding
                    // rows.
                    if (!IsDisposing) {
                        // This is set only after the loader has started. An exception thrown by
                        // StartCoroutine therefore leaves State at -1.
                        State = 1;
                    }

                    return true;
                }

                // Same reset as the tab-1 branch, applied to the follower callback and sprite
                // array.
                Menu.ListRefreshed = null;
                Menu.followerSprites = new Sprite[binder.Friends.Count];

                // Follower counterpart of the select routine. CreateAppendRoutine is started again
                // only in step 2.
                Menu.StopCoroutine(Menu.CreateAppendRoutine(-83, binder.Friends));
                CurrentResult = Menu.StartCoroutine(Menu.CreatePageRoutineAlt(51, binder.Friends));
                if (!IsDisposing) {
                    // The next step is fixed here by the tab read in step 0. A tab change during
                    // the load does not move the pass to step 1.
                    State = 2;
                }

                return true;
            // Reached only when step 0 took the tab-1 branch and no Mark method set State to -1
            // while the load was running.
            case 1u:
                // The select routine starts only after the load has been waited on, so it sees the
                // filled Friends list.
                Menu.StartCoroutine(Menu.CreateSelectRoutine(-27, binder.Friends));
                // The list view gets one row per entry in Friends, each built from
                // m_FriendListRectItem and filled through the binder callback. A count of 0 gives
                // an empty view.
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindItem, null, false);
                // Terminal step. The false returned below tells Unity this coroutine is done.
                State = -1;
                break;
            case 2u:
                // Follower counterpart of step 1: append routine first, then one row per entry
                // through the follower callback.
                Menu.StartCoroutine(Menu.CreateAppendRoutine(7, binder.Friends));
                // Same binder callback as step 1, but true rather than false is passed as the last
                // Init argument.
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindItem, null, true);
                State = -1;
                break;
            }

            // Every path except the two step-0 returns ends here, an unknown State included. State
            // is already -1, so a further advance also returns false.
            return false;
        }

        /// <summary>
        /// Same effect as MarkDone: IsDisposing is set and State becomes -1.
        /// </summary>
        public void MarkDoneA()
        {
            IsDisposing = true;
            State = -1;
        }

        /// <summary>
        /// Generic Current for IEnumerator&lt;object&gt; callers. It reads the same field as the
        /// non-generic one.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return CurrentResult;
            }
        }

        /// <summary>
        /// Unity's coroutine scheduler reads this non-generic Current after each true return. It
        /// gives CurrentResult, which steps 1 and 2 leave unchanged.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return CurrentResult;
            }
        }

        /// <summary>
        /// No side effects: reading it neither advances nor ends the pass.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentP()
        {
            return CurrentResult;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentQ()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Throws NotSupportedException on every call and changes neither State nor IsDisposing.
        /// </summary>
        public void Pop()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentR()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void Peek()
        {
            throw new System.NotSupportedException();
        }

        public void Push()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same three steps as AdvanceLoadA, but tab 0 takes the follow-list branch, which starts
        /// CreateRefreshRoutine.
        /// </summary>
        public bool AdvanceLoadB()
        {
            // Trace with IsDisposing already true on the first call. Step 0 still resets the
            // fields and starts the loader, then returns true with State left at -1. The next call
            // returns false without binding any rows.
            uint P = (uint)State;
            State = -1;

            switch (P) {
            case 0u:
                // A new binder per pass, as in AdvanceLoadA. Its Friends is the list that the
                // step-0 array size and the Init count both come from.
                binder = new FriendItemBinder();

                binder.Populator = this;
                binder.Friends = Friends;

                // Only tab 0 resets the follow-list fields here. Every other value goes to the
                // follower fields.
                if (Menu.currentTab == 0) {
                    Menu.PageLoaded = null;
                    Menu.followListSprites = new Sprite[binder.Friends.Count];

                    // The loader here is CreateRefreshRoutine, the same one
                    // FriendListPopulator.MoveNext starts for tab 1.
                    Menu.StopCoroutine(Menu.CreateSelectRoutine(5, binder.Friends));
                    CurrentResult = Menu.StartCoroutine(Menu.CreateRefreshRoutine(94, binder.Friends));
                    if (!IsDisposing) {
                        // Stays -1 when disposing, so the following call returns false.
                        State = 1;
                    }

                    return true;
                }

                Menu.ListRefreshed = null;
                Menu.followerSprites = new Sprite[binder.Friends.Count];

                // The follower side uses the same pair as AdvanceLoadA: CreateAppendRoutine goes
                // to StopCoroutine and CreatePageRoutineAlt loads.
                Menu.StopCoroutine(Menu.CreateAppendRoutine(90, binder.Friends));
                CurrentResult = Menu.StartCoroutine(Menu.CreatePageRoutineAlt(2, binder.Friends));
                if (!IsDisposing) {
                    State = 2;
                }

                return true;
            case 1u:
                Menu.StartCoroutine(Menu.CreateSelectRoutine(96, binder.Friends));
                // Follow-list rows bind through BindFirstHiddenShownDeferred and follower rows
                // through BindFirstHiddenShownRefresh, both with true as the last Init argument,
                // instead of BindItem.
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindFirstHiddenShownDeferred, null, true);
                State = -1;
                break;
            case 2u:
                Menu.StartCoroutine(Menu.CreateAppendRoutine(-83, binder.Friends));
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindFirstHiddenShownRefresh, null, true);
                State = -1;
                break;
            }

            return false;
        }

        /// <summary>
        /// Throws NotSupportedException. The order of Friends is left as the caller built it.
        /// </summary>
        public void Sort()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentS()
        {
            return CurrentResult;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentT()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Clears the dispose flag but still sets State to -1, so the pass stays finished and
        /// loading does not restart.
        /// </summary>
        public void MarkNotDoneA()
        {
            IsDisposing = false;
            State = -1;
        }

        /// <summary>
        /// Same shape as AdvanceLoadA. The follower branch starts CreatePageRoutine rather than
        /// CreatePageRoutineAlt.
        /// </summary>
        public bool AdvanceLoadC()
        {
            uint P = (uint)State;
            State = -1;

            switch (P) {
            case 0u:
                binder = new FriendItemBinder();

                binder.Populator = this;
                binder.Friends = Friends;

                // Tab 1 picks the follow-list side, and the loaders match AdvanceLoadA except the
                // follower one. The binding steps swap their Init flags relative to AdvanceLoadA:
                // step 1 passes true through BindFirstVisibleHiddenDeferred and step 2 passes
                // false through BindItem.
                if (Menu.currentTab == 1) {
                    Menu.PageLoaded = null;
                    Menu.followListSprites = new Sprite[binder.Friends.Count];

                    Menu.StopCoroutine(Menu.CreateSelectRoutine(40, binder.Friends));
                    CurrentResult = Menu.StartCoroutine(Menu.CreateFollowerRefreshRoutine(-1, binder.Friends));
                    if (!IsDisposing) {
                        State = 1;
                    }

                    return true;
                }

                Menu.ListRefreshed = null;
                // A zero-length array results when Friends is empty. A null Friends throws here
                // before any routine is touched.
                Menu.followerSprites = new Sprite[binder.Friends.Count];

                Menu.StopCoroutine(Menu.CreateAppendRoutine(-98, binder.Friends));
                CurrentResult = Menu.StartCoroutine(Menu.CreatePageRoutine(121, binder.Friends));
                if (!IsDisposing) {
                    State = 2;
                }

                return true;
            case 1u:
                Menu.StartCoroutine(Menu.CreateSelectRoutine(12, binder.Friends));
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindFirstVisibleHiddenDeferred, null, true);
                State = -1;
                break;
            case 2u:
                Menu.StartCoroutine(Menu.CreateAppendRoutine(23, binder.Friends));
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindItem, null, false);
                State = -1;
                break;
            }

            return false;
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void Reverse()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears IsDisposing but leaves the pass finished. Only writing State back to 0 makes the
        /// next advance run step 0 again, and this time it would go on to a binding step.
        /// </summary>
        public void MarkNotDoneB()
        {
            IsDisposing = false;
            State = -1;
        }

        public void MarkNotDoneC()
        {
            IsDisposing = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentU()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Throws NotSupportedException without ending the pass, so State and IsDisposing keep
        /// their values.
        /// </summary>
        public void Flush()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentV()
        {
            return CurrentResult;
        }

        public void MarkNotDoneD()
        {
            IsDisposing = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentW()
        {
            return CurrentResult;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentX()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Throws. The IEnumerator Reset of FriendListPopulator also throws, so no method of the
        /// populator returns State to 0.
        /// </summary>
        public void Rewind()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentY()
        {
            return CurrentResult;
        }

        public void MarkNotDoneE()
        {
            IsDisposing = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentZ()
        {
            return CurrentResult;
        }

        public void Truncate()
        {
            throw new System.NotSupportedException();
        }

        public void Shuffle()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same effect as MarkDone, MarkDoneA, MarkDoneC and MarkDoneD.
        /// </summary>
        public void MarkDoneB()
        {
            IsDisposing = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentAa()
        {
            return CurrentResult;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentAb()
        {
            return CurrentResult;
        }

        public void MarkNotDoneF()
        {
            IsDisposing = false;
            State = -1;
        }

        /// <summary>
        /// Throws. Moving to a chosen step is only possible by writing the State field directly.
        /// </summary>
        public void Seek()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Unlike the MarkNotDone methods, this leaves IsDisposing true. Even if State is later set
        /// to 0, step 0 ends the pass after starting its loader instead of moving on to a binding
        /// step.
        /// </summary>
        public void MarkDoneC()
        {
            IsDisposing = true;
            State = -1;
        }

        /// <summary>
        /// Same shape as AdvanceLoadA, but tab 1 starts CreateRefreshRoutine rather than
        /// CreateFollowerRefreshRoutine.
        /// </summary>
        public bool AdvanceLoadD()
        {
            uint P = (uint)State;
            State = -1;

            switch (P) {
            case 0u:
                binder = new FriendItemBinder();

                binder.Populator = this;
                binder.Friends = Friends;

                if (Menu.currentTab == 1) {
                    Menu.PageLoaded = null;
                    Menu.followListSprites = new Sprite[binder.Friends.Count];

                    // Same select-routine and refresh-loader pair as AdvanceLoadB, but chosen here
                    // for tab 1 rather than tab 0.
                    Menu.StopCoroutine(Menu.CreateSelectRoutine(-32, binder.Friends));
                    CurrentResult = Menu.StartCoroutine(Menu.CreateRefreshRoutine(67, binder.Friends));
                    if (!IsDisposing) {
                        State = 1;
                    }

                    return true;
                }

                Menu.ListRefreshed = null;
                Menu.followerSprites = new Sprite[binder.Friends.Count];

                Menu.StopCoroutine(Menu.CreateAppendRoutine(-117, binder.Friends));
                CurrentResult = Menu.StartCoroutine(Menu.CreatePageRoutineAlt(-53, binder.Friends));
                if (!IsDisposing) {
                    State = 2;
                }

                return true;
            case 1u:
                Menu.StartCoroutine(Menu.CreateSelectRoutine(35, binder.Friends));
                // Same callback as step 1 of AdvanceLoadC, but with false as the last Init
                // argument.
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindFirstVisibleHiddenDeferred, null, false);
                State = -1;
                break;
            case 2u:
                Menu.StartCoroutine(Menu.CreateAppendRoutine(47, binder.Friends));
                // Follower rows bind through BindIconRowFromZeroShowOutsideShowInside, with false
                // passed to Init.
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindIconRowFromZeroShowOutsideShowInside, null, false);
                State = -1;
                break;
            }

            return false;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentAc()
        {
            return CurrentResult;
        }

        /// <summary>
        /// Once IsDisposing is false, writing State to 0 would give a full two-step pass again,
        /// because step 0 is then free to set State to 1 or 2.
        /// </summary>
        public void MarkNotDoneG()
        {
            IsDisposing = false;
            State = -1;
        }

        public void MarkNotDoneH()
        {
            IsDisposing = false;
            State = -1;
        }

        /// <summary>
        /// Same shape as AdvanceLoadB, with tab 0 taking the follow-list branch.
        /// </summary>
        public bool AdvanceLoadE()
        {
            uint P = (uint)State;
            State = -1;

            switch (P) {
            case 0u:
                binder = new FriendItemBinder();

                binder.Populator = this;
                binder.Friends = Friends;

                // Tab 0 picks the follow-list side, as in AdvanceLoadB. Both loaders match
                // AdvanceLoadB; only the routine arguments and the binder callbacks differ.
                if (Menu.currentTab == 0) {
                    Menu.PageLoaded = null;
                    Menu.followListSprites = new Sprite[binder.Friends.Count];

                    Menu.StopCoroutine(Menu.CreateSelectRoutine(86, binder.Friends));
                    CurrentResult = Menu.StartCoroutine(Menu.CreateRefreshRoutine(56, binder.Friends));
                    if (!IsDisposing) {
                        State = 1;
                    }

                    return true;
                }

                Menu.ListRefreshed = null;
                Menu.followerSprites = new Sprite[binder.Friends.Count];

                Menu.StopCoroutine(Menu.CreateAppendRoutine(8, binder.Friends));
                CurrentResult = Menu.StartCoroutine(Menu.CreatePageRoutineAlt(77, binder.Friends));
                if (!IsDisposing) {
                    State = 2;
                }

                return true;
            case 1u:
                Menu.StartCoroutine(Menu.CreateSelectRoutine(-8, binder.Friends));
                // Follow-list rows bind through BindZeroVisibleHiddenLater and follower rows
                // through BindIconRowFromOneShowOutsideShowInside2, both with true passed to Init.
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindZeroVisibleHiddenLater, null, true);
                State = -1;
                break;
            case 2u:
                Menu.StartCoroutine(Menu.CreateAppendRoutine(-84, binder.Friends));
                Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindIconRowFromOneShowOutsideShowInside2, null, true);
                State = -1;
                break;
            }

            return false;
        }

        public void MarkDoneD()
        {
            IsDisposing = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName] [System.Diagnostics.DebuggerHidden]
        private object ReadCurrentAd()
        {
            return CurrentResult;
        }
    }
    /// <summary>
    /// Iterator that yields null once and then ends. Used as a Unity coroutine, it waits exactly
    /// one frame.
    /// </summary>
    private sealed class EmptyListRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Every write in this class stores null. Both Current properties and all ReadCurrent
        /// accessors therefore return null.
        /// </summary>
        internal object CurrentItem;
        /// <summary>
        /// If this is set before the first MoveNext, that call still yields null once but leaves
        /// State at -1. The second call then returns false, just as on the normal path.
        /// </summary>
        internal bool IsDone;
        /// <summary>
        /// 0 before the first step, 1 after the single yield, -1 when finished or disposed.
        /// </summary>
        internal int State;
        /// <summary>
        /// Same effect as Dispose: IsDone is set and State becomes -1, so the next MoveNext returns
        /// false without yielding.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDone()
        {
            IsDone = true;
            State = -1;
        }
        /// <summary>
        /// Throws NotSupportedException and leaves State and IsDone as they were.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void Add()
        {
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Clears IsDone, yet the routine still ends. MoveNext yields again only if State is later
        /// written back to 0.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkNotDone()
        {
            IsDone = false;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void Remove()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentA()
        {
            return CurrentItem;
        }
        /// <summary>
        /// Any MarkDone method called before the first MoveNext makes that call return false at
        /// once. No null is yielded and no frame is waited.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneB()
        {
            IsDone = true;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneC()
        {
            IsDone = true;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceA()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 0;
                    }
                    return false;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkNotDoneB()
        {
            IsDone = false;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentB()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkNotDoneC()
        {
            IsDone = false;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceB()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 0;
                    }
                    return false;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        /// <summary>
        /// Unity's coroutine scheduler reads this non-generic Current after each true return from
        /// MoveNext.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentItem;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void Clear()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceC()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 0;
                    }
                    return true;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceD()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 1;
                    }
                    return false;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceE()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 0;
                    }
                    return false;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentC()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceF()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 1;
                    }
                    return false;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceG()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 0;
                    }
                    return false;
                case 1u:
                    State = -1;
                    break;
            }
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceH()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 0;
                    }
                    return true;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentD()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentE()
        {
            return CurrentItem;
        }
        /// <summary>
        /// Same effect as Dispose and the other MarkDone methods.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneD()
        {
            IsDone = true;
            State = -1;
        }
        /// <summary>
        /// Throws NotSupportedException, so IEnumerator.Reset cannot rerun the wait. A new instance
        /// starts again at State 0.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneE()
        {
            IsDone = true;
            State = -1;
        }
        /// <summary>
        /// Generic Current for IEnumerator&lt;object&gt; callers. It returns the same null
        /// CurrentItem.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentItem;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentF()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneF()
        {
            IsDone = true;
            State = -1;
        }
        /// <summary>
        /// foreach disposes its enumerator when the loop ends. After Dispose, MoveNext returns
        /// false even if the single yield has not happened yet.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public void Dispose()
        {
            IsDone = true;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentG()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkNotDoneD()
        {
            IsDone = false;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void Insert()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void IndexOf()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentH()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentI()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool TryAdvanceI()
        {
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        State = 1;
                    }
                    return true;
                case 1u:
                    State = -1;
                    break;
            }
            return true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentJ()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneG()
        {
            IsDone = true;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentK()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentL()
        {
            return CurrentItem;
        }
        /// <summary>
        /// Trace from a new instance. State 0 stores null, sets State to 1 and returns true. The
        /// next call finds 1, sets -1 and returns false. Later calls find -1 and return false at
        /// once.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerHidden]
        public bool MoveNext()
        {
            // Same pattern as the populator: clear State first, and cast so -1 matches no case.
            uint I = (uint)State;
            State = -1;
            switch (I)
            {
                case 0u:
                    CurrentItem = null;
                    if (!IsDone)
                    {
                        // Stays -1 when disposed mid-wait. Either way the next call returns false.
                        State = 1;
                    }
                    // This true, with a null Current, is the single yield.
                    return true;
                // Second call after the yield: the wait is over, State stays -1 and the false
                // below ends the routine.
                case 1u:
                    State = -1;
                    break;
            }
            return false;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneH()
        {
            IsDone = true;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkDoneI()
        {
            IsDone = true;
            State = -1;
        }
        /// <summary>
        /// Throws NotSupportedException and changes no state.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void CopyTo()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentM()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentN()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void Contains()
        {
            throw new System.NotSupportedException();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkNotDoneE()
        {
            IsDone = false;
            State = -1;
        }
        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrentO()
        {
            return CurrentItem;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void MarkNotDoneF()
        {
            IsDone = false;
            State = -1;
        }
    }
}
