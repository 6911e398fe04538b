/*
 * Fills one row with an icon and a count, skipping whichever UI reference is unassigned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// エリア詳細の出現敵: アイコンと数.
/// </summary>
public class AppearEnemyItem : MonoBehaviour
{
	[SerializeField]
	private Image m_Icon;

	[SerializeField]
	private Text m_Count;

	public void Init(Sprite icon, int count)
	{
		if (m_Icon != null)
		{
			m_Icon.sprite = icon;
		}
		if (m_Count != null)
		{
			// For example, count 3 becomes "×3"; a negative value prints as is, "×-1".
			m_Count.text = "×" + count;
		}
	}
}
