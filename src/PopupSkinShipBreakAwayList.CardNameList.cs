/*
 * Shows a popup labelled with a card name and runs the caller's action when the popup is
 * destroyed, however it was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupSkinShipBreakAwayList : PopupBase
{
	//-------------------------------------------------------------------------------
	// 멤버 변수
	[SerializeField] private Text m_CardNameLbl;
	private Action m_CallbackOnClose;


	//-------------------------------------------------------------------------------
	// 함수

	public void Open(string callback, string cardName, Action closeCallback)
	{
		m_CardNameLbl.text = cardName;
		// A null action here clears any earlier one.
		m_CallbackOnClose = closeCallback;
		ScreenManager.LoadingSubCount();
		Open(callback, ClosePopup);
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6, false);
		Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_CallbackOnClose != null)
		{
			m_CallbackOnClose();
		}
	}
}
