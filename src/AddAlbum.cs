using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Puts the selected cards into the album (they leave the unit list), then drops the album cache
/// so that the album is read again, once the player confirms the names (PopupManager.ShowPopupAddAlbum).
/// </summary>
public static class AddAlbum
{
	public static IEnumerator AddAlbumCoroutine(string cardNames, List<uint> mstCardIds, Action<bool> onFinished)
	{
		bool isBusy = true;
		bool success = false;
		bool? confirmed = null;
		PopupManager.ShowPopupAddAlbum(cardNames, (yes) => confirmed = yes);
		while (confirmed == null)
		{
			yield return null;
		}
		isBusy = confirmed.Value;
		Hashtable hash = new Hashtable();
		hash["userID"] = UserSession.CurrentSession;
		hash["mstCardIDs"] = string.Join(",", mstCardIds);
		if (isBusy) Api.Request("album/addAlbum", hash,
			(response) =>
			{
				AlbumRequester.DeleteCache();
				success = response != null;
				isBusy = false;
			},
			() =>
			{
				isBusy = false;
				return null;
			});
		while (isBusy)
		{
			yield return null;
		}
		if (onFinished != null)
		{
			onFinished(success);
		}
	}
}
