using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
	/// <summary>
	/// Loads the first page (BatchSize entries) of the follow list's avatars; the list routine
	/// waits on it before the list is shown (LoadFollowListSprites).
	/// </summary>
	private sealed class AvatarLoadWrapper : AvatarLoadSteps
	{
		internal List<UserProfileRecord> Entries;

		internal int BatchSize;

		internal FriendListMenu Menu;

		protected override IEnumerator CreateSteps()
		{
			return Menu.LoadFollowListSprites(Entries, BatchSize);
		}
	}
}
