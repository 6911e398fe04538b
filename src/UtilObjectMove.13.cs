using UnityEngine;
using System.Collections;

/// <summary>
/// オブジェクトの移動に関しての関数がまとめてあるクラス
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class UtilObjectMove : MonoBehaviour {

    /// <summary>
    /// The element snaps to the start point first; if the end is within 1 unit, for example 0.71
    /// units away, it stays at the start and no tween runs.
    /// </summary>
    public IEnumerator MoveCoroutine(Vector3 sPvec, Vector3 ePvec, float time)
    {

        // 開始地点に設定
        transform.localPosition = sPvec;

        // 目標地点までの差分ベクトル
        Vector3 diffVec = ePvec - sPvec;

        // 目的の場所とアイコンの場所が1以下なら
        if (1 >= diffVec.magnitude)
        {
            // 既に目的地点にいるのだから処理しない
            yield break;
        }

        yield return StartCoroutine(TweenCoroutines.Tween(time, x =>
        {

            // アイコンに位置を設定
            transform.localPosition = sPvec + Vector3.Lerp(new Vector3(0f, 0f, 0f), diffVec, x);

        }, null));
    }

    /// <summary>
    /// 上下移動します
    /// </summary>
    public IEnumerator UpDown(Vector3 sP, Vector3 eP, float time)
    {

        // プレイ状態なら場所を初期地点に設定しておく
        if (m_isPlay)
        {
            gameObject.transform.localPosition = sP;
        }

        Vector3 diffP = sP - eP;

        yield return StartCoroutine(TweenCoroutines.Tween(time, x =>
        {

            Vector3 workP = transform.localPosition;

            workP = Vector3.Lerp(eP, diffP, x);

            transform.localPosition = workP;

        }, null));
    }


    /// <summary>
    /// 上下移動します
    /// </summary>
    public IEnumerator UpDownCoroutine(Vector3 sP, Vector3 eP, float time)
    {

        // プレイ状態でなければ処理しない
        if (!m_isPlay)
        {
            // Checked at every leg, so clearing the flag stops the bobbing after the current leg
            // ends.
            yield break;
        }

        // 場所を初期地点に設定しておく
        gameObject.transform.localPosition = sP;

        // Start and end swap each leg, so the offset alternates: (0,0)→(0,10) gives (0,10), then
        // (0,-10).
        Vector3 diffP = eP - sP;

        Coroutine coroutine = StartCoroutine(TweenCoroutines.Tween(time, x =>
        {

            Vector3 workP = transform.localPosition;

            workP = sP + Vector3.Lerp(Vector3.zero, diffP, x);

            transform.localPosition = workP;
        }, null));

        // Every leg adds one entry to the list.
        m_nowCol.Add(coroutine);

        yield return coroutine;

        // 逆方向にもう一度移動を行います
        StartCoroutine(UpDownCoroutine(eP, sP, time));
    }

    /// <summary>
    /// プレイ中かどうか
    /// </summary>
    private bool m_isPlay = false;

    /// <summary>
    /// 現在未完了要素のリスト
    /// </summary>
    private ArrayList m_nowCol = new ArrayList();
}
