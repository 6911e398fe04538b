using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パーソナルマップのパラメータ表示: カテゴリごとに基本値と加算値の合計を出す.
/// </summary>
public class PersonalParameterCategory : MonoBehaviour
{
	[SerializeField]
	private Text[] m_ValueTexts = new Text[0];

	public void Init(List<int> defaultValues, List<List<int>> addValues)
	{
		for (int i = 0; i < m_ValueTexts.Length && i < defaultValues.Count; i++)
		{
			int total = defaultValues[i];
			if (addValues != null && i < addValues.Count && addValues[i] != null)
			{
				for (int j = 0; j < addValues[i].Count; j++)
				{
					total += addValues[i][j];
				}
			}
			m_ValueTexts[i].text = total.ToString();
		}
	}
}
