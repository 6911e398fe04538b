using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupUnionSelect : PopupBase
{
    [SerializeField]
    private Text m_UnionText;
    [SerializeField]
    private Text m_DescText;
    /// <summary>
    /// Wraps the caller's parameterless action so that it fits the Closing event's PopupBase
    /// parameter.
    /// </summary>
    private Action<PopupBase> _OnAppear;

    protected override void OnButtonPressed(int cnt)
    {
        base.OnButtonPressed(cnt);

        if (cnt == 1)
        {
            SoundManager.PlaySE(2, false);
            // Only button 1 subscribes the action to Closing before Close runs. Any other index
            // closes the popup without adding it.
            Closing += _OnAppear;
        }
        else
        {
            SoundManager.PlaySE(3, false);
        }

        Close();
    }

    public void Open(string title, string desc, Action act)
    {
        m_UnionText.text = title;
        m_DescText.text = desc;

        _OnAppear = (ppb) => { act(); };

        // The second callback presses button 0, which plays sound 3 and closes without the action.
        this.Open(TextLocalizer.GetText("popup_unionselect_title", string.Empty), () => { this.OnButtonPressed(0); });
    }
}
