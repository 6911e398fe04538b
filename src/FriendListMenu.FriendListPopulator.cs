/*
 * Builds the friend list as a two-step iterator. The first MoveNext picks a branch by the menu's
 * tab, resets that branch's sprite array, starts a routine and yields its Coroutine. The second
 * starts a follow-up routine and gives the list creator the row count, with BindItem as the row
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FriendListPopulator : IEnumerator, IDisposable, IEnumerator<object>
	{
		[DebuggerHidden]
		public FriendListPopulator()
		{
		}

		public bool MoveNext()
		{
			// Clearing State first leaves the iterator finished if a step throws.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				binder = new FriendItemBinder();
				binder.Populator = this;
				binder.Friends = Friends;
				// Tab 1 fills followListSprites and other tabs fill followerSprites; both are
				// sized to the friend count, so 12 friends give 12 empty slots.
				if (Menu.currentTab == 1)
				{
					Menu.PageLoaded = null;
					Menu.followListSprites = new Sprite[binder.Friends.Count];
					Menu.StopCoroutine(Menu.CreateSelectRoutine(PageSize, binder.Friends));
					CurrentResult = Menu.StartCoroutine(Menu.CreateRefreshRoutine(PageSize, binder.Friends));
					if (!IsDisposing)
					{
						State = 1;
					}
					return true;
				}
				Menu.ListRefreshed = null;
				Menu.followerSprites = new Sprite[binder.Friends.Count];
				Menu.StopCoroutine(Menu.CreateAppendRoutine(PageSize, binder.Friends));
				CurrentResult = Menu.StartCoroutine(Menu.CreatePageRoutineAlt(PageSize, binder.Friends));
				if (!IsDisposing)
				{
					State = 2;
				}
				return true;
			case 1:
				Menu.StartCoroutine(Menu.CreateSelectRoutine(PageSize, binder.Friends));
				Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindItem, null, true);
				break;
			case 2:
				Menu.StartCoroutine(Menu.CreateAppendRoutine(PageSize, binder.Friends));
				Menu.GetCurrentListCreator().Init(binder.Friends.Count, Menu.m_FriendListRectItem, binder.BindItem, null, true);
				break;
			}
			// Also reached after Dispose, when State is -1, which ends the sequence.
			State = -1;
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// This keeps step 0 from advancing State, so the next MoveNext returns false.
			IsDisposing = true;
			State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private sealed partial class FriendItemBinder
		{
			internal List<UserProfileRecord> Friends;

			internal FriendListMenu.FriendListPopulator Populator;

			internal void BindItem(int index, GameObject item)
			{
				// Out-of-range rows are still shown, but without data.
				if (index < 0 || index >= Friends.Count)
				{
					item.SetActive(value: true);
					return;
				}
				FriendItemRefresher refresher = new FriendItemRefresher();
				refresher.Populator = Populator;
				refresher.Binder = this;
				item.SetActive(value: true);
				refresher.Row = item.GetComponent<FriendListItem>();
				refresher.Row.Init(Friends[index], Populator.Menu.FriendIcons[index], index, Populator.Menu.OpenUserProfile);
				// Rows with no icon yet register refresher.IKCGHPLPPLD with the menu.
				if (Populator.Menu.FriendIcons[index] == null)
				{
					Populator.Menu.AddIconLoadedListener(refresher.IKCGHPLPPLD);
				}
			}
		}
	}
}
