/*
 * Shows a confirmation popup with a message and records whether the user confirmed or closed it.
 * ClosePopup is handed to the base Open as the close handler, OnEnter records Enter, and OnDestroy
 * runs the Open callback only after an Enter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 진화 확인창
/// </summary>
public class PopupEvolutionConfirmation : PopupBase
{
    private enum ConfirmResult : int
    {
        Close = 0,
        Enter = 1,
    };

    /// <summary>
    /// Starts as Close, so if the popup is destroyed without OnEnter ever running, the callback is
    /// skipped.
    /// </summary>
    private ConfirmResult result_ = ConfirmResult.Close;

    [SerializeField] private Text m_ContentLabel;
    private Action onHideCall = null;  //! 확인 후 닫힐 때 콜백


    //\ <summary>
    //\ 초기화
    //\ </summary>
    //\ <param name="title">타이틀 문구</param>
    //\ <param name="content">설명</param>
    public void Open(string title, string content, Action _onHideCall)
    {
        // A null argument keeps any callback stored by an earlier Open instead of clearing it.
        if (_onHideCall != null)
            onHideCall = _onHideCall;

        m_ContentLabel.text = content;
        this.gameObject.SetActive(true);
        base.Open(title, this.ClosePopup);
    }

    public void ClosePopup()
    {
        SoundManager.PlaySE(ManagedSoundEffect.EFF_UI_SELECT_NO, false);
        this.result_ = ConfirmResult.Close;
        this.Close();
    }

    public void OnEnter()
    {
        SoundManager.PlaySE(ManagedSoundEffect.EFF_UI_SELECT_YES, false);

        this.result_ = ConfirmResult.Enter;
        this.Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Runs after the base cleanup and turns screen fading on before invoking the callback.
        if (null != this.onHideCall && ConfirmResult.Enter == this.result_)
        {
            ScreenManager.FadeEnabled = true;
            this.onHideCall();
        }
    }
}
