/*
 * Shows the login reward popup and waits until it closes, and raises the menu's canvas alpha
 * toward a target over the popup animation duration, one step per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public partial class LoginBonusMenu : BaseMenu
{
#region POPUP
	private IEnumerator ShowPopupLoginReward(string messageText, LetterData letterData, string btnOkText)
	{
		yield return PopupManager.ShowPopupLoginReward(messageText, letterData, btnOkText).WaitClose();
	}
#endregion

#region ANIMATION
	private IEnumerator BloomPopupAnim(UIEffect uieffect, float target)
	{		
		for(float timer = UIPopupAnimHelper.POPUP_ANIM_DURATION; timer >= 0f; timer -= Time.deltaTime)
		{		
			// The timer counts down to zero, so alpha climbs toward target; with target 1 and
			// duration 0.3, it goes from 0.7 up to about 1.
			m_CanvasGroup.alpha = target - timer;
			yield return 0;
		}
	}
#endregion
}
