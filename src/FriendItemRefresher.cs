using System;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FriendListPopulator
	{
		private sealed partial class FriendItemBinder
		{
			/// <summary>
			/// One bound row of the friend list that waits for its avatar: when the tab's avatars
			/// are loaded the row asks the menu for the sprite at its own index. The handler is
			/// subscribed under many names (one per bind variant); each refreshes the row.
			/// </summary>
			private class FriendItemRefresher
			{
				internal FriendListPopulator Populator;

				internal FriendItemBinder Binder;

				internal FriendListItem Row;

				private void RefreshRow()
				{
					FriendListMenu menu = Populator.Menu;
					Row.SetUpdateThumnailCallback((menu.currentTab == 1) ? new Func<int, Sprite>(menu.GetFollowSprite) : new Func<int, Sprite>(menu.GetFollowerSprite));
				}

				internal void ApplyAvatar() { RefreshRow(); }
				internal void ApplyBadge() { RefreshRow(); }
				internal void ApplyCallback() { RefreshRow(); }
				internal void ApplyEnter() { RefreshRow(); }
				internal void ApplyFrame() { RefreshRow(); }
				internal void ApplyIcon() { RefreshRow(); }
				internal void ApplyIconAway() { RefreshRow(); }
				internal void ApplyIconBlocked() { RefreshRow(); }
				internal void ApplyIconBlockedAlt() { RefreshRow(); }
				internal void ApplyIconInvited() { RefreshRow(); }
				internal void ApplyIconModerator() { RefreshRow(); }
				internal void ApplyIconMuted() { RefreshRow(); }
				internal void ApplyIconOnline() { RefreshRow(); }
				internal void ApplyOpen() { RefreshRow(); }
				internal void ApplyPortrait() { RefreshRow(); }
				internal void ApplyPortraitAway() { RefreshRow(); }
				internal void ApplyPortraitBusy() { RefreshRow(); }
				internal void ApplyPortraitBusyAlt() { RefreshRow(); }
				internal void ApplyPortraitLocked() { RefreshRow(); }
				internal void ApplyPortraitMember() { RefreshRow(); }
				internal void ApplyPortraitModerator() { RefreshRow(); }
				internal void ApplyPortraitPending() { RefreshRow(); }
				internal void ApplyPush() { RefreshRow(); }
				internal void ApplyRefresh() { RefreshRow(); }
				internal void ApplyTag() { RefreshRow(); }
				internal void ApplyThumbnail() { RefreshRow(); }
				internal void IKCGHPLPPLD() { RefreshRow(); }
			}

			/// <summary>
			/// The same row refresher, bound by the bind variants that name it a loader.
			/// </summary>
			private sealed class FriendItemLoader : FriendItemRefresher
			{
			}
		}
	}
}
