/*
 * Fills the menu's follow and follower scroll lists and fetches avatar sprites for follower rows.
 * IconLoadRoutine passes its StartIndex and FriendEntries to the menu's LoadFollowerSprites. Its
 * nested IconLoadContext callbacks write each arriving sprite into the menu's followerSprites slot
 * and record the user id in pendingImageIds. FollowListEnumerator runs a single step: it sets the
 * follow and follower count texts, rebuilds the entry lists and initialises both scroll lists with
 * row binders. It then sets the two scroll components' enabled flags, refreshes the view and calls
 * OnComplete. The row binders read the menu's followEntries and itemIcons by the same index, and
 * subscribe to IconsLoaded for rows whose icon is still missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	/// <summary>
	/// Loads the follower list's avatars from StartIndex to the end, after the first page
	/// (LoadFollowerSprites).
	/// </summary>
	private sealed partial class IconLoadRoutine : AvatarLoadSteps
	{
		/// <summary>
		/// First position in FriendEntries handed to LoadFollowerSprites. CreateSteps reads this
		/// field, FriendEntries and OwnerMenu, so all three must be set before the routine starts
		/// its steps.
		/// </summary>
		internal int StartIndex;

		internal List<UserProfileRecord> FriendEntries;

		internal FriendListMenu OwnerMenu;

		/// <summary>
		/// Delegates the whole step sequence to the owning menu, so a null OwnerMenu throws here
		/// rather than when the steps run.
		/// </summary>
		protected override IEnumerator CreateSteps()
		{
			return OwnerMenu.LoadFollowerSprites(StartIndex, FriendEntries);
		}

		private sealed partial class IconLoadContext
		{
			internal IconLoadRoutine Owner;

			/// <summary>
			/// Slot in the owning menu's followerSprites that every ApplyIconSlot callback of this
			/// context writes to; it must be inside that array's bounds whenever a callback fires.
			/// </summary>
			internal int Index;

			/// <summary>
			/// ApplyIconSlot01 through ApplyIconSlot25 all have this same body. A null sprite
			/// leaves whatever sprite the slot already held.
			/// </summary>
			internal void ApplyIconSlot01(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				// Runs whether or not a sprite arrived, so the user id is recorded on every
				// callback, including ones that delivered no icon.
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot02(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot03(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot04(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot05(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot06(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot07(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot08(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot09(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot10(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot11(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot12(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot13(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot14(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot15(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot16(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot17(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot18(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot19(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot20(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot21(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot22(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot23(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot24(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}

			internal void ApplyIconSlot25(ulong userId, ResourceHandle resource, Sprite icon)
			{
				if (icon != null)
				{
					Owner.OwnerMenu.followerSprites[Index] = icon;
				}
				Owner.OwnerMenu.pendingImageIds.Add(userId);
			}
		}
	}

	private sealed partial class FollowListEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Called once at the end of the step body when non-null; left null, the step finishes
		/// without notifying anyone.
		/// </summary>
		internal Action OnComplete;

		internal FriendListMenu Menu;

		internal object CurrentValue;

		internal bool IsFinished;

		/// <summary>
		/// Only the value 0 runs a step body. Each MoveNext variant overwrites it with -1 before
		/// doing any work.
		/// </summary>
		internal int State;

		/// <summary>
		/// Restarting is not supported; running the step again needs a new instance with State set
		/// back to 0.
		/// </summary>
		public void Reset2()
		{
			throw new NotSupportedException();
		}

		public bool MoveNextDisablingBoth()
		{
			int state = State;
			// State is cleared before the body, so a nested call made during UpdateView or
			// OnComplete, or any later call, sees -1 and skips the body.
			State = -1;
			if (state == 0)
			{
				Menu.FollowNumText = string.Format("bgImageName", Menu.friendData.Follows.Count, UserSession.GetFollowLimit());
				// With zero follows, followEntries and m_FollowList keep whatever they held from
				// an earlier pass rather than being cleared.
				if (Menu.friendData.GetFollows().Count != 0)
				{
					Menu.followEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollowList());
					// Sizes the list to the freshly built entries and uses m_FriendListRectItem as
					// the row template; BindFriendSlot then fills each row by index.
					Menu.m_FollowList.Init(Menu.followEntries.Count, Menu.m_FriendListRectItem, BindFriendSlot, null, true);
				}
				Menu.FollowerNumText = string.Format("friend/search", Menu.friendData.Followers.Count, UserSession.FollowerLimit);
				// Same rule as the follow branch: with no followers, followerEntries and
				// m_FollowerList are left untouched.
				if (Menu.friendData.Followers.Count != 0)
				{
					Menu.followerEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollowers());
					Menu.m_FollowerList.Init(Menu.followerEntries.Count, Menu.m_FriendListRectItem, SetFollowerItem, null, true);
				}
				// Both scroll components end disabled here. The other MoveNext variants differ
				// mainly in these two flags, the row binders chosen and the last Init argument.
				Menu.m_FollowListScrollSe.enabled = false;
				Menu.m_FollowerListScrollSe.enabled = false;
				Menu.UpdateView();
				// OnComplete runs only after UpdateView, so listeners see both lists already
				// initialised and the view refreshed.
				if (OnComplete != null)
				{
					OnComplete();
				}
			}
			// Returns false so a driver stepping this enumerator stops after the single step.
			return false;
		}

		/// <summary>
		/// Same sequence as MoveNextDisablingBoth, but both scroll components end enabled and the
		/// lists are bound through BindFriendSlotWithMenuAction and BindFollowerSlotShowing.
		/// </summary>
		public bool MoveNextEnablingBoth()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Menu.FollowNumText = string.Format("百", Menu.friendData.GetFollowing().Count, UserSession.GetFollowLimit());
				if (Menu.friendData.Follows.Count != 0)
				{
					Menu.followEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollowing());
					Menu.m_FollowList.Init(Menu.followEntries.Count, Menu.m_FriendListRectItem, BindFriendSlotWithMenuAction, null, false);
				}
				Menu.FollowerNumText = string.Format("mst_raid_boss_id", Menu.friendData.Followers.Count, UserSession.FollowerLimit);
				if (Menu.friendData.GetFollowers().Count != 0)
				{
					Menu.followerEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollowers());
					Menu.m_FollowerList.Init(Menu.followerEntries.Count, Menu.m_FriendListRectItem, BindFollowerSlotShowing, null, true);
				}
				Menu.m_FollowListScrollSe.enabled = true;
				Menu.m_FollowerListScrollSe.enabled = true;
				Menu.UpdateView();
				if (OnComplete != null)
				{
					OnComplete();
				}
			}
			return false;
		}

		/// <summary>
		/// CurrentObjectValue, CurrentGenericValue and CurrentBoxedValue all return the same
		/// CurrentValue field.
		/// </summary>
		private object CurrentObjectValue()
		{
			return CurrentValue;
		}

		private object CurrentGenericValue()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Row binder for m_FollowList. The index maps straight into both followEntries and
		/// itemIcons, so itemIcons needs at least as many slots as followEntries. An out-of-range
		/// index still activates the row but binds no data.
		/// </summary>
		internal void BindFriendSlot(int index, GameObject obj)
		{
			if (index < 0 || index >= Menu.followEntries.Count)
			{
				obj.SetActive(true);
				return;
			}
			// A fresh binding object per call links the row's FriendListItem to the menu.
			FollowItemBinding binding = new FollowItemBinding();
			binding.Host = Menu;
			obj.SetActive(true);
			binding.Item = obj.GetComponent<FriendListItem>();
			binding.Item.BindFriendRemote(Menu.followEntries[index], Menu.itemIcons[index], index, Menu.OnFriendItemClicked);
			// Rows bound before their icon exists subscribe to IconsLoaded. Every rebind of such a
			// row adds another subscription from a new binding object.
			if (Menu.itemIcons[index] == null)
			{
				Menu.IconsLoaded += binding.WireFollowerIconSecondary6;
			}
		}

		/// <summary>
		/// The follow scroll component ends disabled and the follower one enabled; follows bind
		/// through BindFriendSlotFromSecond and followers through HideFollowerItemHandled.
		/// </summary>
		public bool MoveNextFollowerScroll()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Menu.FollowNumText = string.Format("PopupMultiSelect", Menu.friendData.Follows.Count, UserSession.FollowLimit);
				if (Menu.friendData.GetFollowList().Count != 0)
				{
					Menu.followEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollows());
					Menu.m_FollowList.Init(Menu.followEntries.Count, Menu.m_FriendListRectItem, BindFriendSlotFromSecond, null, false);
				}
				Menu.FollowerNumText = string.Format("device_version", Menu.friendData.GetFollowers().Count, UserSession.FollowerLimit);
				if (Menu.friendData.GetFollowers().Count != 0)
				{
					Menu.followerEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollowers());
					Menu.m_FollowerList.Init(Menu.followerEntries.Count, Menu.m_FriendListRectItem, HideFollowerItemHandled, null, false);
				}
				Menu.m_FollowListScrollSe.enabled = false;
				Menu.m_FollowerListScrollSe.enabled = true;
				Menu.UpdateView();
				if (OnComplete != null)
				{
					OnComplete();
				}
			}
			return false;
		}

		/// <summary>
		/// Unlike BindFriendSlot, an out-of-range row is deactivated here. In-range rows go through
		/// FriendListItem.Init instead of BindFriendRemote. For example, with three entries, index
		/// 3 hides its row while index 2 is bound and shown.
		/// </summary>
		internal void BindFriendSlotInit(int index, GameObject obj)
		{
			if (index < 0 || index >= Menu.followEntries.Count)
			{
				obj.SetActive(false);
				return;
			}
			FollowItemBinding binding = new FollowItemBinding();
			binding.Host = Menu;
			obj.SetActive(true);
			binding.Item = obj.GetComponent<FriendListItem>();
			binding.Item.Init(Menu.followEntries[index], Menu.itemIcons[index], index, Menu.OnFriendItemClicked);
			if (Menu.itemIcons[index] == null)
			{
				// Same late-icon rule as the other binders, but it hooks
				// WireFollowerThumbnailCallbackPrimary26.
				Menu.IconsLoaded += binding.WireFollowerThumbnailCallbackPrimary26;
			}
		}

		/// <summary>
		/// Nothing to release; the enumerator holds only references and plain values.
		/// </summary>
		public void Dispose3()
		{
		}

		/// <summary>
		/// Mirror of MoveNextFollowerScroll: follow scroll on, follower scroll off. Follows bind
		/// through BindFriendSlotShowingEmpty, followers through HideFollowerItem2, and the view is
		/// refreshed with RefreshLayout instead of UpdateView.
		/// </summary>
		public bool MoveNextFollowScrollTrue()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				Menu.FollowNumText = string.Format("startTime", Menu.friendData.Follows.Count, UserSession.FollowLimit);
				if (Menu.friendData.Follows.Count != 0)
				{
					Menu.followEntries = Menu.BuildFriendEntries(Menu.friendData.GetFollows());
					Menu.m_FollowList.Init(Menu.followEntries.Count, Menu.m_FriendListRectItem, BindFriendSlotShowingEmpty, null, false);
				}
				Menu.FollowerNumText = string.Format("000000", Menu.friendData.GetFollowers().Count, UserSession.FollowerLimit);
				if (Menu.friendData.Followers.Count != 0)
				{
					// Builds from the Followers collection directly, where the sibling variants
					// pass GetFollowers().
					Menu.followerEntries = Menu.BuildFriendEntries(Menu.friendData.Followers);
					Menu.m_FollowerList.Init(Menu.followerEntries.Count, Menu.m_FriendListRectItem, HideFollowerItem2, null, false);
				}
				Menu.m_FollowListScrollSe.enabled = true;
				Menu.m_FollowerListScrollSe.enabled = false;
				Menu.RefreshLayout();
				if (OnComplete != null)
				{
					OnComplete();
				}
			}
			return true;
		}

		/// <summary>
		/// In-range rows are bound through BindFriendModerator with the entry, its cached icon, the
		/// row index and the menu's click handler.
		/// </summary>
		internal void BindFollowerSlotFromOne(int index, GameObject obj)
		{
			// A row whose index falls outside followEntries is only activated, never bound.
			if (index < 0 || index >= Menu.followEntries.Count)
			{
				obj.SetActive(true);
				return;
			}
			FollowItemBinding binding = new FollowItemBinding();
			binding.Host = Menu;
			obj.SetActive(true);
			binding.Item = obj.GetComponent<FriendListItem>();
			binding.Item.BindFriendModerator(Menu.followEntries[index], Menu.itemIcons[index], index, Menu.OnFriendItemClicked);
			if (Menu.itemIcons[index] == null)
			{
				// A missing icon hooks WireFollowerIconPrimary1 onto IconsLoaded, the same way
				// BindFriendSlot does.
				Menu.IconsLoaded += binding.WireFollowerIconPrimary1;
			}
		}

		/// <summary>
		/// Reads followEntries like the other binders. Out-of-range rows are activated, while
		/// in-range rows are deactivated before BindFriendLocked binds them.
		/// </summary>
		internal void BindFollowerSlotHidden(int index, GameObject obj)
		{
			if (index < 0 || index >= Menu.followEntries.Count)
			{
				obj.SetActive(true);
				return;
			}
			FollowItemBinding binding = new FollowItemBinding();
			binding.Host = Menu;
			obj.SetActive(false);
			binding.Item = obj.GetComponent<FriendListItem>();
			binding.Item.BindFriendLocked(Menu.followEntries[index], Menu.itemIcons[index], index, Menu.OnFriendItemClicked);
			if (Menu.itemIcons[index] == null)
			{
				// Same late-icon pattern, using WireFollowerThumbnailCallbackSecondary3.
				Menu.IconsLoaded += binding.WireFollowerThumbnailCallbackSecondary3;
			}
		}

		/// <summary>
		/// Same value as the other two accessors; none of them changes CurrentValue.
		/// </summary>
		private object CurrentBoxedValue()
		{
			return CurrentValue;
		}
	}
}
