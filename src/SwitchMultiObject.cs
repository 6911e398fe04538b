/*
 * Shows exactly one of m_Objects by index and hides the rest, skipping empty slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 番号で m_Objects の1つだけを表示するスイッチ.
/// </summary>
public class SwitchMultiObject : MonoBehaviour
{
	[SerializeField]
	private GameObject[] m_Objects = new GameObject[0];

	/// <summary>
	/// Starts at 0, but nothing is applied until the first Switch, so objects keep their scene
	/// state until then.
	/// </summary>
	private int m_Index = 0;

	/// <summary>表示中の番号.</summary>
	public int Index { get { return m_Index; } }

	public GameObject[] GetSwitchObjects()
	{
		return m_Objects;
	}

	/// <summary>index 番目だけを表示し、他を隠す. 範囲外ならすべて隠す.</summary>
	public void Switch(int index)
	{
		m_Index = index;
		for (int i = 0; i < m_Objects.Length; i++)
		{
			if (m_Objects[i] != null)
			{
				// Example: index -1 or one past the end hides every object, while Index still
				// records that value.
				m_Objects[i].SetActive(i == index);
			}
		}
	}
}
