/*
 * Runs the unlock flow for a main-story chapter as a coroutine: a popup lets the player choose
 * stones or keys, and if the player can afford it, a stone purchase is reported first and the
 * server open request follows, each step waiting on a flag that its callback clears. A failed step
 * or a shortfall ends in a lack popup or message, and OnFinished runs only after every needed step
 * has succeeded.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public static class StoryUnlockPopups 
{
	private static CustomYieldInstruction ShowLackCubePopup(int lackCount)
	{
		return PopupManager.ShowPopupLackCube(	TextLocalizer.GetText("mainstory_unlock_title"), lackCount)
		.WaitClose();
	}
	
	private static CustomYieldInstruction ShowKeyLackMessage()
	{
		return PopupManager.ShowMessage(
                                        TextLocalizer.GetText(TextCategory.Menu, "mainstory_unlock_title"),
			TextLocalizer.GetText(TextCategory.Menu, "mainstory_unlock_key_lack"),
		                           (close) => close(), null)
			.WaitClose();
	}

	/// <summary>
	/// Returns a wait that ends when either callback runs; on success the stored main-story list is
	/// replaced from the response before OnComplete runs, and on failure OnComplete is never
	/// called.
	/// </summary>
	private static CustomYieldInstruction RequestOpenMainStory(uint UnionId, uint MainStoryId,
		UnlockKind Kind, Action OnComplete)
	{
		bool IsWaiting = true;
		Hashtable request = new Hashtable();
		request["userID"] = UserSession.CurrentSession;
		request["mstUnionID"] = UnionId;
		request["mstMainStoryID"] = MainStoryId;
		request["openType"] = (int) Kind;
		Api.Request("story/openMain", request,
			response =>
			{
				SettingsReader reader = new SettingsReader(response);
				UserSession.StoryData.MainStories = reader.
					ReadObjectList<ChapterCatalog>("mainStory");
				OnComplete?.Invoke();
				IsWaiting = false;
			},
			() =>
			{
				IsWaiting = false;
				return null;
			});
		return new WaitWhile(() => IsWaiting);
	}

	/// <summary>
	/// The wait ends once the purchase report calls back, and OnChanged runs at that point too.
	/// </summary>
	private static CustomYieldInstruction PurchaseStoryOpen(int cost, Action OnChanged)
	{
		bool IsRunning = true;
		PurchaseFlow.ReportPurchaseResult((uint) cost,
				PurchaseFlow.PurchaseStatus.StoryOpen,
				() =>
				{
					IsRunning = false;
					OnChanged?.Invoke();
				});
		return new WaitWhile(() => IsRunning);
	}
	
	public static IEnumerator UnlockStoryCoroutine(uint UnionId, uint MainStoryId, Action OnFinished)
	{
		UnlockKind Kind = UnlockKind.None;
		StoryChapter StoryMaster = 
			MasterTable<StoryChapter>.Find(
				MainStoryId.ToString());
		// The popup's two buttons set Kind, so closing it without choosing leaves None and the
		// coroutine stops.
		yield return PopupManager.ShowUnlockStory(
				StoryMaster.OpenStoneCount,
				StoryMaster.OpenKeyCount,
				() => Kind = UnlockKind.Stone,
				() => Kind = UnlockKind.Key)
			.WaitClose();
		if (Kind == UnlockKind.None)
			yield break;
		ScreenManager.FadeEnabled = true;
		bool IsDone = true;
		if (Kind == UnlockKind.Stone && UserSession.StoneCount < StoryMaster.OpenStoneCount || 
		    Kind == UnlockKind.Key && UserSession.UserId < StoryMaster.OpenKeyCount)
			IsDone = false;
		if (IsDone)
		{
			IsDone = true;
			if (Kind == UnlockKind.Stone)
			{
				IsDone = false;
				yield return PurchaseStoryOpen(
					StoryMaster.OpenStoneCount, 
					() => IsDone = true);
			}
		    // While a tutorial is pending the server request is skipped, so a successful stone
		    // purchase alone completes the unlock.
		    if (IsDone && !TutorialManager.IsTutorialPending)
		    {
				IsDone = false;
				yield return RequestOpenMainStory(
					                 UnionId, MainStoryId,
					                 Kind, () => IsDone = true);
		    }
		    ScreenManager.FadeEnabled = false;
		    if (IsDone)
		    {
				(OnFinished ?? (() => { }))();
				yield break;
		    }
		} 
		if (Kind == UnlockKind.Stone)
		{
			// Example: a cost of 50 with 30 stones shows a lack of 20.
			int MissingCubes = StoryMaster.OpenStoneCount - 
			                  UserSession.StoneCount;
			yield return ShowLackCubePopup(MissingCubes);
		}
		else if (Kind == UnlockKind.Key)
		{
			yield return ShowKeyLackMessage();
		}
	}

	/// <summary>
	/// The integer value is sent as openType in the open request.
	/// </summary>
	private enum UnlockKind : int
	{
		None = 0,
		Key = 1,
		Stone = 2,
	}
}
