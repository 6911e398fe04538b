using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
	/// <summary>
	/// Loads the first page (BatchSize entries) of the follower list's avatars; the list routine
	/// waits on it before the list is shown (LoadAvatarSprites).
	/// </summary>
	private sealed class PageListRoutine : AvatarLoadSteps
	{
		internal List<UserProfileRecord> FriendEntries;

		internal int BatchSize;

		internal FriendListMenu Menu;

		protected override IEnumerator CreateSteps()
		{
			return Menu.LoadAvatarSprites(FriendEntries, BatchSize);
		}
	}
}
