/*
 * Fills three count labels and shows the popup; ClosePopup records the result and closes it, and
 * the stored callback runs only when the object is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupShopStoneBreakDown : PopupBase
{
	private enum PopupResult
	{
		Close,
		Enter
	}

	private PopupResult m_PopupKind;

	[SerializeField]
	private Text m_TotalCountLbl;

	[SerializeField]
	private Text m_PayCountLbl;

	[SerializeField]
	private Text m_NotPayCountLbl;

	private Action m_CloseCallback;

	public void Open(string openType, int totalCount, int payCount, int notPayCount, Action closeCallback = null)
	{
		// "#,0" adds group separators, so 12345 shows as "12,345" under a comma culture.
		m_TotalCountLbl.text = totalCount.ToString("#,0");
		m_PayCountLbl.text = payCount.ToString("#,0");
		m_NotPayCountLbl.text = notPayCount.ToString("#,0");
		// A null callback keeps whatever an earlier Open stored.
		if (closeCallback != null)
		{
			m_CloseCallback = closeCallback;
		}
		base.gameObject.SetActive(value: true);
		base.Open(openType, ClosePopup);
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		m_PopupKind = PopupResult.Close;
		Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Close is the enum default, so this also fires if ClosePopup never ran.
		if (m_PopupKind == PopupResult.Close && m_CloseCallback != null)
		{
			m_CloseCallback();
		}
	}
}
