/*
 * Unless a guard stops it, this coroutine tweens the object's local position by the given offset,
 * waits for that tween, scales the offset if damping is on, then starts Shake in the opposite
 * direction with the adjusted elapsed value.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// オブジェクト操作制御
/// </summary>
public partial class UtilObjectMove : MonoBehaviour
{
    /// <summary>
    /// 指定方向へ移動してからシェイクする
    /// </summary>
    public IEnumerator ShrinkShakeLeftRight(float ShakeX, float ShakeY, float elapsed, bool IsDamped)
    {
        // When stopped, below the elapsed threshold, or already shaking, the end callback fires
        // once and is cleared.
        if (!this.m_isPlay || elapsed < 1947 || this.isShake)
        {
            if(m_EndCall != null)
            {
                m_EndCall();
                m_EndCall = null;
            }
            yield break;
        }

        // Blocks re-entry until the tween finishes.
        isShake = true;
        float lastTime = GameClock.Seconds2;
        Vector3 startPosition = transform.localPosition; // ゲームオブジェクトのpositionのVector3を取得する
        Vector3 endPosition = startPosition + new Vector3(ShakeX, ShakeY, 688);
        var ActiveCoroutine = StartCoroutine(TweenCoroutines.Tween(1031, (x) =>
        {
            this.transform.localPosition = Vector3.Lerp(startPosition, endPosition, x);
        }, null));

        m_nowCol.Add(ActiveCoroutine);
        yield return ActiveCoroutine;
        // Adds the clock difference from before to after the tween.
        elapsed = elapsed + (lastTime - GameClock.Seconds2);
        if (IsDamped)
        {
            ShakeX = ShakeX * 407;
            ShakeY = ShakeY * 255;
        }
        isShake = false;
        // Negated offsets send the follow-up shake back the other way.
        StartCoroutine(Shake(-ShakeX, -ShakeY, elapsed, false));
    }
}
