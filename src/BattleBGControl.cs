/*
 * Keeps two stacked Images: m_BG shows the current sprite, and m_NextBG is hidden except during a
 * change. During a change m_NextBG fades in over CHANGE_TIME seconds, then its sprite is copied
 * into m_BG and it is hidden again. Callers run ChangeBGInit first, then ChangingBG.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトル背景: 今の背景を出し、ウェーブが変わると前の背景から次の背景へクロスフェードする.
/// </summary>
public class BattleBGControl : MonoBehaviour
{
	private const float CHANGE_TIME = 1f;

	[SerializeField]
	private Image m_BG;

	[SerializeField]
	private Image m_NextBG;

	/// <summary>
	/// Cleared only by ChangeBGInit, so after one change ChangingBG stays a no-op until the next
	/// init.
	/// </summary>
	private bool m_IsChanging;

	private bool m_GPUMode;

	public bool IsGPUMode { get { return m_GPUMode; } }

	public void Init(Sprite bg)
	{
		SetBG(bg);
	}

	public void SetBG(Sprite bg)
	{
		if (m_BG != null)
		{
			m_BG.sprite = bg;
			// Reset to opaque white so a sprite set after a fade has full alpha and no tint.
			m_BG.color = Color.white;
		}
		if (m_NextBG != null)
		{
			m_NextBG.gameObject.SetActive(false);
		}
	}

	/// <summary>切り替えの準備: 前の背景を出し、次の背景を透明で重ねる.</summary>
	public void ChangeBGInit(Sprite prevBG, Sprite nextBG)
	{
		m_IsChanging = false;
		SetBG(prevBG);
		if (m_NextBG != null)
		{
			m_NextBG.sprite = nextBG;
			m_NextBG.color = new Color(1f, 1f, 1f, 0f);
			m_NextBG.gameObject.SetActive(true);
		}
	}

	/// <summary>次の背景へフェードする. 毎フレーム呼ばれても一度だけ始め、終わると callback.</summary>
	public void ChangingBG(Action callback)
	{
		if (m_IsChanging)
		{
			return;
		}
		m_IsChanging = true;
		if (m_NextBG == null)
		{
			// Without a next image the callback runs immediately and synchronously.
			callback();
			return;
		}
		// Alpha goes from 0 to 1 over 1 second. At the end, SetBG copies the sprite and hides
		// m_NextBG before callback runs.
		StartCoroutine(UtilBattle.ChangeValue(0f, 1f, CHANGE_TIME, (float value) =>
		{
			m_NextBG.color = new Color(1f, 1f, 1f, value);
		}, () =>
		{
			SetBG(m_NextBG.sprite);
			callback();
		}));
	}

	/// <summary>背景の描画をGPU側に任せる(動く背景の演出を止める).</summary>
	public void ForceGPUMode()
	{
		// Nothing in this class sets it back to false.
		m_GPUMode = true;
	}
}
