/*
 * Loads friend card sprites in a coroutine and binds friend rows for four list views. The loader
 * walks the first friends in order, waiting for each cached load, storing non-null sprites in
 * followerSprites and recording every returned image id in pendingImageIds. Each display method
 * hands KJOLOODGDJM a row callback. The callback hides out-of-range rows, binds the rest with a
 * cached sprite, and defers a thumbnail refresh for rows still missing one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
	private IEnumerator _uLogicLoadFriendListItem(List<UserProfileRecord> friends, int batchSize)
	{
		int count;
		// count is the smaller of the list size and batchSize: 12 friends with batchSize 5 loads
		// 5, while 3 friends loads all 3.
		if (friends.Count > batchSize)
		{
			count = batchSize;
		}
		else
		{
			count = friends.Count;
		}
		for (int i = 0; i < count; i++)
		{
			// Yielding the started coroutine makes each load finish before the next one begins.
			yield return StartCoroutine(SpriteLoader.LoadSpriteByIdCached(friends[i].CardId, delegate(ulong imageId, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					followerSprites[i] = sprite;
				}
				// The id is recorded even when no sprite came back.
				pendingImageIds.Add(imageId);
			}));
		}
	}

	private void _displayFriendListItem(List<UserProfileRecord> friends)
	{
		KJOLOODGDJM(KFBFPCMGCBB, delegate(int index, GameObject item)
		{
			// Indexes below zero or past the list end hide the row instead of binding it.
			if (index < 0 || index >= friends.Count)
			{
				item.SetActive(false);
				return;
			}
			item.SetActive(true);
			FriendListItem component = item.GetComponent<FriendListItem>();
			component.BindFriendPending(friends[index], followListSprites[index], index, OpenUserProfile);
			// With no sprite yet, the refresh waits for PageLoaded and then pulls the thumbnail
			// through GetFollowSprite.
			if (followListSprites[index] == null)
			{
				PageLoaded += delegate
				{
					component.RefreshGuestThumbnail(GetFollowSprite);
				};
			}
		});
	}

	private void _displayFriendRequestItem(List<UserProfileRecord> friends)
	{
		KJOLOODGDJM(OAPPIEGFOKL, delegate(int index, GameObject item)
		{
			if (index < 0 || index >= friends.Count)
			{
				item.SetActive(false);
				return;
			}
			item.SetActive(true);
			FriendListItem component = item.GetComponent<FriendListItem>();
			component.BindFriendModerator(friends[index], followerSprites[index], index, OpenUserProfile);
			// These rows defer through AddListRefreshed rather than PageLoaded.
			if (followerSprites[index] == null)
			{
				AddListRefreshed(delegate
				{
					component.RefreshOnlineThumbnail(GetFollowerSprite);
				});
			}
		});
	}

	private void _displayPartyInviteItem(List<UserProfileRecord> friends)
	{
		KJOLOODGDJM(LGBDIBBMBOI, delegate(int index, GameObject item)
		{
			if (index < 0 || index >= friends.Count)
			{
				item.SetActive(false);
				return;
			}
			item.SetActive(true);
			FriendListItem component = item.GetComponent<FriendListItem>();
			component.BindFriendOnline(friends[index], followListSprites[index], index, OpenUserProfile);
			if (followListSprites[index] == null)
			{
				PageLoaded += delegate
				{
					component.RefreshGuestThumbnail(GetFollowSprite);
				};
			}
		});
	}

	private void _displayFriendBlockItem(List<UserProfileRecord> friends)
	{
		KJOLOODGDJM(NIIMHNHFLFO, delegate(int index, GameObject item)
		{
			if (index < 0 || index >= friends.Count)
			{
				item.SetActive(false);
				return;
			}
			item.SetActive(true);
			FriendListItem component = item.GetComponent<FriendListItem>();
			component.BindFriendRemote(friends[index], followerSprites[index], index, OpenUserProfile);
			if (followerSprites[index] == null)
			{
				AddListRefreshed(delegate
				{
					component.RefreshMemberThumbnail(GetFollowerSprite);
				});
			}
		});
	}
}
