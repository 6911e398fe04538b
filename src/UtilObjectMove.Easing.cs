/*
 * Drives fade and slide effects for a UI object. Public coroutine wrappers start a private tween
 * on the CanvasGroup alpha, or a TweenCoroutines slide on the RectTransform. Each one records the
 * started Coroutine handle in the shared m_nowCol list, waits for it, and then calls the optional
 * completion action. The private tweens count a timer down from the given duration and pass each
 * frame's eased value to a callback, so the wrapper decides what that value drives. AllCoClear and
 * BackCoClear stop every handle recorded in m_nowCol, including second phases that the wrappers
 * start without waiting on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour
{
    /// <summary>
    /// Runs EaseOut, calls _com between the two phases, then starts EaseIn. The second phase is
    /// recorded in m_nowCol but not awaited, so a caller yielding on this coroutine resumes while
    /// the alpha is still changing.
    /// </summary>
    public IEnumerator EaseOutInCoroutine(float _time, Action _com)
    {
        if(m_CanvasGroup != null)
        {
            var _col = StartCoroutine(EaseOut(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();

            _col = StartCoroutine(EaseIn(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
        }
    }

    /// <summary>
    /// Same two-phase shape as EaseOutInCoroutine with the phases swapped. When m_CanvasGroup is
    /// null, nothing runs and _com is never called.
    /// </summary>
    public IEnumerator EaseInOutCoroutine(float _time, Action _com)
    {
        if (m_CanvasGroup != null)
        {
            var _col = StartCoroutine(EaseIn(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();


            _col = StartCoroutine(EaseOut(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
        }
    }

    public IEnumerator OneEaseOutCoroutine(float _time, Action _com)
    {
        if (m_CanvasGroup != null)
        {
            var _col = StartCoroutine(EaseOut(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();
        }
    }

    /// <summary>
    /// Differs from OneEaseOutCoroutine only in the tween, so alpha follows EaseOutInverse.
    /// </summary>
    public IEnumerator OneEaseOutInverseCoroutine(float _time, Action _com)
    {
        if (m_CanvasGroup != null)
        {
            var _col = StartCoroutine(EaseOutInverse(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();
        }
    }

    public IEnumerator EaseInCoroutine(float _time, Action _com)
    {
        if (m_CanvasGroup != null)
        {
            var _col = StartCoroutine(EaseIn(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();
        }
    }

    public IEnumerator OneEaseInCoroutine(float _time, Action _com)
    {
        if (m_CanvasGroup != null)
        {
            var _col = StartCoroutine(EaseIn(_time, ((pos) => { m_CanvasGroup.alpha = pos; })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();
        }
    }


    /// <summary>
    /// The null check is on m_RectTra, but the tween receives the RectTransform fetched by
    /// GetComponent. _com is handed to TweenCoroutines, so when it runs is decided there and not
    /// after the wait here.
    /// </summary>
    public IEnumerator EaseLeftOutCoroutine(float _time, Action _com)
    {
        if (m_RectTra != null)
        {
            var _col = StartCoroutine(TweenCoroutines.LeftEaseOut(this.GetComponent<RectTransform>(), _time, _com));
            m_nowCol.Add(_col);
            yield return _col;
        }
    }

    public IEnumerator EaseLeftInCoroutine(float _time, Action _com)
    {
        if (m_RectTra != null)
        {
            // Entering from the left goes through RightEaseIn with 0 as the third argument, and
            // EaseRightInCoroutine mirrors this with LeftEaseIn.
            var _col = StartCoroutine(TweenCoroutines.RightEaseIn(this.GetComponent<RectTransform>(), _time, 0,_com));
            m_nowCol.Add(_col);
            yield return _col;
        }
    }

    public IEnumerator EaseRightOutCoroutine(float _time, Action _com)
    {
        if (m_RectTra != null)
        {
            var _col = StartCoroutine(TweenCoroutines.RightEaseOut(this.GetComponent<RectTransform>(), _time, _com));
            m_nowCol.Add(_col);
            yield return _col;
        }
    }

    public IEnumerator EaseRightInCoroutine(float _time, Action _com)
    {
        if (m_RectTra != null)
        {
            var _col = StartCoroutine(TweenCoroutines.LeftEaseIn(this.GetComponent<RectTransform>(), _time, 0, _com));
            m_nowCol.Add(_col);
            yield return _col;
        }
    }


    /// <summary>
    /// 現在のコルーチン停止
    /// </summary>
    public void AllCoClear()
    {
        // Stopped handles stay in m_nowCol, so each call walks every handle recorded since the
        // object started.
        foreach(var _col in m_nowCol)
        {
            this.StopCoroutine(_col);
        }
    }

    #region Ease
    IEnumerator EaseOut(float _tt, Action<float> fbegin)
    {
        // _t counts down from the duration while d keeps the original. The loop runs until _t
        // reaches -1, so the elapsed time d - _t passes d by up to a second. For example, _tt =
        // 0.5 gives about 1.5 s of frames, with elapsed time going from 0 to 1.5. When _tt is -1
        // or less, the loop is skipped.
        float _t = _tt;
        float d = _t;

        while (_t >-1)
        {
            _t -= Time.deltaTime;
            var posY = TweenCoroutines.Easing.EaseOutCirc(d - _t, 1f, 0, d);
            if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(posY);

            yield return null;

        }
        // After the loop the callback receives exactly 1f, whatever the last eased value was.
        if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(1f);

        yield break;
    }

    IEnumerator EaseOutInverse(float _tt, Action<float> fbegin)
    {
        float _t = _tt;
        float d = _t;

        while (_t > -1)
        {
            _t -= Time.deltaTime;
            // The start and change arguments differ from EaseOut, so this direction comes only
            // from the argument order.
            var posY = TweenCoroutines.Easing.EaseOutCirc(d - _t, 1f, 1f, 0);
            if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(posY);

            yield return null;

        }
        if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(1f);

        yield break;
    }


    IEnumerator EaseIn(float _tt, Action<float> fbegin)
    {

        float _t = _tt;
        float d = _t;

        while (_t > -1)
        {
            _t -= Time.deltaTime;
            // Uses 1f as the third argument, as EaseOutInverse does, and d in the last slot, as
            // EaseOut does.
            var posY = TweenCoroutines.Easing.EaseOutCirc(d - _t, 1f, 1f, d);
            if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(posY);
            yield return null;

        }
        if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(1f);

        yield break;
    }
    #endregion

    #region Ease
    public IEnumerator EaseUp(float _tt, Action<float> fbegin)
    {

        var _recTra = this.GetComponent<RectTransform>();
        float _t = _tt;
        float d = _t;
        // startY is read from localPosition.y, while the result is written to anchoredPosition.y.
        // The x of anchoredPosition is carried over each frame.
        float startY = this.transform.localPosition.y;

        while (_t > -1)
        {
            _t -= Time.deltaTime;
            // Like EaseDown, this passes the elapsed time and uses the start value read from
            // localPosition.y once before the loop.
            var posY = TweenCoroutines.Easing.EaseOutCubic(d - _t, startY, 300f, _tt);
            _recTra.anchoredPosition = new Vector2(_recTra.anchoredPosition.x, posY);

            if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(posY);

            yield return null;

        }
        // The final callback gets the constant 300f and not the last posY. anchoredPosition is
        // left at the value from the last frame.
        if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(300f);

        yield break;
    }
    public IEnumerator EaseDown(float _tt, Action<float> fbegin)
    {

        var _recTra = this.GetComponent<RectTransform>();
        float _t = _tt;
        float d = _t;
        float startY = this.transform.localPosition.y;

        while (_t > -1)
        {
            _t -= Time.deltaTime;
            var posY = TweenCoroutines.Easing.EaseOutCubic(d - _t, startY, -300f, _tt);
            _recTra.anchoredPosition = new Vector2(_recTra.anchoredPosition.x, posY);

            if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(posY);

            yield return null;

        }
        // Mirrors EaseUp. The final callback gets the constant -300f, and the position stays at
        // the value from the last frame.
        if (!object.ReferenceEquals(fbegin, null)) fbegin.Invoke(-300f);

        yield break;
    }
    #endregion

    #region Back
    public List<Coroutine> b_nowCol = new List<Coroutine>();
    public IEnumerator BackCoroutine(float _time, Action _com)
    {
        if (m_CanvasGroup != null)
        {
            // Back ends on its first step and never calls the empty action passed to it, so only
            // _com, after the wait, has an effect.
            var _col = StartCoroutine(Back(_time, (() => { })));
            m_nowCol.Add(_col);
            yield return _col;

            if (_com != null)
                _com();
        }
    }


    /// <summary>
    /// 現在のコルーチン停止
    /// </summary>
    public void BackCoClear()
    {
        // Iterates m_nowCol, the same list AllCoClear stops. Either method therefore stops fade,
        // slide and Back coroutines alike.
        foreach (var _col in m_nowCol)
        {
            this.StopCoroutine(_col);
        }
    }

    IEnumerator Back(float _time, Action _com)
    {
        yield break;
    }

    #endregion
}
