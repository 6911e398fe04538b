/*
 * Fades a CanvasGroup's alpha over the given duration, calls the callback, then restarts itself
 * with the direction flipped; each fade coroutine is stored in m_nowCol.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class UtilObjectMove : MonoBehaviour
{
	/// <summary>
	/// 指定時間かけてフェードを繰り返し点滅を行う
	/// </summary>
	/// 引数…(float 一回のフェード完了までの時間） (void フェード毎に呼ぶ関数) (bool フェードの向き)
	public IEnumerator BlinkCoroutine(float duration, Action onComplete, bool blinkOn)
	{
		if (m_isPlay)
		{
			// Waits a frame at a time until m_CanvasGroup is assigned.
			while (m_CanvasGroup == null)
			{
				yield return null;
			}

			// When blinkOn is false, the alpha is set to one minus the tween value.
			var blinkCoroutine = StartCoroutine(TweenCoroutines.Tween(duration, alpha =>
					m_CanvasGroup.alpha = blinkOn ? alpha : 1 - alpha, null));
				m_nowCol.Add (blinkCoroutine);
				yield return blinkCoroutine;

			if (onComplete != null)
			{
				onComplete();
			}
			blinkOn = !blinkOn;
			// Each restart checks m_isPlay again, so blinking continues only while it stays true.
			StartCoroutine(BlinkCoroutine(duration, onComplete, blinkOn));
		}
	}
}
