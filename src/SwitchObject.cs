/*
 * Every setter, alias and method stores the value through the IsOn setter, which reapplies it
 * through Apply. Awake applies the serialized m_IsOn, so the scene state matches it from the
 * start. Apply activates m_OnObjects when on and m_OffObjects when off, skipping empty slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// オン/オフで子オブジェクトのどちらか一方を表示するスイッチ.
/// オンのとき m_OnObjects を、オフのとき m_OffObjects を表示する。
/// </summary>
public class SwitchObject : MonoBehaviour
{
	[SerializeField]
	private GameObject[] m_OnObjects = new GameObject[0];

	[SerializeField]
	private GameObject[] m_OffObjects = new GameObject[0];

	/// <summary>
	/// The initial state, applied in Awake.
	/// </summary>
	[SerializeField]
	private bool m_IsOn = false;

	/// <summary>オン/オフ. 設定すると表示が切り替わる.</summary>
	public bool IsOn
	{
		get { return m_IsOn; }
		set
		{
			// Apply runs even when the value is unchanged, so setting it re-asserts the active
			// states.
			m_IsOn = value;
			Apply();
		}
	}

	/// <summary>IsOn の別名(読み取り専用表示や赤ボタン表示の切り替えに使われる).</summary>
	public bool IsReadOnly { get { return IsOn; } set { IsOn = value; } }

	/// <summary>
	/// These aliases all read and write the same single state.
	/// </summary>
	public bool IsRed { get { return IsOn; } set { IsOn = value; } }

	public bool SwitchEnable { get { return IsOn; } set { IsOn = value; } }

	public bool IsOpponentsCard { get { return IsOn; } set { IsOn = value; } }

	/// <summary>オンのとき表示するオブジェクト.</summary>
	public GameObject[] OnObjects { get { return GetOnObjects(); } }

	public GameObject[] GetOnObjects()
	{
		return m_OnObjects;
	}

	public GameObject[] GetOffObjects()
	{
		return m_OffObjects;
	}

	/// <summary>オン/オフを反転する.</summary>
	public void Switch()
	{
		IsOn = !IsOn;
	}

	public void Switch(bool isOn)
	{
		IsOn = isOn;
	}

	public void SetSwitch(bool isOn)
	{
		IsOn = isOn;
	}

	public void SetStatus(bool isOn)
	{
		IsOn = isOn;
	}

	public void SetIsOn(bool isOn)
	{
		IsOn = isOn;
	}

	public void SetOpponentsCard(bool isOn)
	{
		IsOn = isOn;
	}

	/// <summary>
	/// Same effect as SetIsOn.
	/// </summary>
	public void IBOGIHEPPAD(bool isOn)
	{
		IsOn = isOn;
	}

	void Awake()
	{
		Apply();
	}

	private void Apply()
	{
		for (int i = 0; i < m_OnObjects.Length; i++)
		{
			if (m_OnObjects[i] != null)
			{
				m_OnObjects[i].SetActive(m_IsOn);
			}
		}
		// Runs after the on list, so an object listed in both arrays ends up with the off state's
		// value.
		for (int i = 0; i < m_OffObjects.Length; i++)
		{
			if (m_OffObjects[i] != null)
			{
				m_OffObjects[i].SetActive(!m_IsOn);
			}
		}
	}
}
