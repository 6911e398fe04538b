public partial class FriendListMenu : BaseMenu
{
	private sealed partial class FollowListEnumerator
	{
		/// <summary>
		/// One bound row of the follow or follower list that waits for its avatar. The WireFriend*
		/// handlers take the sprite at the row's index from the follow list's avatars, the
		/// WireFollower* ones from the follower list's.
		/// </summary>
		private class FollowItemBinding
		{
			internal FriendListMenu Host;

			internal FriendListItem Item;

			internal void WireFriendAvatarPrimary13() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendAvatarPrimary17() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendBadgePrimary25() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendFramePrimary1() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendIconPrimary16() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendIconPrimary20() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendIconPrimary30() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendPortraitPrimary22() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendTagPrimary32() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFriendThumbnailCallbackPrimary21() { Item.SetUpdateThumnailCallback(Host.GetFollowSprite); }
			internal void WireFollowerAvatarPrimary18() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerAvatarSecondary20() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerFramePrimary19() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerFramePrimary35() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerIconPrimary1() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerIconSecondary15() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerIconSecondary6() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerPortraitPrimary17() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerPortraitPrimary36() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerPortraitPrimary49() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerThumbnailCallbackPrimary23() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerThumbnailCallbackPrimary26() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerThumbnailCallbackPrimary34() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerThumbnailCallbackSecondary25() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerThumbnailCallbackSecondary27() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
			internal void WireFollowerThumbnailCallbackSecondary3() { Item.SetUpdateThumnailCallback(Host.GetFollowerSprite); }
		}

		/// <summary>
		/// The same row binding, under the name the follower-list bind variants use.
		/// </summary>
		private sealed class FollowerItemBinding : FollowItemBinding
		{
		}
	}
}
