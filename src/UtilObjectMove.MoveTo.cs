/*
 * Tweens a transform's local scale, rotation and position together by running
 * TweenCoroutines.Tween, which feeds a factor into the lambda, and then calls onComplete once that
 * tween coroutine finishes.
 */
using UnityEngine;
using System.Collections;

public partial class UtilObjectMove : MonoBehaviour
{
    public IEnumerator MoveTo(float time, Vector3 targetScale, Vector3 targetRotation, Vector3 destination, Vector3 curLocalPosition, System.Action onComplete)
    {
        Vector3 scale = targetScale - transform.localScale;
        Vector3 startScale = transform.localScale;
        Vector3 rotate = targetRotation - transform.localEulerAngles;
        Vector3 startRotate = transform.localEulerAngles;
        // Position starts from the caller's curLocalPosition rather than the transform's current
        // one, so the object jumps there at factor zero.
        Vector3 moveVelocity = destination - curLocalPosition;
        Coroutine moveCoroutine = StartCoroutine(TweenCoroutines.Tween(time, (v) => {
            transform.localScale = startScale + scale * v;
            transform.localEulerAngles = startRotate + rotate * v;
            transform.localPosition = curLocalPosition + moveVelocity * v;
        }, null));
        // Waiting on the nested coroutine keeps onComplete from firing before the tween ends.
        yield return moveCoroutine;
        if (onComplete != null)
        {
            onComplete();
        }
        yield return null;
    }
}
