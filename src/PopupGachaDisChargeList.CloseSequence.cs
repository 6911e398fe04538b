/*
 * Closes the popup: silences scroll sounds and screen fading, plays a sound, waits one frame,
 * stops the row coroutines, then closes.
 */
using System.Collections;
using UnityEngine;

public partial class PopupGachaDisChargeList : PopupBase
{
	IEnumerator CloseSequence()
	{
		m_ScrollRectSe.SeAllowed = false;
		ScreenManager.FadeEnabled = false;
		SoundManager.PlaySE(6u, false);
		yield return null;

		// Null checks skip coroutines that were never started, and nulling each field records that
		// it has been stopped.
		if(firstCoroutine != null)
		{
			StopCoroutine(firstCoroutine);
			firstCoroutine = null;
		}
		if(rightRowCoroutine != null)
		{
			StopCoroutine(rightRowCoroutine);
			rightRowCoroutine = null;
		}
		NotDestroyClose();
	}
}
