/*
 * Loads each friend's card sprite in turn from startIndex, storing found sprites by friend index
 * and recording every returned id, then raises ListRefreshed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu {
	private IEnumerator LoadFollowerSprites(int startIndex, List<UserProfileRecord> friends)
	{
		for (int i = startIndex; i < friends.Count; ++i) {
			yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(friends[i].CardId, (ulong id, ResourceHandle handle, Sprite sprite) => {
				if (sprite != null)
					followerSprites[i] = sprite;
				pendingImageIds.Add(id);
			}));
		}
		
		// Reached only after every load has been awaited in sequence; nothing is raised when no
		// handler is attached.
		if (ListRefreshed != null)
			ListRefreshed();
	}
}
