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

	private IEnumerator LoadMainMenuRoutine()
	{
		UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
		yield break;
	}
}
