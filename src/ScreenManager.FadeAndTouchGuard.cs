/*
 * Static entry points drive a shared screen overlay: fixed-duration black fades, a fade board
 * shown or hidden in a colour, two touch-blocking guards and a loading counter. Most calls wrap
 * their work in a delegate passed to CommonBehaviour<ScreenManager>.Access, so the instance is
 * reached only through that call. Flags and colours travel into it either through small capture
 * objects or through closures. The static FadeState is written by ApplyFadeWithColor and read by
 * GetCurrentFade, while the instance methods only forward guard taps to the tutorial manager.
 */
using UnityEngine;

public partial class ScreenManager : CommonBehaviour<ScreenManager>
{
	public static UnityEngine.YieldInstruction FadeOutLong(System.Action onComplete = null)
	{
		// Each preset passes its own fixed duration with black; these wrappers differ only in that
		// number and in which fade routine they call.
		return FadeOut(1726f, Color.black, onComplete);
	}

	public static UnityEngine.YieldInstruction FadeOutShort(System.Action onComplete = null)
	{
		return FadeOut(626f, Color.black, onComplete);
	}

	public static void LoadingSubCount()
	{
		LoadingInstance.SubCount();
	}

	public static UnityEngine.YieldInstruction FadeOutMedium(System.Action onComplete = null)
	{
		return FadeIn(1048f, Color.black, onComplete);
	}

	public static UnityEngine.YieldInstruction FadeOutNormal(System.Action onComplete = null)
	{
		return FadeOut(848f, Color.black, onComplete);
	}

	public static void SetTouchGuardEnabled(bool enabled)
	{
		// The flag rides on a capture object whose bound method is handed to Access; which of its
		// apply methods is bound is what separates this from the Deferred, Queued and Immediate
		// variants.
		TouchGuardEnableCapture capture = new TouchGuardEnableCapture();
		capture.GuardEnabled = enabled;
		CommonBehaviour<ScreenManager>.Access(capture.ApplyGuardOnUnload);
	}

	public void ForwardTutorialTouchOne()
	{
		// Checked first so Instance is read and the tutorial notified only when a shared instance
		// is set; otherwise the tap is dropped.
		if (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.OnTouchTouchGuard();
		}
	}

	public static void SetTouchGuardEnabledDeferred(bool enabled)
	{
		TouchGuardEnableCapture capture = new TouchGuardEnableCapture();
		capture.GuardEnabled = enabled;
		CommonBehaviour<ScreenManager>.Access(capture.ApplyGuardOnFinish);
	}

	public static bool HasInstance2()
	{
		return CommonBehaviour<ScreenManager>.IsHaveInstance();
	}

	public static void SetTouchGuardEnabledQueued(bool enabled)
	{
		TouchGuardEnableCapture capture = new TouchGuardEnableCapture();
		capture.GuardEnabled = enabled;
		CommonBehaviour<ScreenManager>.Access(capture.ApplyGuardOnUnload);
	}

	public static bool ProbeTouchGuardOn()
	{
		// Starts at true, so if Access does not invoke the delegate the probe reports the guard as
		// on; ProbeTouchGuardOff starts at false and reports off in that same case.
		bool guardWasEnabled = true;
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			guardWasEnabled = manager.m_TouchGuard.enabled;
		});
		return guardWasEnabled;
	}

	public static UnityEngine.YieldInstruction FadeOutExtended(System.Action onComplete = null)
	{
		return FadeOut(1593f, Color.black, onComplete);
	}

	public static UnityEngine.YieldInstruction FadeOutTimed(System.Action onComplete = null)
	{
		return FadeOut(1079f, Color.black, onComplete);
	}

	public static void ClearLoadingScreen()
	{
		LoadingInstance.Reset();
	}

	public static void SetFadeBoardVisible(bool enabled)
	{
		DispFadeBoad(enabled, Color.black);
	}

	public void ForwardTutorialTouchTwo()
	{
		if (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.OnTouchTouchGuard();
		}
	}

	public void ForwardTutorialTouchThree()
	{
		if (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.OnTouchTouchGuard();
		}
	}

	public void ForwardTutorialTouchFour()
	{
		if (SingletonMonoBehaviour<TutorialManager>.SharedInstanceSet)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.OnTouchTouchGuard();
		}
	}

	public static void SetTouchGuardEnabledImmediate(bool enabled)
	{
		TouchGuardEnableCapture capture = new TouchGuardEnableCapture();
		capture.GuardEnabled = enabled;
		CommonBehaviour<ScreenManager>.Access(capture.ApplyGuardOnReset);
	}

	public static void SetTutorialTapGuardEnabledDeferred(bool enabled)
	{
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			// The guard component's enabled flag is written directly inside the closure; all three
			// tutorial tap setters share this body.
			manager.m_TutorialTapGuard.enabled = enabled;
		});
	}

	public static void SetTutorialTapGuardEnabled(bool enabled)
	{
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			manager.m_TutorialTapGuard.enabled = enabled;
		});
	}

	public static void SetTutorialTapGuardEnabledQueued(bool enabled)
	{
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			manager.m_TutorialTapGuard.enabled = enabled;
		});
	}

	private static void SetCurrentFade(FadeState2 value)
	{
		// Written only from ApplyFadeWithColor, before its Access call.
		FadeState = value;
	}

	public static bool ProbeTouchGuardOff()
	{
		bool guardWasEnabled = false;
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			guardWasEnabled = manager.m_TouchGuard.enabled;
		});
		return guardWasEnabled;
	}

	public static bool ProbeTouchGuardOnLate()
	{
		bool guardWasEnabled = true;
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			guardWasEnabled = manager.m_TouchGuard.enabled;
		});
		return guardWasEnabled;
	}

	public static UnityEngine.YieldInstruction FadeWithDuration(float duration, Color color, System.Action onComplete = null)
	{
		// The capture carries colour, duration and callback into ApplyFadeColorPrimaryOut4;
		// FadeCoroutine starts null and is returned as-is after Access, so the caller gets null
		// unless that callback assigned it.
		FadeColorCaptureSecond capture = new FadeColorCaptureSecond();
		capture.FadeColor = color;
		capture.FadeDuration = duration;
		capture.OnFadeComplete = onComplete;
		capture.FadeCoroutine = null;
		CommonBehaviour<ScreenManager>.Access(capture.ApplyFadeColorPrimaryOut4);
		return capture.FadeCoroutine;
	}

	public static FadeState2 GetCurrentFade()
	{
		return FadeState;
	}

	public static void SetFadeVisibleImmediate(bool enabled)
	{
		// Both black-fade toggles go through ApplyFadeWithColor, so unlike SetFadeBoardVisible
		// they also update FadeState.
		ApplyFadeWithColor(enabled, Color.black);
	}

	public static void SetFadeVisible(bool enabled)
	{
		ApplyFadeWithColor(enabled, Color.black);
	}

	public static void ApplyFadeWithColor(bool enabled, Color color)
	{
		// Set before and outside the Access call, so GetCurrentFade reports Black or None even if
		// the delegate never runs; for example, enabled false gives None.
		SetCurrentFade(enabled ? FadeState2.Black : FadeState2.None);
		CommonBehaviour<ScreenManager>.Access(delegate(ScreenManager manager)
		{
			// The static DispFadeBoad is called inside the delegate, which ignores its manager
			// argument, so the board changes only if Access runs it.
			DispFadeBoad(enabled, color);
		});
	}

	public static void ResetLoadingProgress()
	{
		// Same call as ClearLoadingScreen; LoadingSubCount works on the same LoadingInstance.
		LoadingInstance.Reset();
	}
}
