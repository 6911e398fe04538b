/*
 * Fills a dialog with a title and three texts, and when the popup is destroyed it reports a yes/no
 * result to a callback the caller supplies. Each Show or Open method stores the callback, writes
 * the three texts and passes the title plus one action to the base popup's Open. A button press
 * goes through OnButtonPressed, which stores the pressed index, plays a sound cue chosen by that
 * index and calls Close. OnDestroy later reads the stored index, so the callback gets true only
 * when index 1 was pressed first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupCheckList : PopupBase
{
    /// <summary>
    /// The three Text references are set in the inspector and overwritten on every Show or Open
    /// call, so they hold no state between uses.
    /// </summary>
    [SerializeField]
    [Header("--上側の説明文")]
    private Text m_TopDescription;

    [SerializeField]
    [Header("--下側の説明文")]
    private Text m_BottomDescription;

    [SerializeField]
    [Header("--リストテキスト")]
    private Text m_ListText;

    /// <summary>
    /// Set by every Show or Open method and invoked from OnDestroy with the outcome; when it is
    /// null, no report is made.
    /// </summary>
    private Action<bool> m_OnClose;

    /// <summary>
    /// Written only by OnButtonPressed and the Complete methods, so its default of 0 makes a popup
    /// destroyed without a press report false through OnDestroy.
    /// </summary>
    private int m_SelectedIndex;

    /// <summary>
    /// Has the same effect as SelectNo: it presses index 0, and ShowWithPickFirst passes it as the
    /// action.
    /// </summary>
    private void SelectNoOnPick()
    {
        this.OnButtonPressed(0);
    }

    /// <summary>
    /// Passes SelectYes, so when that action runs, index 1 is pressed and the callback later gets
    /// true.
    /// </summary>
    public void ShowWithSecondConfirm(string title, string topDescription, string bottomDescription, string listText, Action<bool> onClose)
    {
        this.m_OnClose = onClose;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = listText;
        base.Open(title, new Action(this.SelectYes));
    }

    /// <summary>
    /// It is not an override of OnDestroy, so it runs only when called directly or from a subclass.
    /// </summary>
    protected virtual void ReportChoiceOnDestroy()
    {
        base.OnDestroy();
        if (this.m_OnClose != null)
        {
            this.m_OnClose(this.m_SelectedIndex == 1);
        }
    }

    public override void OpenEnd()
    {
        base.OpenEnd();
    }

    /// <summary>
    /// Matches ShowWithFirstOption: it passes SelectNo, which presses index 0, so the report is
    /// false.
    /// </summary>
    public void ShowWithFirstConfirm(string title, string topDescription, string bottomDescription, string listText, Action<bool> onClose)
    {
        this.m_OnClose = onClose;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = listText;
        base.Open(title, new Action(this.SelectNo));
    }

    public void Open(string title, string topDescription, string bottomDescription, string listText, Action<bool> onClose)
    {
        this.m_OnClose = onClose;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = listText;
        // The inline delegate presses index 0, the same as SelectNo.
        base.Open(title, delegate ()
        {
            this.OnButtonPressed(0);
        });
    }

    public void ShowWithFirstOption(string title, string topDescription, string bottomDescription, string listText, Action<bool> onClose)
    {
        this.m_OnClose = onClose;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = listText;
        base.Open(title, new Action(this.SelectNo));
    }

    private void SelectNo()
    {
        this.OnButtonPressed(0);
    }

    /// <summary>
    /// Base handling runs first, and the index is stored before Close so that OnDestroy can read
    /// it. For example, index 1 plays cue 2 and reports true, while index 0 or any other value
    /// plays cue 3 and reports false.
    /// </summary>
    protected override void OnButtonPressed(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 1)
        {
            SoundManager.PlaySE(2u, false);
        }
        else
        {
            SoundManager.PlaySE(3u, false);
        }
        this.Close();
    }

    private void SelectYes()
    {
        this.OnButtonPressed(1);
    }

    public void ShowWithSecondOption(string title, string topDescription, string bottomDescription, string listText, Action<bool> onClose)
    {
        this.m_OnClose = onClose;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = listText;
        base.Open(title, new Action(this.SelectYes));
    }

    /// <summary>
    /// Base cleanup runs before the report. The result is true only when the last stored index is
    /// 1.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (this.m_OnClose != null)
        {
            this.m_OnClose(this.m_SelectedIndex == 1);
        }
    }

    /// <summary>
    /// A variant of OnButtonPressed with other cue ids: index 1 plays cue 0, and any other index
    /// plays cue 7. It is not an override.
    /// </summary>
    protected virtual void CompleteWithCueZero(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 1)
        {
            SoundManager.PlaySE(0u, false);
        }
        else
        {
            SoundManager.PlaySE(7u, false);
        }
        this.Close();
    }

    public void ShowWithPickFirst(string title, string topDescription, string bottomDescription, string listText, Action<bool> onClose)
    {
        this.m_OnClose = onClose;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = listText;
        base.Open(title, new Action(this.SelectNoOnPick));
    }

    /// <summary>
    /// Like the OpenEnd override and the other HandleOpenEnd methods, it only forwards to the base
    /// OpenEnd.
    /// </summary>
    public virtual void HandleOpenEndSecond()
    {
        base.OpenEnd();
    }

    /// <summary>
    /// The inverse of OnDestroy. A popup that was never pressed has index 0, so it reports true
    /// here but false through OnDestroy.
    /// </summary>
    protected virtual void ReportDeclineOnDestroy()
    {
        base.OnDestroy();
        if (this.m_OnClose != null)
        {
            this.m_OnClose(this.m_SelectedIndex == 0);
        }
    }

    /// <summary>
    /// Index 1 plays cue 7 with the flag false; any other index plays cue 0 with the flag true.
    /// </summary>
    protected virtual void CompleteWithCueSeven(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 1)
        {
            SoundManager.PlaySE(7u, false);
        }
        else
        {
            SoundManager.PlaySE(0u, true);
        }
        this.Close();
    }

    private void Start()
    {
    }

    /// <summary>
    /// Tests index 0 instead of 1: index 0 plays cue 6, and anything else, including 1, plays cue 4
    /// with the flag set.
    /// </summary>
    protected virtual void CompleteWithLoopCue(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 0)
        {
            SoundManager.PlaySE(6u, false);
        }
        else
        {
            SoundManager.PlaySE(4u, true);
        }
        this.Close();
    }

    public virtual void HandleOpenEndThird()
    {
        base.OpenEnd();
    }

    /// <summary>
    /// Index 0 plays cue 1; any other index plays cue 6 with the flag set.
    /// </summary>
    protected virtual void CompleteWithLoopingAlert(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 0)
        {
            SoundManager.PlaySE(1u, false);
        }
        else
        {
            SoundManager.PlaySE(6u, true);
        }
        this.Close();
    }

    public virtual void HandleOpenEndFourth()
    {
        base.OpenEnd();
    }

    /// <summary>
    /// Index 0 plays cue 5; any other index plays cue 0.
    /// </summary>
    protected virtual void CompleteWithCueFive(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 0)
        {
            SoundManager.PlaySE(5u, false);
        }
        else
        {
            SoundManager.PlaySE(0u, false);
        }
        this.Close();
    }

    public virtual void HandleOpenEndFifth()
    {
        base.OpenEnd();
    }

    /// <summary>
    /// Index 1 plays cue 3; any other index plays cue 0 with the flag set.
    /// </summary>
    protected virtual void CompleteWithCueThree(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
        this.m_SelectedIndex = buttonIndex;
        if (this.m_SelectedIndex == 1)
        {
            SoundManager.PlaySE(3u, false);
        }
        else
        {
            SoundManager.PlaySE(0u, true);
        }
        this.Close();
    }
}
