/*
 * Coroutine that tweens the fade image's alpha over a duration, updating FadeState and adjusting a
 * loading counter when a fade begins from an unexpected state, then invoking an optional callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ScreenManager: CommonBehaviour<ScreenManager>
{
    /// <summary>
    /// Fades the screen in or out.
    /// </summary>
    public IEnumerator FadeRoutine(float duration, System.Action onComplete, bool fadeIn = true) {
        FadeEnabled = true;
        bool finishPending = false;
        // A fade in counts as pending-finish only when the current state is neither FadeIn nor
        // None, for example right after a fade out.
        if (fadeIn && FadeState2.FadeIn != FadeState && FadeState2.None != FadeState) {
            finishPending = true;
        }
        if (!fadeIn && FadeState2.FadeOut != FadeState && FadeState2.FinishFadeOut != FadeState) {
            finishPending = true;
        }
        FadeState = fadeIn ? FadeState2.FadeIn : FadeState2.FadeOut;
        if (fadeIn && finishPending) {
            LoadingSubCount();
        }
        yield return null;
        m_FadeImage.enabled = true;
        yield return StartCoroutine (TweenCoroutines.Tween (duration, (value) => {
            m_FadeImage.enabled = true;
            // For tween value v, alpha is 1 - v when fading in and v when fading out, with the
            // colour channels kept.
            m_FadeImage.color = new Color (m_FadeImage.color.r, m_FadeImage.color.g, m_FadeImage.color.b, fadeIn ? 1f - value : value);
        }, null));
        m_FadeImage.enabled = !fadeIn;
        
        FadeEnabled = !fadeIn;
        // The counter is added back only for a fade out that interrupted another state while
        // IsIsEnableLoading returns true.
        if (!fadeIn && finishPending && IsIsEnableLoading()) {
            LoadingAddCount();
        }
        // The final state is None after a fade in and FinishFadeOut after a fade out, and the
        // checks at the top read it on the next call.
        FadeState = fadeIn ? FadeState2.None : FadeState2.FinishFadeOut;

        if (onComplete != null) {
            onComplete ();
        }
    }
}
