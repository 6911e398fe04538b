/*
 * Shows a reward letter image and fades its canvas group in or out over one second, keeping
 * ScreenManager.FadeEnabled true until each tween's completion callback clears it. FadeIn also
 * stores the callback that OnOK later runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RewardLetter : MonoBehaviour
{
	[SerializeField]
	[Header("--手紙画像")]
	private Image m_LetterImage;

	[Header("--CanvasGroup")]
	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	/// <summary>
	/// Set by FadeIn and not cleared after OnOK runs it, so repeated OK presses call it again.
	/// </summary>
	private Action m_OnClose;

	/// <summary>
	/// The completion delegates are created on first use and then reused by every instance.
	/// </summary>
	private static Action s_FadeInCompleted;

	private static Action s_FadeOutCompleted;

	private static Action s_EmptyCallback;

	
	public void OnOK()
	{
		Action action = this.m_OnClose;
		// With no close callback, a shared no-op delegate is invoked instead, so OnOK never calls
		// a null delegate.
		if (action == null)
		{
			if (RewardLetter.s_EmptyCallback == null)
			{
				RewardLetter.s_EmptyCallback = delegate()
				{
				};
			}
			action = RewardLetter.s_EmptyCallback;
		}
		action();
	}

	
	private static void OnFadeInCompleted()
	{
		ScreenManager.FadeEnabled = false;
	}

	
	/// <summary>
	/// Instant, with no tween, and FadeEnabled is left unchanged.
	/// </summary>
	public void Hide()
	{
		this.m_CanvasGroup.alpha = 0f;
	}

	
	public YieldInstruction FadeIn(Sprite letterSprite, Action onClose)
	{
		ImageExtensions.SetSprite(this.m_LetterImage, letterSprite, false);
		this.m_OnClose = onClose;
		ScreenManager.FadeEnabled = true;
		float seconds = 1f;
		Action<float> action = delegate(float t)
		{
			this.m_CanvasGroup.alpha = t;
		};
		if (RewardLetter.s_FadeInCompleted == null)
		{
			RewardLetter.s_FadeInCompleted = new Action(RewardLetter.OnFadeInCompleted);
		}
		return base.StartCoroutine(TweenCoroutines.Tween(seconds, action, RewardLetter.s_FadeInCompleted));
	}

	
	public YieldInstruction FadeOut()
	{
		ScreenManager.FadeEnabled = true;
		float seconds = 1f;
		Action<float> action = delegate(float t)
		{
			// Inverted so alpha falls as t rises; t = 0.25 gives alpha 0.75.
			this.m_CanvasGroup.alpha = 1f - t;
		};
		if (RewardLetter.s_FadeOutCompleted == null)
		{
			RewardLetter.s_FadeOutCompleted = new Action(RewardLetter.OnFadeOutCompleted);
		}
		return base.StartCoroutine(TweenCoroutines.Tween(seconds, action, RewardLetter.s_FadeOutCompleted));
	}

	private static void OnFadeOutCompleted()
	{
		ScreenManager.FadeEnabled = false;
	}
}
