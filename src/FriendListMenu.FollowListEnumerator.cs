public partial class FriendListMenu : BaseMenu {
    private sealed partial class FollowListEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        [System.Diagnostics.DebuggerHidden]
        public FollowListEnumerator() {
        }

        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return this.CurrentValue;
            }
        }

        public bool MoveNext() {
            int state = this.State;
            // State is set to -1 before any work, so a repeated MoveNext call skips the body and
            // the setup runs at most once.
            this.State = -1;
            if (state == 0) {
                // The text uses the unfiltered count: 12 targets and a FollowMax of 50 give
                // CountFormat applied to 12 and 50, even if filtering later removes some entries.
                this.Menu.CurrentFriendCountText = string.Format(CountFormat, this.Menu.m_FriendListData.TargetVillageList.Count, UserSession.FollowMax);
                // An empty list skips filtering and Init, so PersonalFriendList and m_FollowList
                // keep their previous contents.
                if (this.Menu.m_FriendListData.TargetVillageList.Count != 0) {
                    this.Menu.PersonalFriendList = this.Menu.DestroyLongDistanceFriends(this.Menu.m_FriendListData.TargetVillageList);
                    // Init gets the filtered list's count, and each slot is set up through
                    // BindFriendSlotInit.
                    this.Menu.m_FollowList.Init(this.Menu.PersonalFriendList.Count, this.Menu.m_FriendListRectItem, new System.Action<int, UnityEngine.GameObject>(BindFriendSlotInit), null, true);
                }
                this.Menu.CurrentFollowerText = string.Format(CountFormat, this.Menu.m_FriendListData.FriendVillageList.Count, UserSession.FollowerMax);
                if (this.Menu.m_FriendListData.FriendVillageList.Count != 0) {
                    this.Menu.FollowerList = this.Menu.DestroyLongDistanceFriends(this.Menu.m_FriendListData.FriendVillageList);
                    this.Menu.m_FollowerList.Init(this.Menu.FollowerList.Count, this.Menu.m_FriendListRectItem, new System.Action<int, UnityEngine.GameObject>(HideFollowerItem2), null, true);
                }
                // Both scroll components are enabled even when either list was empty.
                this.Menu.m_FollowListScrollSe.enabled = true;
                this.Menu.m_FollowerListScrollSe.enabled = true;
                // RefreshContent runs before OnComplete, so the callback sees the refreshed menu.
                this.Menu.RefreshContent();
                if (this.OnComplete != null) {
                    this.OnComplete();
                }
            }
            // MoveNext always returns false, so the coroutine ends after one step without yielding
            // a value.
            return false;
        }
    }
}
