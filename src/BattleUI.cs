/*
 * Drives the battle screen's panels and labels. Init records each panel's current anchored
 * position as its rest position. Every slide or fade then goes through Slide or Fade, which store
 * the move's name in m_StartedMoves, so a call repeated every frame starts one
 * UtilBattle.ChangeValue coroutine and fires its callback once. A skipped move or a missing target
 * jumps straight to the end value and calls back at once. SetMainPosition cancels running moves
 * and snaps everything back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトル画面のUI: 味方パネル(m_PlayerUI)と敵パネル(m_EnemyUI)の出し入れ、敵のフェード、
/// 回復ポイント・敵軍情報・ウェーブ番号の表示.
/// 移動の各メソッドは終わるまで毎フレーム呼ばれる前提で、InitMove から次の InitMove までに
/// 同じ移動は一度しか始めず、終わったときに一度だけ callback を呼ぶ。
/// </summary>
public class BattleUI : MonoBehaviour
{
	private const float MOVE_TIME = 0.3f;

	private const float FADE_TIME = 0.3f;

	[SerializeField]
	private RectTransform m_PlayerUI;

	[SerializeField]
	private RectTransform m_EnemyUI;

	[SerializeField]
	private CanvasGroup m_EnemyGroup;

	[SerializeField]
	private Text m_HealPointText;

	[SerializeField]
	private Text m_EnemyArmyName;

	[SerializeField]
	private Text m_MagniText;

	[SerializeField]
	private Text m_WaveText;

	/// <summary>
	/// Distance that panels start from or end at, in anchored units; for example, 800 with the
	/// player resting at (0,0) makes SlideInPlayer run from (-800,0).
	/// </summary>
	[SerializeField]
	private float m_OutDistance = 800f;

	private Vector2 m_PlayerMainPos;

	private Vector2 m_EnemyMainPos;

	/// <summary>
	/// SetNowWaveNo reads this value. It stays 1 until SetEenemyArmyInfo sets it, so the army info
	/// should be set before the wave number is shown.
	/// </summary>
	private int m_WaveMax = 1;

	/// <summary>
	/// Keys are the names of the moving methods; only InitMove clears them, including the call from
	/// Init.
	/// </summary>
	private readonly HashSet<string> m_StartedMoves = new HashSet<string>();

	public void Init(uint recoveryPoint, uint maxRecoveryPoint)
	{
		// Init must run while the panels sit at their rest positions, because every later move is
		// measured from the positions read here.
		if (m_PlayerUI != null)
		{
			m_PlayerMainPos = m_PlayerUI.anchoredPosition;
		}
		if (m_EnemyUI != null)
		{
			m_EnemyMainPos = m_EnemyUI.anchoredPosition;
		}
		SetHealPoint(recoveryPoint, maxRecoveryPoint);
		InitMove();
	}

	public void SetHealPoint(uint recoveryPoint, uint maxRecoveryPoint)
	{
		if (m_HealPointText != null)
		{
			// Shows, for example, "30/50" for 30 of 50.
			m_HealPointText.text = recoveryPoint + "/" + maxRecoveryPoint;
		}
	}

	/// <summary>敵軍の名前・倍率・ウェーブ数を出す.</summary>
	public void SetEenemyArmyInfo(string armyName, int magni, int waveMax)
	{
		m_WaveMax = waveMax;
		if (m_EnemyArmyName != null)
		{
			m_EnemyArmyName.text = armyName;
		}
		if (m_MagniText != null)
		{
			// A magni of 3 reads "×3".
			m_MagniText.text = "×" + magni;
		}
	}

	public void SetNowWaveNo(int waveNo)
	{
		if (m_WaveText != null)
		{
			m_WaveText.text = waveNo + "/" + m_WaveMax;
		}
	}

	/// <summary>次の移動を受け付ける(同じ移動をもう一度始められるようにする).</summary>
	public void InitMove()
	{
		m_StartedMoves.Clear();
	}

	/// <summary>動きを止め、両パネルを定位置・不透明に戻す.</summary>
	public void SetMainPosition()
	{
		// Interrupted moves stop before their completion callbacks. Their keys stay in
		// m_StartedMoves, so they cannot restart until InitMove runs.
		StopAllCoroutines();
		if (m_PlayerUI != null)
		{
			m_PlayerUI.anchoredPosition = m_PlayerMainPos;
		}
		if (m_EnemyUI != null)
		{
			m_EnemyUI.anchoredPosition = m_EnemyMainPos;
		}
		if (m_EnemyGroup != null)
		{
			m_EnemyGroup.alpha = 1f;
		}
	}

	/// <summary>敵を startAlpha(0〜1)から不透明へフェードする.</summary>
	public void FadeInEnemy(Action callback, bool isSkip, float startAlpha)
	{
		// A startAlpha outside 0 to 1 is clamped first, so 1.5 becomes a fade from 1 to 1.
		Fade("FadeInEnemy", Mathf.Clamp01(startAlpha), 1f, callback, isSkip);
	}

	public void FadeOutEnemy(Action callback, bool isSkip)
	{
		Fade("FadeOutEnemy", 1f, 0f, callback, isSkip);
	}

	public void SlideInPlayer(Action callback, bool isSkip)
	{
		Slide("SlideInPlayer", m_PlayerUI, m_PlayerMainPos + new Vector2(-m_OutDistance, 0f), m_PlayerMainPos, callback, isSkip);
	}

	public void SlideInEnemy(Action callback, bool isSkip)
	{
		Slide("SlideInEnemy", m_EnemyUI, m_EnemyMainPos + new Vector2(m_OutDistance, 0f), m_EnemyMainPos, callback, isSkip);
	}

	/// <summary>敵パネルを今の位置から定位置へ戻す.</summary>
	public void SlideInOriginEnemy(Action callback, bool isSkip)
	{
		// Starts from wherever the enemy panel currently is, so it can return the panel from any
		// earlier offset.
		Slide("SlideInOriginEnemy", m_EnemyUI, m_EnemyUI != null ? m_EnemyUI.anchoredPosition : m_EnemyMainPos, m_EnemyMainPos, callback, isSkip);
	}

	public void MoveOutPlayerUI(Action callback, bool isSkip)
	{
		// The player panel exits downward and the enemy panel exits upward in MoveOutEnemyUI; the
		// MoveIn methods reverse these paths.
		Slide("MoveOutPlayerUI", m_PlayerUI, m_PlayerMainPos, m_PlayerMainPos + new Vector2(0f, -m_OutDistance), callback, isSkip);
	}

	public void MoveOutEnemyUI(Action callback = null, bool isSkip = false)
	{
		Slide("MoveOutEnemyUI", m_EnemyUI, m_EnemyMainPos, m_EnemyMainPos + new Vector2(0f, m_OutDistance), callback, isSkip);
	}

	public void MoveInPlayerUI(Action callback, bool isSkip)
	{
		Slide("MoveInPlayerUI", m_PlayerUI, m_PlayerMainPos + new Vector2(0f, -m_OutDistance), m_PlayerMainPos, callback, isSkip);
	}

	public void MoveInEnemyUI(Action callback = null, bool isSkip = false)
	{
		Slide("MoveInEnemyUI", m_EnemyUI, m_EnemyMainPos + new Vector2(0f, m_OutDistance), m_EnemyMainPos, callback, isSkip);
	}

	private void Slide(string key, RectTransform target, Vector2 from, Vector2 to, Action callback, bool isSkip)
	{
		// HashSet.Add returns false for a key already present, which turns repeated per-frame
		// calls into no-ops.
		if (!m_StartedMoves.Add(key))
		{
			return;
		}
		// With no panel assigned, the move still counts as done and calls back at once, so callers
		// waiting on it do not stall.
		if (target == null || isSkip)
		{
			if (target != null)
			{
				target.anchoredPosition = to;
			}
			Done(callback);
			return;
		}
		// The panel is placed at the start point before the coroutine begins, so the move starts
		// there even if the panel was elsewhere.
		target.anchoredPosition = from;
		StartCoroutine(UtilBattle.ChangeValue(new Vector3(from.x, from.y, 0f), new Vector3(to.x, to.y, 0f), MOVE_TIME, (Vector3 value) =>
		{
			target.anchoredPosition = new Vector2(value.x, value.y);
		}, () => Done(callback)));
	}

	private void Fade(string key, float from, float to, Action callback, bool isSkip)
	{
		if (!m_StartedMoves.Add(key))
		{
			return;
		}
		if (m_EnemyGroup == null || isSkip)
		{
			if (m_EnemyGroup != null)
			{
				m_EnemyGroup.alpha = to;
			}
			Done(callback);
			return;
		}
		// Fades act only on the enemy CanvasGroup, with the same skip and missing-target rules as
		// Slide.
		m_EnemyGroup.alpha = from;
		StartCoroutine(UtilBattle.ChangeValue(from, to, FADE_TIME, (float value) =>
		{
			m_EnemyGroup.alpha = value;
		}, () => Done(callback)));
	}

	private static void Done(Action callback)
	{
		if (callback != null)
		{
			callback();
		}
	}
}
