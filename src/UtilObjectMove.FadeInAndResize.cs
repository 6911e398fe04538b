/*
 * Animates a UI object with a tween coroutine that drives either CanvasGroup alpha or
 * RectTransform size, then calls an optional callback when it finishes. Each tween is recorded in
 * the shared m_nowCol list before being awaited.
 */
using System.Collections;
using UnityEngine;

public partial class UtilObjectMove : MonoBehaviour
{
    public IEnumerator CoroutineFadeIn(float duration, System.Action action, bool is_rev = false)
    {
        // Without a CanvasGroup the coroutine ends at once and the callback is never invoked.
        if (m_CanvasGroup == null)
        {
            yield break;
        }

        m_CanvasGroup.gameObject.SetActive(true);

        Coroutine currentCol = StartCoroutine(TweenCoroutines.Tween(duration, t =>
        {
            // is_rev mirrors the tween value, so a t of 0.25 gives alpha 0.75.
            m_CanvasGroup.alpha = is_rev ? 1f - t : t;
        }, null));
        m_nowCol.Add(currentCol);
        yield return currentCol;
        
        action?.Invoke();
    }

    public IEnumerator CoroutineResize(Vector3 start, Vector3 end, float duration, System.Action action)
    {
        gameObject.SetActive(true);
        Coroutine currentCol = StartCoroutine(TweenCoroutines.Tween(duration, param =>
        {
            var sizeDelta = (transform) as RectTransform;
            Vector3 diff = end - start;
            // Interpolates linearly: start (100,50), end (200,50) and param 0.5 give (150,50); z
            // is dropped when converting to the Vector2 sizeDelta.
            sizeDelta.sizeDelta = start + diff * param;
        },null));
        m_nowCol.Add(currentCol);
        yield return currentCol;
        action?.Invoke();
    }
}
