/*
 * Shows a popup with a localized title, message and button label. Any button press plays a sound
 * effect and closes it. OnClose, handed to the base Open, takes the same path.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupOptionSnsRecieved : PopupBase
{
    private const string TitleKey = "option_sns_popuptitle";

    private const string MessageKey = "option_sns_getting";

    private const string ButtonKey = "common_ok";

    [SerializeField]
    [Header("--メッセージ")]
    private Text m_TextMessage;

    [SerializeField]
    [Header("--ボタンテキスト")]
    private Text m_TextButton;

    public void Open()
    {
        // The base Open runs first; the message and button texts are filled in after it.
        Open(TextLocalizer.GetText(TitleKey, string.Empty), OnClose);
        m_TextMessage.text = TextLocalizer.GetText(MessageKey, string.Empty);
        m_TextButton.text = TextLocalizer.GetText(ButtonKey, string.Empty);
    }

    protected override void OnButtonPressed(int buttonIndex)
    {
        // The index is ignored, so every button, and OnClose with index 0, gets the same sound and
        // close.
        SoundManager.PlaySE(2u, false);
        Close();
    }

    private void OnClose()
    {
        OnButtonPressed(0);
    }
}
