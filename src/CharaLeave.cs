using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lets the selected cards leave the player's army for their sale price, once the player confirms
/// the names and the price (PopupManager.ShowPopupLeaveMember).
/// </summary>
public static class CharaLeave
{
	public static IEnumerator LeaveMemberCoroutine(string cardNames, int totalPrice, List<uint> mstCardIds, Action<bool> onFinished)
	{
		bool isBusy = true;
		bool success = false;
		bool? confirmed = null;
		PopupManager.ShowPopupLeaveMember(cardNames, totalPrice, (yes) => confirmed = yes);
		while (confirmed == null)
		{
			yield return null;
		}
		isBusy = confirmed.Value;
		Hashtable hash = new Hashtable();
		hash["userID"] = UserSession.CurrentSession;
		hash["mstCardIDs"] = string.Join(",", mstCardIds);
		hash["price"] = totalPrice;
		if (isBusy) Api.Request("card/leave", hash,
			(response) =>
			{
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
