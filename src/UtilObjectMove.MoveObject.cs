using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using UnityEngine.UI;

public partial class UtilObjectMove : MonoBehaviour
{
    /// <summary>
    /// Slides the element from pastPos to targetPos with it shown, since the tween runs as a
    /// coroutine on it; distance is passed to the tween as its length.
    /// </summary>
    public IEnumerator MoveObjectCoroutine(Vector3 targetPos, Vector3 pastPos, float distance, System.Action callback)
    {
        var posBuff = targetPos - pastPos;
        this.gameObject.SetActive(true);
        // Position is recomputed from pastPos each step rather than accumulated, so progress x of
        // 0.5 lands exactly halfway whatever the frame rate.
        var tCo = StartCoroutine(TweenCoroutines.Tween(distance, (x) => { var localPos = this.gameObject.transform.localPosition; localPos = pastPos + posBuff * x; this.gameObject.transform.localPosition = localPos; }, null));
        // Recorded in m_nowCol so the running tween can be stopped from outside.
        m_nowCol.Add(tCo);
        yield return tCo;

        if (callback != null) callback();
        yield break;
    }

    public IEnumerator MoveObjectAppearCoroutine(Vector3 targetPos, Vector3 pastPos, float distance, System.Action callback)
    {
        var posBuff = targetPos - pastPos;
        this.gameObject.SetActive(true);
        var tCo = StartCoroutine(TweenCoroutines.Tween(distance, (x) => { var localPos = this.gameObject.transform.localPosition; localPos = pastPos + posBuff * x; this.gameObject.transform.localPosition = localPos; }, null));
        m_nowCol.Add(tCo);
        yield return tCo;

        if (callback != null) callback();
        yield break;
    }
}
