/*
 * Moves this object's local position from a start point toward an end point over a given time as a
 * coroutine, doing nothing further when the two points are at most one unit apart.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// オブジェクトの移動に関しての関数がまとめてあるクラス
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public partial class UtilObjectMove : MonoBehaviour {

    /// <summary>
    /// If start is (0,0,0) and end is (0.5,0,0), the distance is 0.5, so the object stays at the
    /// start point rather than jumping to the end.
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

        // When x is 0.5, the position is sPvec plus half of diffVec.
        yield return StartCoroutine(TweenCoroutines.Tween(time, x =>
        {

            // アイコンに位置を設定
            transform.localPosition = sPvec + Vector3.Lerp(new Vector3(0f, 0f, 0f), diffVec, x);

        }, null));
    }
}
