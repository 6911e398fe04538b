/*
 * Small holder classes nested in ScreenManager keep one value in a field and either apply it to
 * the manager or read it from the manager. Each method here takes the manager as its argument
 * rather than storing a reference to it. The two fade-color holders paint m_FadeImage with a
 * stored color, start the manager's FadeRoutine coroutine and keep the coroutine they started. The
 * loading, scroll and fade-enabled holders each move a single value in one step, so a caller sets
 * the field before writing it to the manager, or reads the field after capturing it. FadeState2
 * names fade states, and three extra names share the value of FinishFadeOut.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class ScreenManager : CommonBehaviour<ScreenManager>
{
    private sealed partial class FadeColorCapture
    {
        /// <summary>
        /// These fields are plain data that the caller fills in before any Apply method runs. If
        /// none are set, the image is painted with Color's default of (0,0,0,0), the duration
        /// passed is 0 and the callback passed is null.
        /// </summary>
        internal Color FadeColor;
        internal float FadeDuration;
        /// <summary>
        /// Handed unchanged to FadeRoutine as its third argument. When it runs, and whether a null
        /// value is accepted, is up to FadeRoutine.
        /// </summary>
        internal Action OnComplete;
        /// <summary>
        /// Holds what StartCoroutine returned for the most recent Apply call. Each call overwrites
        /// it without stopping the earlier coroutine, so two calls in a row leave two FadeRoutine
        /// coroutines working on the same image, and this field points only to the second. Because
        /// the type is YieldInstruction, another coroutine can yield on it to wait until that fade
        /// finishes.
        /// </summary>
        internal YieldInstruction FadeCoroutine;

        /// <summary>
        /// The color is written before StartCoroutine because Unity runs a coroutine's body up to
        /// its first yield inside that call. Any work FadeRoutine does before its first yield
        /// therefore already sees FadeColor; if the two lines were swapped, that work would see the
        /// previous color.
        /// </summary>
        internal void ApplyFadeColorPrimaryIn1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnComplete));
        }

        /// <summary>
        /// Same two steps, but the first argument is false. Across both holders, methods named In
        /// pass true and methods named Out pass false. For example, with FadeDuration 0.5 this
        /// method calls FadeRoutine(false, 0.5f, OnComplete).
        /// </summary>
        internal void ApplyFadeColorSecondaryOut1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnComplete));
        }

        /// <summary>
        /// Does exactly what ApplyFadeColorPrimaryIn1 does. Only the name differs.
        /// </summary>
        internal void ApplyFadeColorTertiaryIn1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnComplete));
        }

        internal void ApplyFadeColorPrimaryIn2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnComplete));
        }

        internal void ApplyFadeColorTertiaryOut1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnComplete));
        }

        internal void ApplyFadeColorPrimaryIn3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnComplete));
        }

        internal void ApplyFadeColorTertiaryIn2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnComplete));
        }

        /// <summary>
        /// Like the other Out methods, this passes false, so the direction depends only on which
        /// method is called, never on any field.
        /// </summary>
        internal void ApplyFadeColorSecondaryOut2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnComplete));
        }
    }

    /// <summary>
    /// Has the same shape as FadeColorCapture, but the callback field is named OnFadeComplete. The
    /// two are separate types, so the fields must be set on the same instance whose Apply method
    /// will run.
    /// </summary>
    private sealed class FadeColorCaptureSecond
    {
        internal Color FadeColor;
        internal float FadeDuration;
        /// <summary>
        /// Passed to FadeRoutine as its third argument by every method of this class.
        /// </summary>
        internal Action OnFadeComplete;
        /// <summary>
        /// Replaced on each Apply call. Only the coroutine started most recently through this
        /// instance can be waited on or stopped through this field.
        /// </summary>
        internal YieldInstruction FadeCoroutine;

        /// <summary>
        /// Paints the image first and then starts FadeRoutine with false. Setting the color before
        /// the start matters for the same reason as in FadeColorCapture.
        /// </summary>
        internal void ApplyFadeColorTertiaryOut1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorTertiaryIn1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryOut1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        /// <summary>
        /// Passes true, so with FadeDuration 1 and a white FadeColor it calls FadeRoutine(true, 1f,
        /// OnFadeComplete) right after the image turns white.
        /// </summary>
        internal void ApplyFadeColorSecondaryIn1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryOut2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorTertiaryOut2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryOut3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        /// <summary>
        /// Same result as the other Out methods here. Calling it while an earlier fade from this
        /// instance is still running starts a second, independent coroutine.
        /// </summary>
        internal void ApplyFadeColorPrimaryOut4(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorTertiaryIn2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryIn2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryIn3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryOut1(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryIn4(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryOut2(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn4(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryOut3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorTertiaryIn3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        /// <summary>
        /// ApplyFadeColorPrimaryIn5 through ApplyFadeColorPrimaryIn9 all pass true with the same
        /// fields. Calling any one of them gives the same fade.
        /// </summary>
        internal void ApplyFadeColorPrimaryIn5(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn6(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn7(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn8(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorPrimaryIn9(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorSecondaryOut4(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }

        internal void ApplyFadeColorTertiaryIn4(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(true, FadeDuration, OnFadeComplete));
        }

        /// <summary>
        /// The last method of the class, again passing false and replacing FadeCoroutine.
        /// </summary>
        internal void ApplyFadeColorTertiaryOut3(ScreenManager manager)
        {
            manager.m_FadeImage.color = FadeColor;
            FadeCoroutine = manager.StartCoroutine(manager.FadeRoutine(false, FadeDuration, OnFadeComplete));
        }
    }

    /// <summary>
    /// Takes a snapshot of the manager's m_Loading at the moment a Capture method is called, so
    /// code can use that snapshot after the call.
    /// </summary>
    private sealed class LoadingCapture
    {
        /// <summary>
        /// Default until a Capture method runs. Afterwards it holds whatever m_Loading held at that
        /// moment, which may itself be null. Later assignments to m_Loading are not seen here until
        /// another Capture call.
        /// </summary>
        internal Loading TargetLoading;

        /// <summary>
        /// Every CaptureLoading method performs this same copy. Calling a second one just takes the
        /// snapshot again.
        /// </summary>
        internal void CaptureLoading1(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading2(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading3(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading4(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading5(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading6(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading7(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading8(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading9(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        /// <summary>
        /// Identical to CaptureLoading1. A fresh call is the only way to refresh TargetLoading.
        /// </summary>
        internal void CaptureLoading10(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading11(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading12(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading13(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading14(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading15(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading16(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading17(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading18(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading19(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading20(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading21(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }

        internal void CaptureLoading22(ScreenManager manager)
        {
            TargetLoading = manager.m_Loading;
        }
    }

    /// <summary>
    /// Writes a stored visibility flag onto the background scroll's GameObject. Set IsVisible
    /// first, then call any SetScrollActive method.
    /// </summary>
    private sealed class ScrollHolder
    {
        /// <summary>
        /// Defaults to false, so calling a SetScrollActive method before setting this field hides
        /// the scroll.
        /// </summary>
        internal bool IsVisible;

        /// <summary>
        /// Toggles the whole GameObject, not just one component. Deactivating it also deactivates
        /// its children and stops their Update calls until it is shown again, and setting the same
        /// value twice leaves it unchanged.
        /// </summary>
        internal void SetScrollActive1(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive2(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive3(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive4(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive5(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive6(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive7(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive8(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive9(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive10(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        /// <summary>
        /// Same single SetActive call as the other SetScrollActive methods. The field, not the
        /// method chosen, decides whether the scroll is shown.
        /// </summary>
        internal void SetScrollActive11(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive12(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive13(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive14(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive15(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive16(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive17(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive18(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive19(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive20(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive21(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive22(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive23(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive24(ScreenManager manager)
        {
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }

        internal void SetScrollActive25(ScreenManager manager)
        {
            // Last of the scroll setters. It reads IsVisible at call time, so a change made to the
            // field afterwards has no effect until the next call.
            manager.m_BGScroll.gameObject.SetActive(IsVisible);
        }
    }

    /// <summary>
    /// Records whether the fade image component is enabled so the caller can read the flag after
    /// the call.
    /// </summary>
    private sealed class FadeEnabledCapture
    {
        /// <summary>
        /// False until a Read method runs. After that it reflects the image only as of that call,
        /// not as the image changes later.
        /// </summary>
        internal bool IsFadeEnabled;

        /// <summary>
        /// Reads the Image component's enabled flag, not whether its GameObject is active. An
        /// enabled image on an inactive object still reads true here.
        /// </summary>
        internal void ReadFadeEnabledState1(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState2(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState3(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState4(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState5(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState6(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState7(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState8(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState9(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState10(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState11(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState12(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState13(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        /// <summary>
        /// Same read as the other ReadFadeEnabledState methods. Any of them refreshes IsFadeEnabled
        /// the same way.
        /// </summary>
        internal void ReadFadeEnabledState14(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState15(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState16(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState17(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState18(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState19(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState20(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState21(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState22(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState23(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState24(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState25(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState26(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState27(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState28(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState29(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState30(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState31(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState32(ScreenManager manager)
        {
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }

        internal void ReadFadeEnabledState33(ScreenManager manager)
        {
            // Last of the readers. It overwrites IsFadeEnabled with the current flag on every
            // call.
            IsFadeEnabled = manager.m_FadeImage.enabled;
        }
    }

    /// <summary>
    /// Values in declaration order are None 0, FadeIn 1, FinishFadeOut 2 and FadeOut 3, and the
    /// remaining names reuse 2.
    /// </summary>
    public enum FadeState2
    {
        /// <summary>
        /// Being 0, this is what an unassigned FadeState2 field holds.
        /// </summary>
        None,
        FadeIn,
        FinishFadeOut,
        /// <summary>
        /// FadeOut is 3 and comes after FinishFadeOut's 2, so the numbers do not follow the order
        /// of a fade. A test such as state &gt; FinishFadeOut matches only FadeOut.
        /// </summary>
        FadeOut,

        // Other names of the covered screen (the fade board shown).
        Black = FinishFadeOut,
        /// <summary>
        /// Black, FinishFadeColorOut and FinishFadeOutTimed are all 2, so state == Black is true
        /// exactly when state == FinishFadeOut. A switch may carry a case label for only one of
        /// these four names.
        /// </summary>
        FinishFadeColorOut = FinishFadeOut,
        /// <summary>
        /// Because four names share 2, ToString on that value may return any of them. Enum.Parse of
        /// any of the four gives the same value, so stored or logged names should not be compared
        /// as text.
        /// </summary>
        FinishFadeOutTimed = FinishFadeOut,
    }
}
