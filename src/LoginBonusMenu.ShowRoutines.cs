using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
	private IEnumerator ShowLoginBonusesAndGoToMainMenu()
	{
		// The three lists are shown in sequence: Beginner, Normal, then Special.
		yield return StartCoroutine(ShowBonusListCachedRoutine(pendingResponse.BeginnerList, BonusContext.Beginner));
		yield return StartCoroutine(ShowBonusListCachedRoutine(pendingResponse.NormalList, BonusContext.Normal));
		yield return StartCoroutine(ShowBonusListCachedRoutine(pendingResponse.SpecialList, BonusContext.Special));
		// Fading out only when the fade has not already finished avoids fading a screen that is
		// already dark before the scene load.
		if (ScreenManager.FadeState != ScreenManager.FadeState2.FinishFadeOut)
		{
			yield return ScreenManager.FadeOut((Action)null);
		}
		UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
	}

	/// <summary>
	/// Shows each bonus of one kind in turn (LetterRevealIterator): its group, today's stamp and
	/// reward, then the next one.
	/// </summary>
	private IEnumerator ShowBonusListCachedRoutine(List<BonusData> groups, BonusContext kind)
	{
		LetterRevealIterator routine = new LetterRevealIterator();
		routine.Groups = groups;
		routine.Animation = kind;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// Replaces the shown group with a new one of the kind's prefab for this bonus; the returned
	/// instruction ends when the group's item icons are loaded.
	/// </summary>
	private YieldInstruction ShowGroupWait(BonusData group, BonusContext kind)
	{
		if (currentGroup != null)
		{
			Destroy(currentGroup.gameObject);
		}
		LoginBonusGroup prefab = m_NormalGroupPrefab;
		if (kind == BonusContext.Beginner)
		{
			prefab = m_BeginnerGroupPrefab;
		}
		else if (kind == BonusContext.Special)
		{
			prefab = m_SpecialGroupPrefab;
		}
		currentGroup = Instantiate(prefab, m_GroupRoot, false);
		currentGroup.Init(group, kind);
		return currentGroup.LoadResources(null);
	}

	/// <summary>
	/// A character reward: the screen fades and the letter opens on the character's picture
	/// (FadeSequence).
	/// </summary>
	private IEnumerator ApplyBackgroundAltRoutine(Sprite letterSprite)
	{
		FadeSequence routine = new FadeSequence();
		routine.menu = this;
		routine.letterSprite = letterSprite;
		return routine;
	}

	/// <summary>
	/// Today's reward popup: the bonus message, the reward, and the character's name for a
	/// character reward.
	/// </summary>
	private IEnumerator ShowItemRoutine(string message, LetterData entry, BonusContext kind, string resultText)
	{
		return ShowPopupLoginReward(message, entry, resultText);
	}

	private IEnumerator LoadMainMenuRoutine()
	{
		UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
		yield break;
	}
}
