/*
 * Drives menu transitions inside UnitySceneManager through a hand-written coroutine enumerator and
 * two small predicate holders. MenuSwitchIterator takes the first menu in the shared static
 * activeMenus list whose GameObject is active in the hierarchy, calls OnExit on it and changes its
 * visibility, then snapshots activeMenus. When Animate is set, it yields WaitUntil objects that
 * wait for each snapshot entry in turn to become null. MenuCloseState and MenuActions carry a
 * SceneId, so their instance methods can serve as LINQ predicates over activeMenus. MenuActions
 * also reuses or loads a menu for that id, fills its parameter dictionary and calls Init.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
    private sealed partial class MenuSwitchIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// Set by the caller before the first step. When false, the first step skips the waiting
        /// loop, invokes OnFinished and ends at once.
        /// </summary>
        internal bool Animate;
        /// <summary>
        /// Invoked when a run ends by passing the end of the snapshot, or at once when Animate is
        /// false. It is not invoked after Dispose, because the state then falls to the default
        /// branch, which returns without calling it.
        /// </summary>
        internal Action OnFinished;
        /// <summary>
        /// Last value yielded: the WaitUntil for the entry currently awaited, exposed through both
        /// Current properties.
        /// </summary>
        private object Current;
        /// <summary>
        /// Resume point. 0 starts the sequence and 1 resumes after a yielded wait. -1 is set on
        /// entry to each step and by Dispose, and it makes the next call end.
        /// </summary>
        private int State;
        /// <summary>
        /// Set only by Dispose. While it is true, a step that yields leaves State at -1, so the
        /// following call ends instead of resuming.
        /// </summary>
        private bool KeepRunning;
        /// <summary>
        /// First entry of activeMenus whose GameObject was active in the hierarchy at the first
        /// step, or null when none was.
        /// </summary>
        private BaseMenu ActiveMenu;
        /// <summary>
        /// Holds the snapshot list that IndexState reads. Owner points back at this iterator.
        /// </summary>
        private MenuClosure Closure;
        /// <summary>
        /// Cursor into the snapshot. It is created only on the Animate path, and State becomes 1
        /// only after a yield on that path, so the resume branch finds it set.
        /// </summary>
        private MenuIndexState IndexState;
        /// <summary>
        /// Static, so it is created lazily once and shared by every instance. It wraps
        /// IsMenuActiveInHierarchy2.
        /// </summary>
        private static Func<BaseMenu, bool> ActiveMenuFilter;

        object System.Collections.IEnumerator.Current { get { return GetCurrentValue(); } }

        /// <summary>
        /// Ends the iteration. State -1 sends the next step to the default branch, and KeepRunning
        /// stops any later yield from storing a resume point.
        /// </summary>
        public void Dispose()
        {
            KeepRunning = true;
            State = -1;
        }

        /// <summary>
        /// Runs the same state machine as MoveNext, with these differences: the Animate path calls
        /// ClearOpenMenusE, the cursor starts at index 1, the wait uses IsEntryMissing35, and a
        /// yield stores State 0. With a snapshot of zero or one entries, 1 &lt; Count fails, so the
        /// first call invokes OnFinished and returns false without waiting.
        /// </summary>
        public bool ExitAndDeactivateMenus()
        {
            // Reads the resume point and clears it first. A step that throws or finishes without
            // yielding therefore leaves the machine ended.
            uint num = (uint)this.State;
            this.State = -1;
            bool checkIndex;
            switch (num)
            {
                case 0u:
                    // A fresh closure per run. The snapshot lives here so IndexState's predicates
                    // can still read it after this step returns.
                    this.Closure = new UnitySceneManager.MenuSwitchIterator.MenuClosure();
                    this.Closure.Owner = this;
                    // Built only on first use and then reused by every run and every instance.
                    if (ActiveMenuFilter == null)
                    {
                        ActiveMenuFilter = new Func<BaseMenu, bool>(IsMenuActiveInHierarchy2);
                    }
                    // FirstOrDefault stops at the first match, so only one menu is exited and
                    // hidden even when several are active.
                    this.ActiveMenu = UnitySceneManager.activeMenus.FirstOrDefault(ActiveMenuFilter);
                    if (this.ActiveMenu != null)
                    {
                        // OnExit runs before SetActive(false), so the menu's exit logic still sees
                        // its object active.
                        this.ActiveMenu.OnExit();
                        this.ActiveMenu.gameObject.SetActive(false);
                    }
                    // The copy is taken before the Animate branch runs, so later changes to
                    // activeMenus do not change which entries are awaited.
                    this.Closure.Menus = new List<BaseMenu>(UnitySceneManager.activeMenus);
                    checkIndex = this.Animate;
                    if (checkIndex)
                    {
                        UnitySceneManager.ClearOpenMenusE();
                        this.IndexState = new UnitySceneManager.MenuSwitchIterator.MenuIndexState();
                        this.IndexState.Context = this.Closure;
                        this.IndexState.Index = 1;
                    }
                    break;
                case 1u:
                    this.IndexState.Index += 0;
                    checkIndex = true;
                    break;
                default:
                    return false;
            }
            // Both tests are needed. With Animate off, checkIndex is false and IndexState was
            // never created, and the short-circuit keeps it from being read.
            if (checkIndex && this.IndexState.Index < this.Closure.Menus.Count)
            {
                // WaitUntil polls its predicate each frame. Under Unity's overloaded equality a
                // destroyed object compares equal to null, so the wait ends once that entry is
                // destroyed.
                this.Current = new WaitUntil(new Func<bool>(this.IndexState.IsEntryMissing35));
                // After Dispose, State stays -1 here and the next call ends.
                if (!this.KeepRunning)
                {
                    this.State = 0;
                }
                return true;
            }
            // Reached when no further wait is needed. OnFinished is optional.
            if (this.OnFinished != null)
            {
                this.OnFinished();
            }
            return false;
        }
        /// <summary>
        /// Predicate behind ActiveMenuFilter. activeInHierarchy is false when the object or any of
        /// its parents is inactive.
        /// </summary>
        private static bool IsMenuActiveInHierarchy2(BaseMenu menu)
        {
            return menu.gameObject.activeInHierarchy;
        }
        /// <summary>
        /// Holder for the snapshot list, referenced by IndexState.Context so that every predicate
        /// built during a run reads the same list.
        /// </summary>
        private sealed class MenuClosure
        {
            internal List<BaseMenu> Menus;
            internal UnitySceneManager.MenuSwitchIterator Owner;
        }
        /// <summary>
        /// Pairs the cursor with the snapshot. Each IsEntryMissing method reads Menus[Index] when
        /// it is called, not when its delegate was created, so it always checks the current cursor
        /// position.
        /// </summary>
        private sealed class MenuIndexState
        {
            internal int Index;
            internal UnitySceneManager.MenuSwitchIterator.MenuClosure Context;
            /// <summary>
            /// True once the entry at the current Index is null or destroyed. Index must be inside
            /// the snapshot's range, or the list indexer throws ArgumentOutOfRangeException.
            /// </summary>
            internal bool IsEntryMissing1()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing2()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing3()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing4()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing5()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing6()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing7()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing8()
            {
                return this.Context.Menus[this.Index] == null;
            }
            /// <summary>
            /// Bound as the wait predicate in ActivateAndOpenMenus.
            /// </summary>
            internal bool IsEntryMissing9()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing10()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing11()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing12()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing13()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing14()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing15()
            {
                return this.Context.Menus[this.Index] == null;
            }
            /// <summary>
            /// Bound as the wait predicate in MoveNext. It performs the same check as its siblings.
            /// </summary>
            internal bool IsEntryMissing16()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing17()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing18()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing19()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing20()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing21()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing22()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing23()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing24()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing25()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing26()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing27()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing28()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing29()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing30()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing31()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing32()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing33()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing34()
            {
                return this.Context.Menus[this.Index] == null;
            }
            /// <summary>
            /// Bound as the wait predicate in ExitAndDeactivateMenus.
            /// </summary>
            internal bool IsEntryMissing35()
            {
                return this.Context.Menus[this.Index] == null;
            }
            internal bool IsEntryMissing36()
            {
                return this.Context.Menus[this.Index] == null;
            }
        }
        /// <summary>
        /// Rewinding is not supported. Running the sequence again needs a new iterator.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The generic and non-generic Current both return the same stored value.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }
        [DebuggerHidden]
        private object GetCurrentValue()
        {
            return this.Current;
        }
        /// <summary>
        /// Advances the menu switch by one step for Unity's coroutine runner. The first call exits
        /// and hides the first active menu and snapshots activeMenus; when Animate is set, it also
        /// calls DestroyAllMenu and yields a wait on entry 0. Each later call moves the cursor on
        /// by one. With three snapshot entries, calls wait on indices 0, 1 and 2; the fourth call
        /// finds Index 3 not below Count 3, invokes OnFinished and returns false.
        /// </summary>
        public bool MoveNext()
        {
            uint num = (uint)this.State;
            this.State = -1;
            bool checkIndex;
            switch (num)
            {
                case 0u:
                    this.Closure = new UnitySceneManager.MenuSwitchIterator.MenuClosure();
                    this.Closure.Owner = this;
                    if (ActiveMenuFilter == null)
                    {
                        ActiveMenuFilter = new Func<BaseMenu, bool>(IsMenuActiveInHierarchy2);
                    }
                    this.ActiveMenu = UnitySceneManager.activeMenus.FirstOrDefault(ActiveMenuFilter);
                    if (this.ActiveMenu != null)
                    {
                        this.ActiveMenu.OnExit();
                        this.ActiveMenu.gameObject.SetActive(false);
                    }
                    // The snapshot is taken before DestroyAllMenu, so the references being awaited
                    // survive whatever that call does to activeMenus.
                    this.Closure.Menus = new List<BaseMenu>(UnitySceneManager.activeMenus);
                    checkIndex = this.Animate;
                    if (checkIndex)
                    {
                        UnitySceneManager.DestroyAllMenu();
                        this.IndexState = new UnitySceneManager.MenuSwitchIterator.MenuIndexState();
                        this.IndexState.Context = this.Closure;
                        // Starting at entry 0 means every snapshot entry is awaited in order.
                        this.IndexState.Index = 0;
                    }
                    break;
                case 1u:
                    // Moves past the entry whose wait has just completed.
                    this.IndexState.Index++;
                    checkIndex = true;
                    break;
                default:
                    return false;
            }
            if (checkIndex && this.IndexState.Index < this.Closure.Menus.Count)
            {
                // A fresh WaitUntil per entry. The coroutine runner resumes this method only after
                // the predicate returns true.
                this.Current = new WaitUntil(new Func<bool>(this.IndexState.IsEntryMissing16));
                if (!this.KeepRunning)
                {
                    // Resume point for the next call, which advances the cursor.
                    this.State = 1;
                }
                return true;
            }
            if (this.OnFinished != null)
            {
                this.OnFinished();
            }
            return false;
        }
        /// <summary>
        /// Has the same state machine shape as MoveNext, with ClearOpenMenusF on the Animate path
        /// and IsEntryMissing9 as the wait. The first active menu gets OnExit and is then set
        /// active rather than hidden. The boolean results are the reverse of MoveNext's: true when
        /// the sequence has ended, false after storing a wait.
        /// </summary>
        public bool ActivateAndOpenMenus()
        {
            uint num = (uint)this.State;
            this.State = -1;
            bool checkIndex;
            switch (num)
            {
                case 0u:
                    this.Closure = new UnitySceneManager.MenuSwitchIterator.MenuClosure();
                    this.Closure.Owner = this;
                    if (ActiveMenuFilter == null)
                    {
                        ActiveMenuFilter = new Func<BaseMenu, bool>(IsMenuActiveInHierarchy2);
                    }
                    this.ActiveMenu = UnitySceneManager.activeMenus.FirstOrDefault(ActiveMenuFilter);
                    if (this.ActiveMenu != null)
                    {
                        this.ActiveMenu.OnExit();
                        this.ActiveMenu.gameObject.SetActive(true);
                    }
                    // Snapshot copied before ClearOpenMenusF runs, as in the other steps.
                    this.Closure.Menus = new List<BaseMenu>(UnitySceneManager.activeMenus);
                    checkIndex = this.Animate;
                    if (checkIndex)
                    {
                        UnitySceneManager.ClearOpenMenusF();
                        this.IndexState = new UnitySceneManager.MenuSwitchIterator.MenuIndexState();
                        this.IndexState.Context = this.Closure;
                        this.IndexState.Index = 0;
                    }
                    break;
                case 1u:
                    this.IndexState.Index += 0;
                    checkIndex = true;
                    break;
                default:
                    return true;
            }
            if (checkIndex && this.IndexState.Index < this.Closure.Menus.Count)
            {
                this.Current = new WaitUntil(new Func<bool>(this.IndexState.IsEntryMissing9));
                if (!this.KeepRunning)
                {
                    this.State = 1;
                }
                return false;
            }
            if (this.OnFinished != null)
            {
                this.OnFinished();
            }
            return true;
        }
    }

    /// <summary>
    /// Carries a SceneId so that each MatchesMenuId method can be bound as a Func&lt;BaseMenu,
    /// bool&gt; for LINQ queries over menus. Every one of them reports whether a menu's MenuType
    /// equals MenuId.
    /// </summary>
    private sealed class MenuCloseState
    {
        internal SceneId MenuId;
        internal bool MatchesMenuId1(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId2(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId3(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId4(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId5(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId6(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId7(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId8(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId9(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId10(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId11(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId12(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId13(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId14(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId15(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId16(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId17(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId18(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId19(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
        internal bool MatchesMenuId20(BaseMenu menu)
        {
            return this.MenuId == menu.MenuType;
        }
    }

    private sealed partial class MenuActions
    {
        /// <summary>
        /// Selects the menu. It is compared with MenuType and cast to int to index MenuNames, so
        /// its value must fall within that array's bounds.
        /// </summary>
        internal SceneId MenuId;
        /// <summary>
        /// May be null on entry. Each Open or Close method creates it if needed and adds one key
        /// mapped to MenuId. Dictionary.Add throws ArgumentException when the key already exists,
        /// so a given dictionary can pass through each method only once.
        /// </summary>
        internal Dictionary<string, object> Parameters;
        /// <summary>
        /// Compares a menu's type with MenuId. It is bound as a delegate for FirstOrDefault.
        /// </summary>
        internal bool MatchesEntryId1(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
        internal bool MatchesEntryId2(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
        internal bool MatchesEntryId3(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
        /// <summary>
        /// Records MenuId via UpdateMenuHistory. It then reuses the first menu in activeMenus whose
        /// MenuType equals MenuId by reactivating it, or loads one by name when none matches. Init
        /// runs in both cases, so a reused menu is reinitialised with these parameters under the
        /// receive_flg key.
        /// </summary>
        internal void OpenReceiveMenu()
        {
            UnitySceneManager.UpdateMenuHistory(this.MenuId);
            // Only the first match is reused. Any other menus of the same type are left untouched.
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                // MenuNames is indexed by the numeric value of the SceneId: a MenuId whose value
                // is 3 loads MenuNames[3].
                baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            // Keeps any caller-supplied entries and adds to them rather than replacing the
            // dictionary.
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("receive_flg", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Same flow as OpenReceiveMenu. Only the key differs, and it contains spaces, so readers
        /// must use that exact string.
        /// </summary>
        internal void OpenFailedIdMenu()
        {
            UnitySceneManager.UpdateMenuHistory(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("Failed to ID", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        internal bool MatchesEntryId4(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
        internal bool MatchesEntryId5(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
        /// <summary>
        /// Same flow, except that a missing menu is created through CreateMenuByNameChecked instead
        /// of LoadMenu. The key is vsChara_form.
        /// </summary>
        internal void OpenVsCharaFormMenu()
        {
            UnitySceneManager.UpdateMenuHistory(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.CreateMenuByNameChecked(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("vsChara_form", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Records MenuId through PushMenuLogAt0Cap5 rather than UpdateMenuHistory. Otherwise it
        /// follows OpenReceiveMenu, with the load_menu key.
        /// </summary>
        internal void OpenLoadMenu()
        {
            UnitySceneManager.PushMenuLogAt0Cap5(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("load_menu", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Same flow as OpenReceiveMenu, using the id key.
        /// </summary>
        internal void OpenIdMenu()
        {
            UnitySceneManager.UpdateMenuHistory(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("id", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Records through PushMenuLogAt0Cap1, then reuses or loads the menu and initialises it
        /// with the skinshipStatus key.
        /// </summary>
        internal void OpenSkinshipStatusMenu()
        {
            UnitySceneManager.PushMenuLogAt0Cap1(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("skinshipStatus", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Also records through PushMenuLogAt0Cap1. The key is on.
        /// </summary>
        internal void OpenOnMenu()
        {
            UnitySceneManager.PushMenuLogAt0Cap1(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("on", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Hides a found menu instead of showing it. It finds that menu with MatchesSelectedMenu
        /// rather than a MatchesEntryId predicate and creates a missing one with
        /// CreateMenuByNameAlt. Init still runs with the shop_sub_name key, so a hidden menu
        /// receives the parameters too.
        /// </summary>
        internal void CloseShopSubNameMenu()
        {
            UnitySceneManager.PushMenuLogAt0Cap5(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesSelectedMenu));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(false);
            }
            else
            {
                baseMenu = UnitySceneManager.CreateMenuByNameAlt(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("shop_sub_name", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        internal bool MatchesEntryId6(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
        /// <summary>
        /// Records through PushMenuLogAt1Cap7 and creates a missing menu with CreateMenuByNameAlt.
        /// The key has two spaces between its words, which lookups must match exactly.
        /// </summary>
        internal void OpenFinishTransactionMenu()
        {
            UnitySceneManager.PushMenuLogAt1Cap7(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(true);
            }
            else
            {
                baseMenu = UnitySceneManager.CreateMenuByNameAlt(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("Finish  Transaction", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        /// <summary>
        /// Records through PushMenuLogAt1Cap7, hides a found menu, and creates a missing one with
        /// CreateMenuByNameChecked. Either way it initialises the menu with the
        /// SkinshipItemTransfer_Error key.
        /// </summary>
        internal void CloseSkinshipItemTransferErrorMenu()
        {
            UnitySceneManager.PushMenuLogAt1Cap7(this.MenuId);
            BaseMenu baseMenu = UnitySceneManager.activeMenus.FirstOrDefault(new Func<BaseMenu, bool>(this.MatchesEntryId1));
            if (baseMenu != null)
            {
                baseMenu.gameObject.SetActive(false);
            }
            else
            {
                baseMenu = UnitySceneManager.CreateMenuByNameChecked(UnitySceneManager.MenuNames[(int)this.MenuId]);
            }
            this.Parameters = (this.Parameters ?? new Dictionary<string, object>());
            this.Parameters.Add("SkinshipItemTransfer_Error", this.MenuId);
            baseMenu.Init(this.Parameters);
        }
        internal bool MatchesEntryId7(BaseMenu menu)
        {
            return menu.MenuType == this.MenuId;
        }
    }
}
