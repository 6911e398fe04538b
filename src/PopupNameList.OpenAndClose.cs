/*
 * Shows a popup with a description and a list of character names, then reports a yes/no result
 * when the popup is destroyed. Open stores the callback and fills the texts. A button press
 * records its index, plays a sound and closes. OnDestroy then passes true only if index 1 was
 * pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupNameList : PopupBase
{
    [Header("--説明文")]
    [SerializeField]
    private Text m_Description;

    [Header("--キャラ名リストテキスト")]
    [SerializeField]
    private Text m_CharasText;

    [SerializeField]
    private SwitchObject m_SwitchObj;

    private System.Action<bool> m_ResultCallback;

    /// <summary>
    /// Starts at 0, so destruction without any press reports false.
    /// </summary>
    private int m_SelectedIndex;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (this.m_ResultCallback != null)
        {
            this.m_ResultCallback(this.m_SelectedIndex == 1);
        }
    }

    protected override void OnButtonPressed(int index)
    {
        base.OnButtonPressed(index);
        this.m_SelectedIndex = index;
        if (this.m_SelectedIndex == 1)
        {
            SoundManager.PlaySE(2u, false);
        }
        else
        {
            SoundManager.PlaySE(3u, false);
        }
        base.Close();
    }

    public void Open(string title, string description, string charaNames, System.Action<bool> onResult, bool switchFlag)
    {
        this.m_ResultCallback = onResult;
        // IsOn takes the on/off flag.
        this.m_SwitchObj.IsOn = switchFlag;
        this.m_Description.text = description;
        this.m_CharasText.text = charaNames;
        // The delegate handed to the base Open acts as a press of button 0, which reports false.
        base.Open(title, delegate
        {
            this.OnButtonPressed(0);
        });
    }
}
