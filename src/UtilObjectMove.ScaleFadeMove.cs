/*
 * Provides coroutine animations for this object's transform and its m_CanvasGroup, each built on
 * TweenCoroutines.Tween. Each transform method captures its starting value once. On every tween
 * callback it writes start plus delta times the progress value, so the motion is linear and lands
 * on start plus delta when progress reaches 1. The transform methods wait on the tween's Coroutine
 * and then invoke an optional callback, while the fade methods write the progress, or one minus
 * it, straight into the group alpha. Callers run these through StartCoroutine on an active object.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class UtilObjectMove : MonoBehaviour
{
    /// <summary>
    /// delScale is an absolute target. Example: from (1,1,1) to (1.5,1.5,1.5) the delta is 0.5 per
    /// axis, so at progress 0.5 the scale is 1.25. Start and delta are fixed before the tween, so
    /// any other writes to the scale during it are overwritten on the next step.
    /// </summary>
    public IEnumerator ScaleTo(Vector3 delScale, float time, Action action = null)
    {
        Vector3 startScale   = this.transform.localScale;
        Vector3 scaleDisplay = delScale - this.transform.localScale;

        Coroutine cor = StartCoroutine(TweenCoroutines.Tween(time, (alpha) =>
                                                               { this.transform.localScale = startScale + (scaleDisplay * alpha); }, null));

        // Yielding the Coroutine suspends until the tween finishes, so action runs only after the
        // last scale write.
        yield return cor;

        if(action != null) action();
    }

    public IEnumerator StartChangeShow()
    {
        yield return ScaleTo(Vector3.one, 0.15f);
    }

    public IEnumerator StartChangeHide()
    {
        yield return ScaleTo(Vector3.zero, 0.15f);
    }

    public IEnumerator PopUpChange()
    {
        // Each ScaleTo is yielded as a nested coroutine, so the second starts only when the first
        // ends. The object overshoots to 1.5 in 0.15s, then settles to 1.0 in another 0.15s, and
        // the second delta is taken from whatever scale the first left.
        yield return ScaleTo(Vector3.one * 1.5f, 0.15f);
        yield return ScaleTo(Vector3.one * 1.0f, 0.15f)               ;
    }

    public IEnumerator StartFadeIn()
    {
        yield return StartCoroutine(TweenCoroutines.Tween(0.5f, (alpha) =>
                                              {
                                                  // The value read here is replaced at once, so the
                                                  // group's alpha before the fade has no effect and
                                                  // the fade always runs from progress 0.
                                                  float k_alpha = m_CanvasGroup.alpha;
                                                  k_alpha = alpha;
                                                  m_CanvasGroup.alpha = k_alpha;
                                              }));
    }

    public IEnumerator StartAlpha()
    {
        // Same ramp as StartAlphaIn, over 0.15s.
        yield return StartCoroutine(TweenCoroutines.Tween(0.15f, (alpha) =>
        {
            float k_alpha = m_CanvasGroup.alpha;
            k_alpha = alpha;
            m_CanvasGroup.alpha = k_alpha;
        }));
    }

    public IEnumerator StartFadeOut()
    {
        yield return StartCoroutine(TweenCoroutines.Tween(0.5f, (alpha) =>
                                              {
                                                  float k_alpha = m_CanvasGroup.alpha;
                                                  // One minus progress drives the alpha from 1 down to
                                                  // 0 over 0.5s.
                                                  k_alpha = 1 - alpha;
                                                  m_CanvasGroup.alpha = k_alpha;
                                              }));
    }

    public IEnumerator StartAlphaIn()
    {
        yield return StartCoroutine(TweenCoroutines.Tween(0.15f, (alpha) =>
        {
            float k_alpha = m_CanvasGroup.alpha;
            k_alpha = alpha;
            m_CanvasGroup.alpha = k_alpha;
        }));
    }

    public IEnumerator StartAlphaOut()
    {
        yield return StartCoroutine(TweenCoroutines.Tween(0.15f, (alpha) =>
        {
            float k_alpha = m_CanvasGroup.alpha;
            k_alpha = 1f - alpha;
            m_CanvasGroup.alpha = k_alpha;
        }));
    }

    public IEnumerator StartFadeInOut()
    {
        yield return StartCoroutine(TweenCoroutines.Tween(0.5f, (alpha) =>
        {
            float k_alpha = m_CanvasGroup.alpha;
            k_alpha = alpha;
            m_CanvasGroup.alpha = k_alpha;
        }, () =>
        {
            // The fade-out is started from the completion callback and is not yielded. This
            // coroutine therefore resumes after the 0.5s fade-in, while the fade-out keeps running
            // for another 0.5s on its own.
            StartCoroutine(TweenCoroutines.Tween(0.5f, (alpha) =>
            {
                float k_alpha = m_CanvasGroup.alpha;
                k_alpha = 1 - alpha;
                m_CanvasGroup.alpha = k_alpha;
            }));
        }));
    }

    /// <summary>
    /// valueDisplay is an offset in world space, not a target. Example: start (2,0,0) with offset
    /// (0,3,0) ends at (2,3,0).
    /// </summary>
    public IEnumerator MovePosValue(float time, Vector3 valueDisplay, Action action = null)
    {
        Vector3 aniStart = this.transform.position;
        Coroutine cor = StartCoroutine(TweenCoroutines.Tween(time, (alpha) =>
                                               {
                                                   this.transform.position = aniStart + (valueDisplay * alpha);
                                               }));
        yield return cor;

        if(action != null) action();
    }

    public IEnumerator MovePosLocalValue(float time, Vector3 valueDisplay, Action action = null)
    {
        // Same as MovePosValue, but in the parent's space through localPosition.
        Vector3 aniStart = this.transform.localPosition;
        Coroutine cor = StartCoroutine(TweenCoroutines.Tween(time, (alpha) =>
                                                               {
                                                                   this.transform.localPosition = aniStart + (valueDisplay * alpha);
                                                               }));
        yield return cor;

        if(action != null) action();
    }

    public IEnumerator MoveRotateValue(float time, Vector3 valueDisplay, Action action = null)
    {
        // The offset is added to the angles Unity reports, which lie in 0 to 360, and each
        // component is interpolated linearly.
        Vector3 aniStart = this.transform.localEulerAngles;
        Coroutine cor = StartCoroutine(TweenCoroutines.Tween(time, (alpha) =>
                                                               {
                                                                   this.transform.localEulerAngles = aniStart + (valueDisplay * alpha);
                                                               }));
        yield return cor;

        if(action != null) action();

    }

    public IEnumerator MoveSizeValue(float time, Vector3 valueDisplay, Action action = null)
    {
        // Additive, unlike ScaleTo: scale 1 with offset 0.5 ends at 1.5.
        Vector3 sizeStart   = this.transform.localScale;
        Coroutine cor = StartCoroutine(TweenCoroutines.Tween(time, (alpha) =>
                                               {
                                                   this.transform.localScale = sizeStart + (valueDisplay * alpha);
                                               }));
        yield return cor;

        if(action != null) action();
    }

    public IEnumerator MoveTransformValue(float time, Vector3 startPos, Vector3 endPos, Vector3 endRotate, Vector3 endScale, Action action = null)
    {
        // Position starts from startPos rather than the current local position, so the first step
        // can jump there. Scale and rotation start from their current values.
        Vector3 aniStart      = startPos;
        Vector3 scaleDisplay  = endScale - this.transform.localScale;
        Vector3 sizeStart     = this.transform.localScale;
        // Plain subtraction: a current y of 350 and an endRotate y of 10 give -340, so the object
        // turns almost a full circle backward.
        Vector3 rotateDisplay = endRotate - this.transform.localEulerAngles;
        Vector3 rotateStart   = this.transform.localEulerAngles;
        Vector3 posDisplay    = endPos - aniStart;
        Coroutine cor = StartCoroutine(TweenCoroutines.Tween(time, (alpha) =>
                                               {
                                                   // All three components are written in one callback,
                                                   // so they stay in step at every progress value.
                                                   this.transform.localScale       = sizeStart + (scaleDisplay * alpha);
                                                   this.transform.localEulerAngles = rotateStart + (rotateDisplay * alpha);
                                                   this.transform.localPosition    = aniStart + (posDisplay * alpha);
                                               }, null));
        yield return cor;

        if(action != null) action();
    }
}
