/*
 * Shows a confirmation popup with a message and runs the stored action only after the yes button
 * closes it. Open sets the text, activates the object and hands ClosePopup to the base popup as
 * its close handler. Each button records its result before closing, and OnDestroy reads that
 * result.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupSkinShipBreakAwayConfirm : PopupBase
{
	//-------------------------------------------------------------------------------
	// Enum

	private enum ConfirmResult
	{
		Close,
		Enter,
	}


	//-------------------------------------------------------------------------------
	// 멤버 변수

	private ConfirmResult m_BtnType;

	[SerializeField] private Text m_Message;
	[SerializeField] private Action m_OnClickCallback;


	//-------------------------------------------------------------------------------
	// 함수

	public void OnClickYes()
	{
		SoundManager.PlaySE( 2, false );
		m_BtnType = ConfirmResult.Enter;
		Close();
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE( 3, false );
		m_BtnType = ConfirmResult.Close;
		Close();
	}

	public void Open( string callback, string message, Action OnClickCallback )
	{
		// A null action leaves any earlier stored action in place.
		if( OnClickCallback != null ){
			m_OnClickCallback = OnClickCallback;
		}
		m_Message.text = message;
		gameObject.SetActive( true );
		base.Open( callback, ClosePopup );
	}



    //=================================================================================
    //=================================================================================
    // 기본 팝업의 Close로 카충추가확인 팝업이 닫힐때는 처리하지 않는다.
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // m_BtnType starts as Close, so a close that never passes through OnClickYes never turns
        // fading on or runs the action.
        if (m_OnClickCallback != null && m_BtnType == ConfirmResult.Enter)
        {
            ScreenManager.FadeEnabled = true;
            m_OnClickCallback();
        }
    }
    
}
