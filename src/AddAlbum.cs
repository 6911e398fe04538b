using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Puts the selected cards into the album (they leave the unit list), then drops the album cache
/// so that the album is read again.
/// </summary>
public static class AddAlbum
{
	public static IEnumerator AddAlbumCoroutine(string cardNames, List<uint> mstCardIds, Action<bool> onFinished)
	{
		bool isBusy = true;
		bool success = false;
		Hashtable hash = new Hashtable();
		hash["userID"] = UserSession.CurrentSession;
		hash["mstCardIDs"] = new List<uint>(mstCardIds);
		Api.Request("album/addAlbum", hash,
			(response) =>
			{
				AlbumRequester.DeleteCache();
				success = true;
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
