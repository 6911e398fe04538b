using System;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FollowListEnumerator
	{
		/// <summary>
		/// One bound row of the follow list that waits for its avatar: when the avatars arrive the
		/// row takes the sprite at its own index from the follow list's avatars. The handler is
		/// subscribed under many names (one per bind variant); each refreshes the row.
		/// </summary>
		private class FollowItemBinding
		{
			internal FriendListMenu Host;

			internal FriendListItem Item;

			protected virtual Func<int, Sprite> Avatars
			{
				get
				{
					return Host.GetFollowSprite;
				}
			}

			private void RefreshItem()
			{
				Item.SetUpdateThumnailCallback(Avatars);
			}

			internal void WireFollowerAvatarPrimary18() { RefreshItem(); }
			internal void WireFollowerAvatarSecondary20() { RefreshItem(); }
			internal void WireFollowerFramePrimary19() { RefreshItem(); }
			internal void WireFollowerFramePrimary35() { RefreshItem(); }
			internal void WireFollowerIconPrimary1() { RefreshItem(); }
			internal void WireFollowerIconSecondary15() { RefreshItem(); }
			internal void WireFollowerIconSecondary6() { RefreshItem(); }
			internal void WireFollowerPortraitPrimary17() { RefreshItem(); }
			internal void WireFollowerPortraitPrimary36() { RefreshItem(); }
			internal void WireFollowerPortraitPrimary49() { RefreshItem(); }
			internal void WireFollowerThumbnailCallbackPrimary23() { RefreshItem(); }
			internal void WireFollowerThumbnailCallbackPrimary26() { RefreshItem(); }
			internal void WireFollowerThumbnailCallbackPrimary34() { RefreshItem(); }
			internal void WireFollowerThumbnailCallbackSecondary25() { RefreshItem(); }
			internal void WireFollowerThumbnailCallbackSecondary27() { RefreshItem(); }
			internal void WireFollowerThumbnailCallbackSecondary3() { RefreshItem(); }
			internal void WireFriendAvatarPrimary13() { RefreshItem(); }
			internal void WireFriendAvatarPrimary17() { RefreshItem(); }
			internal void WireFriendBadgePrimary25() { RefreshItem(); }
			internal void WireFriendFramePrimary1() { RefreshItem(); }
			internal void WireFriendIconPrimary16() { RefreshItem(); }
			internal void WireFriendIconPrimary20() { RefreshItem(); }
			internal void WireFriendIconPrimary30() { RefreshItem(); }
			internal void WireFriendPortraitPrimary22() { RefreshItem(); }
			internal void WireFriendTagPrimary32() { RefreshItem(); }
			internal void WireFriendThumbnailCallbackPrimary21() { RefreshItem(); }
		}

		/// <summary>
		/// The same row binding for the follower list: it reads the follower list's avatars.
		/// </summary>
		private sealed class FollowerItemBinding : FollowItemBinding
		{
			protected override Func<int, Sprite> Avatars
			{
				get
				{
					return Host.GetFollowerSprite;
				}
			}
		}
	}
}
