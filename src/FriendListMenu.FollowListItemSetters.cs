/*
 * Loads a friend list and a follower list into the owning FriendListMenu and binds their rows. A
 * load method runs only from State 0. It sets the two count texts and copies the social
 * controller's friend and follower data into dicFriendList and dicFollowList. Then it gives each
 * scrolling list a row count and a per-row setter. The list calls that setter with an index and a
 * row GameObject. The setter reads the dictionary and the targetFriend or targetFollow array at
 * that same index and binds a FriendListItem. When the target entry is null, it also subscribes a
 * fresh binding object to the menu's icon-load delegate.
 */
using System;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FollowListEnumerator
    {
        /// <summary>
        /// Row setter for the friend list. The index i is used on both dicFriendList and
        /// targetFriend, so targetFriend must hold at least dicFriendList.Count entries, in the
        /// same order.
        /// </summary>
        internal void SetFriendItem(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                // Each call creates its own binding holding the menu and this row's
                // FriendListItem. A deferred callback registered below therefore reaches this
                // row's item, not whichever row was bound last.
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                // The row index i goes to the item along with its dictionary entry and target
                // entry. Clicks are routed to the menu's OnClickFriendList as an Action<uint>.
                binding.Item.BindFriendBlocked(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                // When the row has no target object yet, the binding's method is added to
                // updateIconLoadCount and runs each time the menu invokes that delegate. Every
                // such call adds one more subscription, and nothing in this class removes them.
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerIconSecondary15);
                }
            }
        }

        public void Reset3()
        {
            // Reset is not supported, so an enumeration cannot be restarted through this call.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Has no cleanup work to do.
        /// </summary>
        public void Dispose2()
        {
        }

        /// <summary>
        /// Follower-list setter. It reads dicFollowList and targetFollow and subscribes to
        /// updateFollowIconLoadCount instead of the friend-side fields.
        /// </summary>
        internal void SetFollowerItemSkipFirst(int i, GameObject target)
        {
            // Index 0 fails this check along with out-of-range indices. With Count 3, only i = 1
            // and i = 2 reach the binding branch.
            if (i < 1 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(false);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendRequester(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.updateFollowIconLoadCount += new Action(binding.WireFriendIconPrimary20);
                }
            }
        }

        public void ResetFollowers()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same index rule as SetFollowerItemSkipFirst, applied to friend rows and bound through
        /// BindFriendInvited.
        /// </summary>
        internal void HideFriendItemSkipFirst(int i, GameObject target)
        {
            if (i < 1 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(false);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendInvited(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerThumbnailCallbackSecondary25);
                }
            }
        }

        public void DisposeFollowers()
        {
        }

        public void ResetFriends()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns CurrentValue typed as object. GetCurrentItem, GetCurrentValue, GetCurrentEntry
        /// and GetCurrentResult return the same field.
        /// </summary>
        private object GetCurrentObject()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Also skips index 0; binds through BindFriendBusy and registers
        /// WireFollowerThumbnailCallbackPrimary23.
        /// </summary>
        internal void HideFriendItemDeferred(int i, GameObject target)
        {
            if (i < 1 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(false);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendBusy(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerThumbnailCallbackPrimary23);
                }
            }
        }

        /// <summary>
        /// Follower-row setter that MoveNext26 and LoadStoryEntries both pass to
        /// m_FollowerList.Init.
        /// </summary>
        internal void SetFollowerItem(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendOffline(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.updateFollowIconLoadCount += new Action(binding.WireFriendFramePrimary1);
                }
            }
        }

        /// <summary>
        /// Follower setter that binds through the item's Init rather than one of the BindFriend
        /// variants.
        /// </summary>
        internal void HideFollowerItem2(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(false);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.Init(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.updateFollowIconLoadCount += new Action(binding.WireFriendThumbnailCallbackPrimary21);
                }
            }
        }

        private object GetCurrentItem()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Follower setter binding through BindFriendMuted; it accepts index 0.
        /// </summary>
        internal void HideFollowerItemAllocated(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(false);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendMuted(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.updateFollowIconLoadCount += new Action(binding.WireFriendAvatarPrimary17);
                }
            }
        }

        public void ResetCache()
        {
            throw new NotSupportedException();
        }

        public void DisposeFriends()
        {
        }

        /// <summary>
        /// Performs the whole load in one pass. State is copied into num and set to -1 before any
        /// work. A repeat call, or a call made from inside OnComplete, therefore finds State -1 and
        /// skips the body.
        /// </summary>
        public bool MoveNext26()
        {
            int num = this.State;
            this.State = -1;
            if (num == 0)
            {
                // The count text is written even when the friend data is empty; only the list
                // setup below is guarded.
                this.Menu.friendCountText = string.Format("1", this.Menu.ctrlSocial.GetFriendData().Count, UserSession.FriendNumberMax);
                // If this check fails, dicFriendList keeps its previous contents and m_FollowList
                // is not initialised again.
                if (this.Menu.ctrlSocial.GetFriendListData().Count != 0)
                {
                    // dicFriendList is assigned before Init because the row setter passed to Init
                    // reads dicFriendList.Count and dicFriendList[i].
                    this.Menu.dicFriendList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.FriendData);
                    // The list gets the row count, the shared m_FriendListRectItem and
                    // SetFriendItemBuffered as its per-row callback.
                    this.Menu.m_FollowList.Init(this.Menu.dicFriendList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.SetFriendItemBuffered), null, false);
                }
                this.Menu.followerCountText = string.Format("missionInfo", this.Menu.ctrlSocial.GetFollowerData().Count, UserSession.FollowNumberMax);
                if (this.Menu.ctrlSocial.FollowerData.Count != 0)
                {
                    // Same ordering rule for followers: dicFollowList must be set before
                    // m_FollowerList.Init hands indices to SetFollowerItem.
                    this.Menu.dicFollowList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.GetFollowerData());
                    this.Menu.m_FollowerList.Init(this.Menu.dicFollowList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.SetFollowerItem), null, true);
                }
                // In this variant only the follower list's scroll component is left enabled, and
                // then the follower tab is selected.
                this.Menu.m_FollowListScrollSe.enabled = false;
                this.Menu.m_FollowerListScrollSe.enabled = true;
                this.Menu.OnClickFollowerListTab();
                // OnComplete runs last, after both lists and the tab selection are in place, and
                // only on the pass that performed the load.
                if (this.OnComplete != null)
                {
                    this.OnComplete();
                }
            }
            return true;
        }

        /// <summary>
        /// Friend setter binding through BindFriendOnline and registering
        /// WireFollowerFramePrimary35 when the target is null.
        /// </summary>
        internal void SetFriendItemEvent(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendOnline(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerFramePrimary35);
                }
            }
        }

        /// <summary>
        /// Follower setter binding through BindFriendBusy; it accepts index 0.
        /// </summary>
        internal void HideFollowerItemHandled(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(false);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendBusy(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.updateFollowIconLoadCount += new Action(binding.WireFriendAvatarPrimary13);
                }
            }
        }

        /// <summary>
        /// Skips index 0 like the other SkipFirst-style setters. It registers its callback through
        /// AddFollowIconLoadListener instead of adding to updateFollowIconLoadCount directly.
        /// </summary>
        internal void HideFollowerItemQueued(int i, GameObject target)
        {
            if (i < 1 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(false);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(false);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendInvited(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.AddFollowIconLoadListener(new Action(binding.WireFriendBadgePrimary25));
                }
            }
        }

        public void ResetOptions()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentValue()
        {
            return this.CurrentValue;
        }

        private object GetCurrentEntry()
        {
            return this.CurrentValue;
        }

        internal void HideFollowerItemSkipFirst(int i, GameObject target)
        {
            // Despite the method name, the lower bound here is 0, so index 0 is bound like every
            // other in-range row.
            if (i < 0 || i >= this.Menu.dicFollowList.Count)
            {
                target.SetActive(false);
            }
            else
            {
                FollowerItemBinding binding = new FollowerItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendAway(this.Menu.dicFollowList[i], this.Menu.targetFollow[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFollow[i] == null)
                {
                    this.Menu.updateFollowIconLoadCount += new Action(binding.WireFriendTagPrimary32);
                }
            }
        }

        public void ResetState()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same single-pass load as MoveNext26, with three differences. Friend rows use
        /// BindFriendSlotShowingEmpty. Only m_FollowListScrollSe stays enabled.
        /// OnClickFollowListTab is called instead of the follower tab handler.
        /// </summary>
        public bool LoadStoryEntries()
        {
            int num = this.State;
            this.State = -1;
            if (num == 0)
            {
                this.Menu.friendCountText = string.Format("story_name", this.Menu.ctrlSocial.GetFriendListData().Count, UserSession.FriendNumberMax);
                if (this.Menu.ctrlSocial.GetFriendData().Count != 0)
                {
                    // Assigned before Init for the same reason as in MoveNext26: the row callback
                    // indexes dicFriendList.
                    this.Menu.dicFriendList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.FriendData);
                    this.Menu.m_FollowList.Init(this.Menu.dicFriendList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.BindFriendSlotShowingEmpty), null, true);
                }
                this.Menu.followerCountText = string.Format("end_time", this.Menu.ctrlSocial.FollowerData.Count, UserSession.FollowNumberMax);
                if (this.Menu.ctrlSocial.GetFollowerData().Count != 0)
                {
                    this.Menu.dicFollowList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.GetFollowerData());
                    this.Menu.m_FollowerList.Init(this.Menu.dicFollowList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.SetFollowerItem), null, true);
                }
                // The scroll settings are the reverse of MoveNext26, matching the other tab being
                // selected next.
                this.Menu.m_FollowListScrollSe.enabled = true;
                this.Menu.m_FollowerListScrollSe.enabled = false;
                this.Menu.OnClickFollowListTab();
                if (this.OnComplete != null)
                {
                    this.OnComplete();
                }
            }
            return true;
        }

        public void DisposeCache()
        {
        }

        /// <summary>
        /// Same load sequence, with the friend rows built from GetFriendData, the same source the
        /// guard checks.
        /// </summary>
        public bool LoadOptionEntries()
        {
            // Same State handshake as the other load methods: the body runs only when State was 0.
            int num = this.State;
            this.State = -1;
            if (num == 0)
            {
                this.Menu.friendCountText = string.Format("option/updateOptionSetting", this.Menu.ctrlSocial.FriendData.Count, UserSession.FriendNumberMax);
                // The list is skipped when the friend data is empty.
                if (this.Menu.ctrlSocial.GetFriendData().Count != 0)
                {
                    this.Menu.dicFriendList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.GetFriendData());
                    // Friend rows are bound by SetFriendItem here.
                    this.Menu.m_FollowList.Init(this.Menu.dicFriendList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.SetFriendItem), null, true);
                }
                this.Menu.followerCountText = string.Format("option_menu_button_datatakeover", this.Menu.ctrlSocial.FollowerData.Count, UserSession.FollowNumberMax);
                if (this.Menu.ctrlSocial.FollowerData.Count != 0)
                {
                    this.Menu.dicFollowList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.GetFollowerData());
                    // Follower rows are bound by BindFollowerSlotHiding in this variant.
                    this.Menu.m_FollowerList.Init(this.Menu.dicFollowList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.BindFollowerSlotHiding), null, false);
                }
                // Both scroll components are enabled before the follower tab is selected.
                this.Menu.m_FollowListScrollSe.enabled = true;
                this.Menu.m_FollowerListScrollSe.enabled = true;
                this.Menu.OnClickFollowerListTab();
                if (this.OnComplete != null)
                {
                    this.OnComplete();
                }
            }
            return true;
        }

        /// <summary>
        /// Same load sequence, with friend rows set by HideFriendItemSkipFirst, so index 0 of the
        /// friend list is left unbound. This method returns false where the other load methods
        /// return true.
        /// </summary>
        public bool LoadAlertEntries()
        {
            int num = this.State;
            this.State = -1;
            if (num == 0)
            {
                this.Menu.friendCountText = string.Format("com_btn_m_off_{0}", this.Menu.ctrlSocial.GetFriendListData().Count, UserSession.GetFollowNumberLimit());
                if (this.Menu.ctrlSocial.GetFriendListData().Count != 0)
                {
                    // The dictionary is built from GetFriendData while the guard above checks
                    // GetFriendListData; the row count passed to Init comes from this dictionary.
                    this.Menu.dicFriendList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.GetFriendData());
                    this.Menu.m_FollowList.Init(this.Menu.dicFriendList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.HideFriendItemSkipFirst), null, true);
                }
                this.Menu.followerCountText = string.Format("common_alert", this.Menu.ctrlSocial.FollowerData.Count, UserSession.FollowNumberMax);
                if (this.Menu.ctrlSocial.FollowerData.Count != 0)
                {
                    this.Menu.dicFollowList = this.Menu.GetDictionaryValue(this.Menu.ctrlSocial.FollowerData);
                    // HideFollowerItemSkipFirst's lower bound is 0, so all follower rows including
                    // index 0 are bound.
                    this.Menu.m_FollowerList.Init(this.Menu.dicFollowList.Count, this.Menu.m_FriendListRectItem, new Action<int, GameObject>(this.HideFollowerItemSkipFirst), null, false);
                }
                this.Menu.m_FollowListScrollSe.enabled = true;
                this.Menu.m_FollowerListScrollSe.enabled = true;
                this.Menu.OnClickFollowerListTab();
                if (this.OnComplete != null)
                {
                    this.OnComplete();
                }
            }
            return false;
        }

        private object GetCurrentResult()
        {
            return this.CurrentValue;
        }

        public void ResetAll()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Skips index 0 and binds through BindFriendSecondary, registering
        /// WireFollowerPortraitPrimary36 when the target is null.
        /// </summary>
        internal void HideFriendItemBuffered(int i, GameObject target)
        {
            if (i < 1 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(false);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendSecondary(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerPortraitPrimary36);
                }
            }
        }

        internal void SetFriendItemBuffered(int i, GameObject target)
        {
            // Rows past the end are deactivated. Only indices 0..Count-1 are bound
            // and shown.
            if (i < 0 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(false);
            }
            else
            {
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendPrimary(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                // Registers the same binding method as SetFriendItem, each time on this row's own
                // binding instance.
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerIconSecondary15);
                }
            }
        }

        /// <summary>
        /// Friend setter binding through BindFriendPending; index 0 is bound, and the null-target
        /// case registers WireFollowerAvatarPrimary18.
        /// </summary>
        internal void SetFriendItemTimed(int i, GameObject target)
        {
            if (i < 0 || i >= this.Menu.dicFriendList.Count)
            {
                target.SetActive(true);
            }
            else
            {
                FollowItemBinding binding = new FollowItemBinding();
                binding.Host = this.Menu;
                target.SetActive(true);
                binding.Item = target.GetComponent<FriendListItem>();
                binding.Item.BindFriendPending(this.Menu.dicFriendList[i], this.Menu.targetFriend[i], i, new Action<uint>(this.Menu.OnClickFriendList));
                if (this.Menu.targetFriend[i] == null)
                {
                    this.Menu.updateIconLoadCount += new Action(binding.WireFollowerAvatarPrimary18);
                }
            }
        }
    }
}
