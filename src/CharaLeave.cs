using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lets the selected cards leave the player's army for their sale price.
/// </summary>
public static class CharaLeave
{
	public static IEnumerator LeaveMemberCoroutine(string cardNames, int totalPrice, List<uint> mstCardIds, Action<bool> onFinished)
	{
		bool isBusy = true;
		bool success = false;
		Hashtable hash = new Hashtable();
		hash["userID"] = UserSession.CurrentSession;
		hash["mstCardIDs"] = new List<uint>(mstCardIds);
		hash["price"] = totalPrice;
		Api.Request("card/leave", hash,
			(response) =>
			{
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
