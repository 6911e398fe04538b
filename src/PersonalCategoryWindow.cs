/*
 * Fills a category info window with the category name, its base value and one text line per skin.
 * It calls the stored close callback when the window is closed from its button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パーソナルマップのカテゴリ説明ウィンドウ: カテゴリ名、基本値、スキンごとの加算値(解放済みかどうか)を並べる.
/// 閉じると閉じたときのコールバックを呼ぶ。
/// </summary>
public class PersonalCategoryWindow : MonoBehaviour
{
	[SerializeField]
	private Text m_CategoryName;

	[SerializeField]
	private Text m_DefaultValue;

	[SerializeField]
	private Text m_SkinList;

	private Action m_OnClosed;

	public void Init(string categoryName, int defaultValue, List<int> addValues, List<string> skinNames, List<bool> isEqual, Action onClosed)
	{
		m_OnClosed = onClosed;
		if (m_CategoryName != null)
		{
			m_CategoryName.text = categoryName;
		}
		if (m_DefaultValue != null)
		{
			m_DefaultValue.text = defaultValue.ToString();
		}
		if (m_SkinList != null)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			// Lines stop at the shorter of skinNames and addValues, and a missing isEqual entry
			// counts as false. For example, skin "A" with 5 gives "A +5", or "A = 5" when equal.
			for (int i = 0; i < skinNames.Count && i < addValues.Count; i++)
			{
				bool equal = i < isEqual.Count && isEqual[i];
				text.Append(skinNames[i]).Append(equal ? " = " : " +").Append(addValues[i]).Append('\n');
			}
			m_SkinList.text = text.ToString();
		}
	}

	/// <summary>閉じる閉じるボタンからは true(コールバックあり)、メニュー側からは false.</summary>
	public void WindowClose(bool callback)
	{
		// The window is hidden before the callback runs.
		gameObject.SetActive(false);
		if (callback && m_OnClosed != null)
		{
			m_OnClosed();
		}
	}

	/// <summary>閉じるボタン.</summary>
	public void OnClose()
	{
		WindowClose(true);
	}
}
