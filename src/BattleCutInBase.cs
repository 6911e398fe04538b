/*
 * Provides the cut-in lifecycle and tweening helpers shared by derived classes: skip cancels the
 * timeline and ends early, and End hides the object and releases the callback exactly once.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// バトルカットインの基底. BattleCutInManager が一度だけ FirstInitialize し、再生のたびに
/// Initialize → disp → TimeLine を回す。派生側の TimeLine が End() を呼ぶと終了コールバックが走る。
/// </summary>
public class BattleCutInBase : MonoBehaviour
{
	protected Action m_endCallback;

	protected bool m_IsEnd;

	protected Coroutine m_TimeLineCoroutine;

	public bool IsEnd { get { return m_IsEnd; } }

	public virtual void FirstInitialize()
	{
		gameObject.SetActive(false);
	}

	public virtual void Release()
	{
	}

	public virtual void Initialize(Hashtable hash, Action endCallback = null)
	{
		Initialize(endCallback);
	}

	public virtual void Initialize(Action endCallback = null)
	{
		m_endCallback = endCallback;
		// Clearing the flag lets the same instance be replayed after an earlier End.
		m_IsEnd = false;
	}

	public virtual void disp()
	{
		// The object is activated first because Unity cannot start a coroutine on an inactive
		// GameObject.
		gameObject.SetActive(true);
		m_TimeLineCoroutine = StartCoroutine(TimeLine());
	}

	public virtual void hide()
	{
		gameObject.SetActive(false);
	}

	public virtual void skip()
	{
		if (m_TimeLineCoroutine != null)
		{
			StopCoroutine(m_TimeLineCoroutine);
			m_TimeLineCoroutine = null;
		}
		End();
	}

	protected virtual IEnumerator TimeLine()
	{
		// With no override the cut-in ends as soon as it is displayed.
		End();
		yield break;
	}

	/// <summary>obj を startPos から endPos へ endTime 秒で動かす(ローカル座標).</summary>
	protected IEnumerator Move(GameObject obj, Vector3 startPos, Vector3 endPos, float endTime)
	{
		// Setting the start position first avoids a frame at the old position before the
		// interpolation begins.
		obj.transform.localPosition = startPos;
		yield return StartCoroutine(UtilBattle.ChangeValue(startPos, endPos, endTime, (Vector3 value) =>
		{
			obj.transform.localPosition = value;
		}));
	}

	/// <summary>obj の大きさを startScale から endScale へ endTime 秒で変える.</summary>
	protected IEnumerator ChangeScale(GameObject obj, Vector3 startScale, Vector3 endScale, float endTime)
	{
		obj.transform.localScale = startScale;
		yield return StartCoroutine(UtilBattle.ChangeValue(startScale, endScale, endTime, (Vector3 value) =>
		{
			obj.transform.localScale = value;
		}));
	}

	protected void End()
	{
		// The guard makes a second End, such as skip after a natural finish, a no-op, so the
		// callback runs once.
		if (m_IsEnd)
		{
			return;
		}
		m_IsEnd = true;
		m_TimeLineCoroutine = null;
		hide();
		// The callback is cleared before it runs, so a callback that re-initializes this cut-in
		// with a new callback does not lose it.
		Action callback = m_endCallback;
		m_endCallback = null;
		if (callback != null)
		{
			callback();
		}
	}
}
