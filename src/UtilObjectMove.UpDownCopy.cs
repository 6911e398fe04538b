/*
 * Moves a RectTransform back and forth between two positions, one tweened leg per coroutine, each
 * leg starting the next with its ends swapped.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

public partial class UtilObjectMove : MonoBehaviour {
	public IEnumerator UpDownCoroutine(Vector3 startPos, Vector3 endPos, float duration){
		// Checked only at the start of each leg, so clearing m_isPlay lets the current leg finish
		// before the motion stops.
		if(!m_isPlay) yield break;
		gameObject.transform.localPosition = startPos;
		var delta = endPos - startPos;
		var coroutine = StartCoroutine(TweenCoroutines.Tween(duration,(t)=>
		{m_RectTra.anchoredPosition = startPos + delta*t;}, null));
		m_nowCol.Add(coroutine);
		yield return coroutine;
		StartCoroutine(UpDownCoroutine(endPos, startPos, duration));
	}
}
