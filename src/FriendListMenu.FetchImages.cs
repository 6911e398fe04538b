/*
 * Loads each friend's card sprite in list order from startIndex, keeps the non-null sprites and
 * all image ids, then raises PageLoaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
#region Fetch Data

	private IEnumerator FetchImages(int startIndex, List<UserProfileRecord> friends)
	{
		for (int i = startIndex; i < friends.Count; i++)
		{
			// Yielding the nested coroutine waits for each load before the next starts, so
			// PageLoaded is raised after the last one.
			yield return base.StartCoroutine(SpriteLoader.LoadSpriteByIdCached(friends[i].CardId, delegate(ulong imageId, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.followListSprites[i] = sprite;
				}
				// The id is recorded even when no sprite came back.
				this.pendingImageIds.Add(imageId);
			}));
		}
		if (this.PageLoaded != null)
		{
			this.PageLoaded();
		}
	}

#endregion Fetch Data
}
