/*
 * Drives the canvas group's alpha through coroutine chains. Blinking flips direction and restarts
 * after each pass. Flashing fades out and, when looped, restores alpha and repeats. Each fade
 * coroutine is added to m_nowCol.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class UtilObjectMove : MonoBehaviour
{
		public IEnumerator BlinkCoroutine(float touchtime, System.Action onComplete, bool blinkOn = false)
	{
		if (!m_isPlay)
		{
			yield break;
		}
		// Waits frame by frame until m_CanvasGroup is set; while it stays null, this loop never
		// ends.
		while (this.m_CanvasGroup == null)
		{
			yield return null;
		}
		Coroutine fade = StartCoroutine(TweenCoroutines.IAENOHHLJEI(touchtime, delegate(float t)
		{
			// When blinkOn is true, t is inverted, so t = 0.25 gives alpha 0.75.
			SetAlpha(blinkOn ? 1f - t : t);
		}, null));
		m_nowCol.Add(fade);
		yield return fade;
		
		if (onComplete != null)
		{
			onComplete();
		}
		// onComplete fires after every pass, and m_isPlay is checked again when the new coroutine
		// starts.
		blinkOn = !blinkOn;
		StartCoroutine(BlinkCoroutine(touchtime, onComplete, blinkOn));
	}
	
		public IEnumerator FlashCor(float touchtime, System.Action onComplete, bool loop = false)
	{
		if (m_isPlay)
		{
			Coroutine fade = StartCoroutine(TweenCoroutines.IAENOHHLJEI(touchtime, delegate(float t)
			{
				SetAlpha(1f - t);
			}, null));
			m_nowCol.Add(fade);
			yield return fade;
			if (onComplete != null)
			{
				onComplete();
			}
			if (loop && m_isPlay)
			{
				// m_isPlay is not checked again after this pause, so the reset and restart still
				// happen if it changes here.
				yield return new WaitForSeconds(0.2f);
				SetAlpha(1f);
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(FlashCor(touchtime, onComplete, loop));
			}
		}
	}
}
