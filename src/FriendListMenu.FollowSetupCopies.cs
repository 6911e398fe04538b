/*
 * Fills the follow and follower scroll lists from the friend data and binds each visible row to a
 * FriendListItem. The coroutine sorts each non-empty list and passes its count and a row callback
 * to the list control, then updates the layout. The render methods check the row index, bind the
 * entry and thumbnail at that index, and, if the thumbnail is still null, register a callback that
 * refreshes the row once thumbnails load.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
    /// <summary>
    /// All work runs before the closing yield break, so the coroutine finishes on its first step,
    /// and onComplete runs after both lists and the layout are set up.
    /// </summary>
    private IEnumerator SetupFollowLists(Action onComplete)
    {
        FollowCountText = string.Format("main_bg/", FriendData.GetFollows().Count, UserSession.MaxFollowCount);
        // An empty list skips sorting and setup, so FollowItems keeps whatever it held before.
        if (FriendData.GetFollows().Count != 0)
        {
            FollowItems = SortFriends(FriendData.GetFollowEntries());
            m_FollowList.SetupItems(FollowItems.Count, m_FriendListRectItem, SetFriendItem, null, false);
        }
        FollowerCountText = string.Format("receive_type", FriendData.GetFollowers().Count, UserSession.MaxFollowerCount);
        if (FriendData.GetFollowers().Count != 0)
        {
            FollowerItems = SortFriends(FriendData.GetFollowers());
            m_FollowerList.BuildItems(FollowerItems.Count, m_FriendListRectItem, BindFollowerSlotHiding, null, false);
        }
        m_FollowListScrollSe.enabled = false;
        m_FollowerListScrollSe.enabled = false;
        // Runs after both lists are set up, so the layout is updated with their new contents.
        UpdateListLayout();
        if (onComplete != null)
        {
            onComplete();
        }
        yield break;
    }

    private void RenderFollowerItem(int index, GameObject item)
    {
        // A row outside the list's range is hidden instead of bound, so indices past the end never
        // read FollowerItems or FollowerThumbnails.
        if (index < 0 || index >= FollowerItems.Count)
        {
            item.SetActive(false);
            return;
        }
        item.SetActive(true);
        FriendListItem friendListItem = (FriendListItem)item.GetComponent(typeof(FriendListItem));
        friendListItem.BindFriendGuest(FollowerItems[index], FollowerThumbnails[index], index, OnFriendSelected);
        // A null thumbnail has not loaded yet. The delegate captures this friendListItem, so when
        // thumbnails load, the refresh goes to the row bound here.
        if (FollowerThumbnails[index] == null)
        {
            AddThumbnailLoadedListener(delegate
            {
                friendListItem.RefreshOnlineThumbnail(GetFollowerThumbnail);
            });
        }
    }

    private void RenderFollowerItemDeferred(int index, GameObject item)
    {
        if (index < 0 || index >= FollowerItems.Count)
        {
            item.SetActive(false);
            return;
        }
        // Unlike RenderFollowerItem, this leaves the row inactive even when the index is valid.
        item.SetActive(false);
        FriendListItem friendListItem = (FriendListItem)item.GetComponent(typeof(FriendListItem));
        friendListItem.BindFriendLocked(FollowerItems[index], FollowerThumbnails[index], index, OnFriendSelected);
        if (FollowerThumbnails[index] == null)
        {
            // A new handler is added on every bind with a missing thumbnail, and none is removed
            // in this method.
            FollowerThumbnailsLoaded += delegate
            {
                friendListItem.RefreshGuestThumbnail(GetFollowerThumbnail);
            };
        }
    }

    private void RenderFollowerItemRefresh(int index, GameObject item)
    {
        if (index < 0 || index >= FollowerItems.Count)
        {
            item.SetActive(false);
            return;
        }
        item.SetActive(true);
        FriendListItem friendListItem = (FriendListItem)item.GetComponent(typeof(FriendListItem));
        friendListItem.BindFriendPrimary(FollowerItems[index], FollowerThumbnails[index], index, OnFriendSelected);
        if (FollowerThumbnails[index] == null)
        {
            AddThumbnailLoadedListener(delegate
            {
                friendListItem.RefreshRemoteThumbnail(GetFollowerThumbnail);
            });
        }
    }

    private void RenderFriendItem(int index, GameObject item)
    {
        // Same range check as the follower rows, but against FollowItems.
        if (index < 0 || index >= FollowItems.Count)
        {
            item.SetActive(false);
            return;
        }
        item.SetActive(true);
        FriendListItem friendListItem = (FriendListItem)item.GetComponent(typeof(FriendListItem));
        friendListItem.BindFriendPrimary(FollowItems[index], FollowThumbnails[index], index, OnFriendSelected);
        if (FollowThumbnails[index] == null)
        {
            // Follow rows refresh on FollowThumbnailsLoaded and read through GetFollowThumbnail,
            // not the follower thumbnail getter.
            FollowThumbnailsLoaded += delegate
            {
                friendListItem.RefreshOfflineThumbnail(GetFollowThumbnail);
            };
        }
    }

    private void RenderFriendItemDeferred(int index, GameObject item)
    {
        if (index < 0 || index >= FollowItems.Count)
        {
            item.SetActive(false);
            return;
        }
        // The row stays inactive here too after binding, as in RenderFollowerItemDeferred.
        item.SetActive(false);
        FriendListItem friendListItem = (FriendListItem)item.GetComponent(typeof(FriendListItem));
        friendListItem.BindFriendInvited(FollowItems[index], FollowThumbnails[index], index, OnFriendSelected);
        if (FollowThumbnails[index] == null)
        {
            FollowThumbnailsLoaded += delegate
            {
                friendListItem.RefreshMemberThumbnail(GetFollowThumbnail);
            };
        }
    }
}
