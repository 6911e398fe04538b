/*
 * A nested single-step enumerator for the friend list menu that fills the menu's follow and
 * follower scroll lists from its FriendData and binds each row. Each reload method runs its work
 * only when State is 0. It formats both count labels, sorts the follow and follower lists into
 * Menu.FollowEntries and Menu.FollowerEntries, and hands a binder to each scroll list's Init. It
 * then toggles the scroll sound components, refreshes the menu and raises OnComplete. The Bind
 * methods are the per-row callbacks and read the entry lists that the reload stored on Menu. When
 * a row has no icon yet, they hook a binding onto an icon-loaded event or a load queue.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FollowListEnumerator : IEnumerator, IEnumerator<object>, IDisposable
	{
		/// <summary>
		/// The non-generic Current returns CurrentValue, so both IEnumerator views see the same
		/// value.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		/// <summary>
		/// Dispose releases nothing and leaves State unchanged, so an undisposed or disposed
		/// enumerator at state 0 would still run its reload if stepped.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
		}

		private object GetCurrentValue1()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue2()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue3()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue4()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue5()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue6()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue7()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue8()
		{
			return this.CurrentValue;
		}

		private object GetCurrentValue9()
		{
			return this.CurrentValue;
		}

		public void UnsupportedStubD()
		{
			throw new System.NotSupportedException();
		}

		public void UnsupportedStubB()
		{
			throw new System.NotSupportedException();
		}

		public void UnsupportedStubC()
		{
			throw new System.NotSupportedException();
		}

		public void UnsupportedStubF()
		{
			throw new System.NotSupportedException();
		}

		public void UnsupportedStubA()
		{
			throw new System.NotSupportedException();
		}

		public void UnsupportedStubE()
		{
			throw new System.NotSupportedException();
		}

		public void NoOpHookB()
		{
		}

		public void NoOpHookA()
		{
		}

		/// <summary>
		/// Performs one pass for the voice-data path: the follow list is bound with
		/// BindFriendSlotInit, the follower list with SetFollowerItemSkipFirst, and the view is
		/// refreshed with RefreshListView.
		/// </summary>
		public bool ReloadListsFromVoiceData()
		{
			// State is saved and then set to -1 before the switch, so only the first call made at
			// state 0 does the work, and a repeated or re-entrant call (for example from
			// OnComplete) falls through to the return.
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				// The label receives the current follow count and UserSession.MaxFollowCount as
				// format arguments.
				this.Menu.FollowCountLabel = string.Format("voiceDownloadData", this.Menu.FriendData.FollowList.Count, UserSession.MaxFollowCount);
				// When the list is empty, Init is skipped, so FollowEntries and m_FollowList keep
				// whatever an earlier load gave them.
				if (this.Menu.FriendData.GetFollowList().Count != 0)
				{
					// FollowEntries must be assigned before Init, because the binder handed to
					// Init indexes Menu.FollowEntries for every row it fills.
					this.Menu.FollowEntries = this.Menu.SortEntries(this.Menu.FriendData.GetFollowListSnapshot());
					// Init gets the row count, the row template, the per-row binder and a trailing
					// flag that is true here.
					this.Menu.m_FollowList.Init(this.Menu.FollowEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.BindFriendSlotInit), null, true);
				}
				this.Menu.FollowerCountLabel = string.Format("FriendListMenu", this.Menu.FriendData.FollowerList.Count, UserSession.MaxFollowerCount);
				if (this.Menu.FriendData.GetFollowerList().Count != 0)
				{
					// The follower side checks GetFollowerList() but sorts the FollowerList
					// property.
					this.Menu.FollowerEntries = this.Menu.SortEntries(this.Menu.FriendData.FollowerList);
					this.Menu.m_FollowerList.Init(this.Menu.FollowerEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.SetFollowerItemSkipFirst), null, true);
				}
				// This path mutes scrolling feedback on the follow list and keeps it on the
				// follower list; the other reload paths choose different pairs.
				this.Menu.m_FollowListScrollSe.enabled = false;
				this.Menu.m_FollowerListScrollSe.enabled = true;
				this.Menu.RefreshListView();
				// OnComplete runs last, after both lists are bound and the view refreshed, so a
				// listener sees the finished state.
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				break;
			}
			// Returning false tells an IEnumerator consumer that this one step ends the sequence.
			return false;
		}

		/// <summary>
		/// Message-data variant: the follow list Init passes false as its trailing flag, and rows
		/// are bound by BindFollowerSlotHidden and SetFollowerItem.
		/// </summary>
		public bool ReloadListsFromMessageData()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				this.Menu.FollowCountLabel = string.Format("mst_chara_message_id", this.Menu.FriendData.GetFollowList().Count, UserSession.GetMaxFollowCount());
				// The emptiness test reads GetFollowListSnapshot() while the entries are sorted
				// from GetFollowList().
				if (this.Menu.FriendData.GetFollowListSnapshot().Count != 0)
				{
					this.Menu.FollowEntries = this.Menu.SortEntries(this.Menu.FriendData.GetFollowList());
					this.Menu.m_FollowList.Init(this.Menu.FollowEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.BindFollowerSlotHidden), null, false);
				}
				this.Menu.FollowerCountLabel = string.Format("type", this.Menu.FriendData.GetFollowerList().Count, UserSession.MaxFollowerCount);
				if (this.Menu.FriendData.GetFollowerList().Count != 0)
				{
					this.Menu.FollowerEntries = this.Menu.SortEntries(this.Menu.FriendData.GetFollowerList());
					this.Menu.m_FollowerList.Init(this.Menu.FollowerEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.SetFollowerItem), null, true);
				}
				this.Menu.m_FollowListScrollSe.enabled = false;
				this.Menu.m_FollowerListScrollSe.enabled = true;
				this.Menu.RefreshListView();
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				break;
			}
			// Returns true whatever State was on entry.
			return true;
		}

		/// <summary>
		/// Same flow as the voice-data path with BindFriendSlot for follow rows, but the menu is
		/// refreshed through RefreshListLayout instead of RefreshListView.
		/// </summary>
		public bool MoveNext3()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				this.Menu.FollowCountLabel = string.Format("coop_point_28", this.Menu.FriendData.GetFollowList().Count, UserSession.MaxFollowCount);
				if (this.Menu.FriendData.GetFollowListSnapshot().Count != 0)
				{
					this.Menu.FollowEntries = this.Menu.SortEntries(this.Menu.FriendData.GetFollowList());
					this.Menu.m_FollowList.Init(this.Menu.FollowEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.BindFriendSlot), null, true);
				}
				this.Menu.FollowerCountLabel = string.Format("pvpBattleData", this.Menu.FriendData.GetFollowerList().Count, UserSession.MaxFollowerCount);
				// The follower count check and the sort both use the FollowerList property here.
				if (this.Menu.FriendData.FollowerList.Count != 0)
				{
					this.Menu.FollowerEntries = this.Menu.SortEntries(this.Menu.FriendData.FollowerList);
					this.Menu.m_FollowerList.Init(this.Menu.FollowerEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.SetFollowerItemSkipFirst), null, true);
				}
				this.Menu.m_FollowListScrollSe.enabled = false;
				this.Menu.m_FollowerListScrollSe.enabled = true;
				this.Menu.RefreshListLayout();
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Server-data variant: follow rows come from GetActiveFollowList(), which is read three
		/// times (label, empty check, sort), and are bound by BindFriendSlotWithDeferredOpen.
		/// </summary>
		public bool ReloadListsFromServerData()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				this.Menu.FollowCountLabel = string.Format("Server_", this.Menu.FriendData.GetActiveFollowList().Count, UserSession.MaxFollowCount);
				if (this.Menu.FriendData.GetActiveFollowList().Count != 0)
				{
					this.Menu.FollowEntries = this.Menu.SortEntries(this.Menu.FriendData.GetActiveFollowList());
					this.Menu.m_FollowList.Init(this.Menu.FollowEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.BindFriendSlotWithDeferredOpen), null, true);
				}
				this.Menu.FollowerCountLabel = string.Format("00", this.Menu.FriendData.GetFollowerList().Count, UserSession.MaxFollowerCount);
				if (this.Menu.FriendData.GetFollowerList().Count != 0)
				{
					this.Menu.FollowerEntries = this.Menu.SortEntries(this.Menu.FriendData.GetFollowerList());
					this.Menu.m_FollowerList.Init(this.Menu.FollowerEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.SetFollowerItem), null, true);
				}
				// Both scroll lists keep their scroll feedback enabled on this path.
				this.Menu.m_FollowListScrollSe.enabled = true;
				this.Menu.m_FollowerListScrollSe.enabled = true;
				this.Menu.RefreshListLayout();
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Result-data variant: rows are bound by HideFriendItemBuffered and
		/// HideFollowerItemQueued, and the follower Init passes false as its trailing flag.
		/// </summary>
		public bool ReloadListsFromResultData()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				this.Menu.FollowCountLabel = string.Format("resultData", this.Menu.FriendData.GetFollowList().Count, UserSession.MaxFollowCount);
				if (this.Menu.FriendData.GetFollowList().Count != 0)
				{
					this.Menu.FollowEntries = this.Menu.SortEntries(this.Menu.FriendData.GetFollowList());
					this.Menu.m_FollowList.Init(this.Menu.FollowEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.HideFriendItemBuffered), null, true);
				}
				this.Menu.FollowerCountLabel = string.Format("mst_item", this.Menu.FriendData.GetFollowerList().Count, UserSession.MaxFollowerCount);
				if (this.Menu.FriendData.FollowerList.Count != 0)
				{
					this.Menu.FollowerEntries = this.Menu.SortEntries(this.Menu.FriendData.FollowerList);
					this.Menu.m_FollowerList.Init(this.Menu.FollowerEntries.Count, this.Menu.m_FriendListRectItem, new System.Action<int, GameObject>(this.HideFollowerItemQueued), null, false);
				}
				// Scroll feedback is the reverse of the voice and message paths: enabled on the
				// follow list, disabled on the follower list.
				this.Menu.m_FollowListScrollSe.enabled = true;
				this.Menu.m_FollowerListScrollSe.enabled = false;
				this.Menu.RefreshListView();
				if (this.OnComplete != null)
				{
					this.OnComplete();
				}
				break;
			}
			// Returns false, ending the sequence after this single step.
			return false;
		}

		/// <summary>
		/// Row binder that uses BindFriendTertiary and keeps out-of-range row objects active rather
		/// than hiding them.
		/// </summary>
		internal void BindFriendSlotShowingEmpty(int index, GameObject itemObject)
		{
			// The range is [0, FollowEntries.Count); with 4 entries, indexes 0–3 bind and index 4
			// takes the else branch.
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				// FollowIcons must hold at least as many slots as FollowEntries, since it is
				// indexed with the same row index; a null slot means the icon is not loaded yet.
				binding.Item.BindFriendTertiary(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					// A fresh binding is created per call, and its handler is added to
					// FollowIconsLoaded so that it runs with this row's Item when the event fires;
					// each call that finds no icon adds another handler.
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerThumbnailCallbackPrimary34);
				}
			}
			else
			{
				// Unlike most binders here, an out-of-range row is set active, not hidden.
				itemObject.SetActive(true);
				return;
			}
		}

		/// <summary>
		/// Binds follow rows through BindFriendInvited and hides row objects past the end of
		/// FollowEntries.
		/// </summary>
		internal void BindFriendSlotWithMenuAction(int index, GameObject itemObject)
		{
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendInvited(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerPortraitPrimary17);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Binds through BindFriendPending; like BindFriendSlotShowingEmpty, it leaves out-of-range
		/// rows active.
		/// </summary>
		internal void BindFriendSlotWithDeferredShow(int index, GameObject itemObject)
		{
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendPending(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerFramePrimary19);
				}
			}
			else
			{
				itemObject.SetActive(true);
				return;
			}
		}

		/// <summary>
		/// Follower binder that starts at index 1: with 3 follower entries, rows 1 and 2 bind while
		/// row 0 and row 3 are hidden.
		/// </summary>
		internal void BindFollowerSlotFromSecondHiding(int index, GameObject itemObject)
		{
			if ((index >= 1) && (index < this.Menu.FollowerEntries.Count))
			{
				FollowerItemBinding binding = new FollowerItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendMember(this.Menu.FollowerEntries[index], this.Menu.FollowerIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowerIcons[index] == null)
				{
					// A missing icon is handled by queuing a load through EnqueueFollowerIconLoad
					// instead of subscribing to FollowerIconsLoaded.
					this.Menu.EnqueueFollowerIconLoad(new System.Action(binding.WireFriendPortraitPrimary22));
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// A valid row is shown and bound. Out-of-range rows are hidden.
		/// </summary>
		internal void BindFollowerSlotHiding(int index, GameObject itemObject)
		{
			// The check starts at 0, so the first follower is bound here, unlike the FromSecond
			// binders.
			if ((index >= 0) && (index < this.Menu.FollowerEntries.Count))
			{
				FollowerItemBinding binding = new FollowerItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendModerator(this.Menu.FollowerEntries[index], this.Menu.FollowerIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowerIcons[index] == null)
				{
					// Shares the WireFriendPortraitPrimary22 handler and the queue path with
					// BindFollowerSlotFromSecondHiding.
					this.Menu.EnqueueFollowerIconLoad(new System.Action(binding.WireFriendPortraitPrimary22));
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Valid rows are shown and bound. Out-of-range rows are hidden.
		/// </summary>
		internal void BindFollowerSlotShowing(int index, GameObject itemObject)
		{
			// Same row display as BindFollowerSlotHiding (BindFriendModerator), but a missing icon
			// is awaited through the FollowerIconsLoaded event.
			if ((index >= 0) && (index < this.Menu.FollowerEntries.Count))
			{
				FollowerItemBinding binding = new FollowerItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendModerator(this.Menu.FollowerEntries[index], this.Menu.FollowerIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowerIcons[index] == null)
				{
					this.Menu.FollowerIconsLoaded += new System.Action(binding.WireFriendIconPrimary16);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		internal void BindFollowerSlotFromSecond(int index, GameObject itemObject)
		{
			// Index 0 is excluded, so the first follower row stays hidden; rows bind through
			// BindFriendBusy.
			if ((index >= 1) && (index < this.Menu.FollowerEntries.Count))
			{
				FollowerItemBinding binding = new FollowerItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendBusy(this.Menu.FollowerEntries[index], this.Menu.FollowerIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowerIcons[index] == null)
				{
					this.Menu.FollowerIconsLoaded += new System.Action(binding.WireFriendIconPrimary30);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Valid rows are shown and bound. Rows past the end are hidden.
		/// </summary>
		internal void BindFriendSlotFromSecond(int index, GameObject itemObject)
		{
			// The range includes index 0: with 3 entries, rows 0–2 bind through BindFriendPrimary
			// and row 3 is hidden.
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendPrimary(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerThumbnailCallbackSecondary27);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Binds through BindFriendAway and hides rows outside the follow entries.
		/// </summary>
		internal void BindFriendSlotHidingEmpty(int index, GameObject itemObject)
		{
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendAway(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerPortraitPrimary49);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Binds through BindFriendRequester, and on a missing icon it reuses the
		/// WireFollowerPortraitPrimary17 handler that BindFriendSlotWithMenuAction also uses.
		/// </summary>
		internal void BindFriendSlotWithDeferredHide(int index, GameObject itemObject)
		{
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendRequester(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerPortraitPrimary17);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Same display call as BindFriendSlotShowingEmpty (BindFriendTertiary), but it hides
		/// out-of-range rows and waits for icons with WireFollowerAvatarSecondary20.
		/// </summary>
		internal void BindFriendSlotWithDeferredRefresh(int index, GameObject itemObject)
		{
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendTertiary(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerAvatarSecondary20);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Binder chosen by ReloadListsFromServerData; the follow entries it reads are the sorted
		/// GetActiveFollowList() result, and rows bind through BindFriendSecondary.
		/// </summary>
		internal void BindFriendSlotWithDeferredOpen(int index, GameObject itemObject)
		{
			if ((index >= 0) && (index < this.Menu.FollowEntries.Count))
			{
				FollowItemBinding binding = new FollowItemBinding();
				binding.Host = this.Menu;
				itemObject.SetActive(true);
				binding.Item = itemObject.GetComponent<FriendListItem>();
				binding.Item.BindFriendSecondary(this.Menu.FollowEntries[index], this.Menu.FollowIcons[index], index, new System.Action<uint>(this.Menu.OnFriendSelected));
				if (this.Menu.FollowIcons[index] == null)
				{
					// Shares the WireFollowerFramePrimary19 handler with
					// BindFriendSlotWithDeferredShow.
					this.Menu.FollowIconsLoaded += new System.Action(binding.WireFollowerFramePrimary19);
				}
			}
			else
			{
				itemObject.SetActive(false);
				return;
			}
		}

		/// <summary>
		/// Reset is not supported and always throws NotSupportedException, so rerunning a reload
		/// requires a new enumerator.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
