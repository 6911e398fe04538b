/*
 * Shows a popup of sort buttons, highlights the current sort type, and reports a chosen type back
 * to the caller. Open stores the type and callback and paints the buttons. OnClick records a pick,
 * repaints and closes, while ClosePopup closes without a pick. The callback runs only in
 * OnDestroy, after base teardown, and only when the result is Enter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupFriendListSort : PopupBase
{
    private enum PopupResult
    {
        Close,
        Enter
    }

    /// <summary>
    /// Defaults to Close, so a popup destroyed without a click never invokes the callback.
    /// </summary>
    private PopupFriendListSort.PopupResult m_Result;

    [SerializeField]
    private Button[] m_Buttons;

    [SerializeField]
    private Text[] m_Labels;

    private Action<int> m_Callback;

    private int m_SortType;

    [SerializeField]
    private UnityUIAtlas m_UIAtlas;

    private const string SelectedSpriteName = "com_btn_m_off_yellow";

    private const string UnselectedSpriteName = "com_btn_m_off_white";

    private static readonly Color32 SelectedColor = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);

    private static readonly Color32 UnselectedColor = new Color32(80, 80, 80, byte.MaxValue);

    private void UpdateButtons()
    {
        for (int i = 0; i < this.m_Buttons.Length; i++)
        {
            // Sort types are 1-based against 0-based buttons: sortType 2 highlights and disables
            // button 1, while 0 or an out-of-range type highlights none. m_Labels must be at least
            // as long as m_Buttons.
            if (this.m_SortType - 1 == i)
            {
                this.m_Buttons[i].enabled = false;
                ImageExtensions.SetSpriteFromAtlas(this.m_Buttons[i].GetComponent<Image>(), this.m_UIAtlas, "com_btn_m_off_yellow", false);
                this.m_Labels[i].color = PopupFriendListSort.SelectedColor;
            }
            else
            {
                this.m_Buttons[i].enabled = true;
                ImageExtensions.SetSpriteFromAtlas(this.m_Buttons[i].GetComponent<Image>(), this.m_UIAtlas, "com_btn_m_off_white", false);
                this.m_Labels[i].color = PopupFriendListSort.UnselectedColor;
            }
        }
    }

    public void OnClick(int index)
    {
        // The index is stored as the sort type itself, so it goes through the same minus-one match
        // in UpdateButtons.
        this.m_SortType = index;
        this.UpdateButtons();
        SoundManager.PlaySE(2u, false);
        this.m_Result = PopupFriendListSort.PopupResult.Enter;
        this.Close();
    }

    public void ClosePopup()
    {
        SoundManager.PlaySE(6u, false);
        this.m_Result = PopupFriendListSort.PopupResult.Close;
        this.Close();
    }

    public void Open(string title, int sortType, Action<int> callback)
    {
        this.m_SortType = sortType;
        this.m_Callback = callback;
        this.UpdateButtons();
        ScreenManager.FadeActive = true;
        base.gameObject.SetActive(true);
        // ClosePopup is passed to the base Open as its close action, which records a Close result.
        base.Open(title, new Action(this.ClosePopup));
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (this.m_Result == PopupFriendListSort.PopupResult.Enter)
        {
            if (this.m_Callback != null)
            {
                this.m_Callback(this.m_SortType);
            }
        }
    }
}
