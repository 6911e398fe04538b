/*
 * Shrinks a UI Text's best-fit lower bound in fixed steps while its preferred height exceeds its
 * rect height, never going below a minimum size. Start caches the Text and resets the current size
 * to the maximum. Update takes at most one step per frame when isAuto is set, while
 * ConvertCoroutine reruns Start and takes every step in one call before invoking the callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Textサイズの自動調整クラス
/// </summary>
public class UtilTextAdjustSize : MonoBehaviour
{
	[SerializeField][Header("--表示する最大フォントサイズ")]              int      m_TextMaxSize    = 55;
	[SerializeField][Header("--表示する最小フォントサイズ")]              int      m_TextMinSize    = 35;
	[SerializeField][Header("--縮小フォント変化値")]                     int      m_TextAdjustSize = 10;
	             public                                              bool     isAuto           = true;
	
	private Text m_Text;
	private int m_TextCurrentSize;

	#region UNITY_CALLBACK - ユニティコールバック

	private void Start()
	{
		m_Text = GetComponent<Text>();
		if (m_Text != null)
		{
			m_TextCurrentSize = m_TextMaxSize;
			m_Text.resizeTextMaxSize = m_TextMaxSize;
			m_Text.verticalOverflow = VerticalWrapMode.Truncate;
		}
	}

    private void Update()
    {
				if (isAuto && m_Text != null)
				{
						// With the defaults 55, 35 and 10, the bound goes 55, 45, 35; the next
						// step to 25 is refused because it falls below 35.
						if (m_Text.preferredHeight > m_Text.rectTransform.sizeDelta.y && m_TextCurrentSize - m_TextAdjustSize >= m_TextMinSize)
						{
								m_TextCurrentSize -= m_TextAdjustSize;
								m_Text.resizeTextMinSize = m_TextCurrentSize;
								m_Text.resizeTextForBestFit = true;
						}
				}
		}
	#endregion
	#region PUBLIC_METHOD - パブリックメソッド

	#region PUBLIC_METHOD - BestFit

	/// <summary>
	/// [Best Fit] - [Vertical Oerflow] Trancate
	/// </summary>
	public IEnumerator ConvertCoroutine(Action callback = null)
	{
		Start();
		if (m_Text != null)
		{
			do
			{
				if (m_Text.preferredHeight > m_Text.rectTransform.sizeDelta.y)
				{
					if (m_TextCurrentSize - m_TextAdjustSize >= m_TextMinSize)
					{
						m_TextCurrentSize -= m_TextAdjustSize;
						m_Text.resizeTextMinSize = m_TextCurrentSize;
						m_Text.resizeTextForBestFit = true;
					}
					else break; //--最小値まで下がったのでbreak
				}
				else break; //--対象になったのでbreak
			} while (true);
		}	
		// The callback runs even when no Text component was found.
		if (callback != null) callback();
		yield break;
	}
	#endregion

	#endregion
}
