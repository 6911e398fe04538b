/*
 * Writes each default value into the text at the same index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パーソナルマップのパラメータ表示: カテゴリごとにカードの値を出す (加算値はボーナスの閾値で、値には足さない).
/// </summary>
public class PersonalParameterCategory : MonoBehaviour
{
	[SerializeField]
	private Text[] m_ValueTexts = new Text[0];

	public void Init(List<int> defaultValues, List<List<int>> addValues)
	{
		// Stops at the shorter of the two lists; texts beyond that point keep their old content.
		for (int i = 0; i < m_ValueTexts.Length && i < defaultValues.Count; i++)
		{
			m_ValueTexts[i].text = defaultValues[i].ToString();
		}
	}
}
