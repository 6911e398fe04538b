/*
 * Shows a popup that reports a shortfall count and can lead to the shop. Every Show method and
 * Init writes the count into the label from a localized template, then opens the popup with a
 * callback that presses button 1 or button 0. The overridden OnButtonPressed plays a sound and
 * forwards to the base; for button 1 it also attaches a shop-opening handler to Closed, then
 * closes the popup. The shop therefore opens from the Closed event, not while the popup is
 * showing. The protected Choose variants repeat this sequence with other sound ids and closing
 * methods, and some use button 0 to open the shop.
 */
using System;
using UnityEngine;

public class PopupLackCube : PopupBase
{
    private static readonly string CountTextKey = "common_item_count_ko";
    [Header("--不足数"), SerializeField]
    private UnityEngine.UI.Text m_LackText;
    
    public void ShowCountWithAcceptNow(string title, int count)
    {
        // The template's {0} takes the count; for a count of 3 the label reads the template with 3
        // in its place.
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        // Accept presses button 1, so using this popup's action leads to the shop after the popup
        // closes.
        Open(title, new Action(this.Accept));
    }

    private void DeclineOnClose()
    {
        this.OnButtonPressed(0);
    }

    private void Accept()
    {
        this.OnButtonPressed(1);
    }

    public void ShowCountWithAccept(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        Open(title, new Action(this.Accept));
    }

    public void ShowCountWithCloseHandler(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        // AcceptOnClose also presses button 1, so this behaves like ShowCountWithAccept.
        Open(title, new Action(this.AcceptOnClose));
    }

    /// <summary>
    /// Takes the popup only to match the Closed handler shape and ignores it; it does the same
    /// thing as OpenShopOnClosed.
    /// </summary>
    private static void OpenShopAfterClose(PopupBase popup)
    {
        ShopManager.OpenShop();
    }

    public void CancelAndClose()
    {
        SoundManager.PlaySE(1, true);
        Close();
    }

    private static void OpenShopOnClosed(PopupBase popup)
    {
        ShopManager.OpenShop();
    }

    private void Decline()
    {
        this.OnButtonPressed(0);
    }

    public void ShowCountWithDeclineOnClose(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        // Button 0 attaches no shop handler in the override, so this popup's action only closes
        // it.
        Open(title, new Action(this.DeclineOnClose));
    }

    public void DismissWithSound()
    {
        SoundManager.PlaySE(1, true);
        Close();
    }

    public void ShowCountWithCloseAccept(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        Open(title, new Action(this.AcceptOnClose));
    }

    public void DismissQuietly()
    {
        SoundManager.PlaySE(6, false);
        Close();
    }

    public void CloseWithHighSound()
    {
        SoundManager.PlaySE(8, true);
        Close();
    }

    public void ShowCountWithConfirm(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        Open(title, new Action(this.Accept));
    }

    public void Init(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        // Same steps as ShowCountWithDecline.
        Open(title, new Action(this.Decline));
    }

    public void ShowCountWithDecline(string title, int count)
    {
        this.m_LackText.text = string.Format(TextLocalizer.GetText(CountTextKey, string.Empty), count);
        Open(title, new Action(this.Decline));
    }

    /// <summary>
    /// Reverses the override: here button 0 opens the shop, and the popup closes through
    /// CloseWithHighSound.
    /// </summary>
    protected virtual void ChooseZeroFinish(int buttonIndex)
    {
        SoundManager.PlaySE(3, false);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 0)
        {
            // Attached before closing, so the shop opens from the close event rather than while
            // the popup is still up.
            base.Closed += PopupLackCube.OpenShopOnClosed;
        }
        this.CloseWithHighSound();
    }

    protected virtual void ChooseOneCancel(int buttonIndex)
    {
        SoundManager.PlaySE(3, false);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 1)
        {
            base.Closed += PopupLackCube.OpenShopAfterClose;
        }
        this.CancelAndClose();
    }

    protected virtual void ChooseOneCancelFade(int buttonIndex)
    {
        SoundManager.PlaySE(4, true);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 1)
        {
            base.Closed += PopupLackCube.OpenShopAfterClose;
        }
        this.DismissQuietly();
    }

    /// <summary>
    /// Accept runs OnButtonPressed(1): it plays sound 2, attaches OpenShopOnClosed, then closes
    /// through OnEnter. Decline passes 0, so the popup closes without opening the shop.
    /// </summary>
    protected override void OnButtonPressed(int buttonIndex)
    {
        SoundManager.PlaySE(2, false);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 1)
        {
            base.Closed += PopupLackCube.OpenShopOnClosed;
        }
        // Closing right away means that any button press ends the popup.
        this.OnEnter();
    }

    protected virtual void ChooseOneEnter(int buttonIndex)
    {
        SoundManager.PlaySE(3, false);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 1)
        {
            base.Closed += PopupLackCube.OpenShopOnClosed;
        }
        this.OnEnter();
    }

    /// <summary>
    /// Like ChooseOneEnter, but button 0 opens the shop and a different sound id plays.
    /// </summary>
    protected virtual void ChooseZeroEnter(int buttonIndex)
    {
        SoundManager.PlaySE(5, true);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 0)
        {
            base.Closed += PopupLackCube.OpenShopOnClosed;
        }
        this.OnEnter();
    }

    protected virtual void ChooseZeroCancel(int buttonIndex)
    {
        SoundManager.PlaySE(0, false);
        base.OnButtonPressed(buttonIndex);
        if (buttonIndex == 0)
        {
            base.Closed += PopupLackCube.OpenShopAfterClose;
        }
        this.DismissQuietly();
    }

    /// <summary>
    /// Plays the same sound as DismissQuietly and then closes.
    /// </summary>
    public void OnEnter()
    {
        SoundManager.PlaySE(6, false);
        Close();
    }

    private void AcceptOnClose()
    {
        this.OnButtonPressed(1);
    }
}
