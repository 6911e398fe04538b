/*
 * A popup that records whether it was dismissed by an age choice or a plain close, then runs the
 * matching callback from OnDestroy. Open stores the callbacks and routes the base close action to
 * ClosePopup; AgeSelectBtn and ClosePopup each set the result before calling Close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupShopAgeCheck : PopupBase
{
    private enum PopupResult
    {
        Close,
        Enter
    }

    /// <summary>
    /// Defaults to Close, the first enum value, so a popup destroyed without any selection takes
    /// the onClose branch.
    /// </summary>
    private PopupShopAgeCheck.PopupResult result;

    private Action<int> onEnter;

    private Action onClose;

    private int selectedAge;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (this.result == PopupShopAgeCheck.PopupResult.Enter)
        {
            if (this.onEnter != null)
            {
                ScreenManager.FadeEnabled = true;
                this.onEnter(this.selectedAge);
            }
        }
        else if (this.result == PopupShopAgeCheck.PopupResult.Close && this.onClose != null)
        {
            this.onClose();
        }
    }

    public void Open(string message, Action<int> enterCallback, Action closeCallback = null)
    {
        this.onEnter = enterCallback;
        // A null closeCallback keeps any previously stored onClose rather than clearing it.
        if (closeCallback != null)
        {
            this.onClose = closeCallback;
        }
        base.gameObject.SetActive(true);
        base.Open(message, new Action(this.ClosePopup));
    }

    public void AgeSelectBtn(int ageIndex)
    {
        SoundManager.PlaySE(2U, false);
        // The index is handed to onEnter unchanged when the popup is destroyed.
        this.selectedAge = ageIndex;
        this.result = PopupShopAgeCheck.PopupResult.Enter;
        this.Close();
    }

    public PopupShopAgeCheck()
    {
    }

    public void ClosePopup()
    {
        SoundManager.PlaySE(6U, false);
        this.result = PopupShopAgeCheck.PopupResult.Close;
        this.Close();
    }
}
