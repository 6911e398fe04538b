/*
 * Plays one cut-in animation state and reports when it has finished. PlayAnim records a start time
 * alongside starting the Animator, and Pause and Resume shift that time so paused time does not
 * count. CheckEnd treats the cut-in as done when it is hidden, when the Animator's state passes
 * normalized time 1, or when m_PlayTime seconds have passed since the start time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カットインのプレハブ本体: アニメーターのステートを再生・停止し、再生が終わったかを返す.
/// アニメーターが終わりを知らせないとき(コントローラーなし)は m_PlayTime 秒で終わりとみなす。
/// </summary>
public class CutInChild : MonoBehaviour
{
	[SerializeField]
	protected Animator m_Animator;

	[SerializeField]
	protected string m_DefaultState = "Play";

	[SerializeField]
	protected float m_PlayTime = 1f;

	[SerializeField]
	protected Image m_CharaImg;

	[SerializeField]
	protected Image[] m_CharaImgs = new Image[0];

	[SerializeField]
	protected Transform[] m_CharaParents = new Transform[0];

	[SerializeField]
	protected Text m_Message;

	[SerializeField]
	protected Text m_Message2;

	private float m_PlayStartTime;

	private float m_PausedTime;

	private string m_StateName;

	public Animator AnimatorData
	{
		// The Animator is looked up once among the children, including inactive ones, and then
		// kept in m_Animator.
		get { return m_Animator ?? (m_Animator = GetComponentInChildren<Animator>(true)); }
	}

	public Image CharaImg { get { return m_CharaImg; } }

	public Image[] CharaImgs { get { return m_CharaImgs; } }

	public Transform[] CharaParents { get { return m_CharaParents; } }

	public string Message
	{
		get { return m_Message != null ? m_Message.text : string.Empty; }
		set { if (m_Message != null) m_Message.text = value; }
	}

	public string Message2
	{
		get { return m_Message2 != null ? m_Message2.text : string.Empty; }
		set { if (m_Message2 != null) m_Message2.text = value; }
	}

	/// <summary>表示して最初のステートを再生する. skipToEnd なら最後の姿で止める.</summary>
	public virtual void disp(bool skipToEnd = false)
	{
		PlayAnim(m_DefaultState, skipToEnd ? 1f : 0f);
	}

	public virtual void hide()
	{
		gameObject.SetActive(false);
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}

	/// <summary>stateName のステートを normalizedTime (0〜1) の位置から再生する.</summary>
	public void PlayAnim(string stateName, float normalizedTime = 0f)
	{
		gameObject.SetActive(true);
		m_StateName = stateName;
		// Backdates the start by the skipped share. For example, m_PlayTime 2 and normalizedTime
		// 0.5 start the timer 1 second in, while 1 makes CheckEnd true at once.
		m_PlayStartTime = Time.time - m_PlayTime * Mathf.Clamp01(normalizedTime);
		if (AnimatorData != null)
		{
			AnimatorData.enabled = true;
			AnimatorData.speed = 1f;
			AnimatorData.Play(stateName, 0, normalizedTime);
		}
	}

	/// <summary>再生をやめて表示を消す.</summary>
	public void StopAnim()
	{
		if (AnimatorData != null)
		{
			AnimatorData.speed = 0f;
		}
		gameObject.SetActive(false);
	}

	/// <summary>その場で止める.</summary>
	public void Pause()
	{
		if (AnimatorData != null)
		{
			AnimatorData.speed = 0f;
		}
		m_PausedTime = Time.time - m_PlayStartTime;
		// MaxValue makes Time.time minus the start hugely negative, so the timer never reports an
		// end while paused.
		m_PlayStartTime = float.MaxValue;
	}

	/// <summary>Pause で止めたところから続ける.</summary>
	public void Resume()
	{
		gameObject.SetActive(true);
		if (AnimatorData != null)
		{
			AnimatorData.speed = 1f;
		}
		// The timer is restored only when it was paused, so Resume without Pause leaves it
		// untouched.
		if (m_PlayStartTime == float.MaxValue)
		{
			m_PlayStartTime = Time.time - m_PausedTime;
		}
	}

	/// <summary>stateName のステートが最後まで進んだか.</summary>
	public bool CheckEndName(string stateName)
	{
		// Returns false while another state was the last one played, even if that state has ended.
		return m_StateName == stateName && CheckEnd();
	}

	/// <summary>再生が最後まで進んだか(非表示なら終わりとみなす).</summary>
	public bool CheckEnd()
	{
		if (!gameObject.activeInHierarchy)
		{
			// Hidden cut-ins, for example after StopAnim or hide, count as finished.
			return true;
		}
		if (AnimatorData != null && AnimatorData.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			return true;
		}
		return Time.time - m_PlayStartTime >= m_PlayTime;
	}
}
