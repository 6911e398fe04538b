/*
 * Holds the battle's menu and double-speed buttons. Init must run first to supply the manager and
 * battle type. OnMenu opens the battle menu popup, but only one at a time. OnHiSpeed forwards the
 * tap to BattleManager.ChangeHiSpeedFlag, and ChangeButton only mirrors the resulting state on the
 * switch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトル中のメニューボタン群: メニューボタン(バトルメニューのポップアップを開く)と倍速ボタン.
/// </summary>
public class BattleMenu : MonoBehaviour
{
	[SerializeField]
	private GameObject m_ButtonRoot;

	[SerializeField]
	private SwitchObject m_HiSpeedSwitch;

	private BattleManager m_Manager;

	private BattleManager.BattleType m_BattleType;

	/// <summary>
	/// True from OnMenu until the popup calls back; Init resets it to false.
	/// </summary>
	private bool m_IsMenuOpen;

	public void Init(BattleManager manager, BattleManager.BattleType battleType)
	{
		m_Manager = manager;
		m_BattleType = battleType;
		m_IsMenuOpen = false;
	}

	/// <summary>メニューのポップアップを開いている間 true(バトルは止まる).</summary>
	public bool IsActiveMenu()
	{
		return m_IsMenuOpen;
	}

	/// <summary>ボタン群を押せるようにするか.</summary>
	public void ChangeActive(bool active)
	{
		// Without a dedicated root, the whole component object is toggled.
		GameObject root = m_ButtonRoot != null ? m_ButtonRoot : gameObject;
		root.SetActive(active);
	}

	/// <summary>倍速ボタンの表示を倍速中かどうかに合わせる.</summary>
	public void ChangeButton(bool isHiSpeed)
	{
		if (m_HiSpeedSwitch != null)
		{
			m_HiSpeedSwitch.IsOn = isHiSpeed;
		}
	}

	/// <summary>メニューボタン: バトルメニューを開き、閉じたらバトルを続ける(リタイアの後はリザルトへ).</summary>
	public void OnMenu()
	{
		// Repeated taps do nothing while a popup is already open.
		if (m_IsMenuOpen)
		{
			return;
		}
		m_IsMenuOpen = true;
		// Both callbacks clear the flag, so whichever one the popup invokes lets the menu be
		// opened again.
		PopupManager.ShowPopupBattleMenu(m_BattleType, () => m_IsMenuOpen = false, () => m_IsMenuOpen = false);
	}

	/// <summary>倍速ボタン.</summary>
	public void OnHiSpeed()
	{
		// Falls back to the scene's singleton when Init has not supplied a manager.
		BattleManager manager = m_Manager != null ? m_Manager : SingletonMonoBehaviour<BattleManager>.Instance;
		manager.ChangeHiSpeedFlag();
	}
}
