using System;
using UnityEngine;
using UnityEngine.UI;

public class GameOptionParameterSlider : MonoBehaviour
{
    #region Constants
    private const string TextKeyMute = "option_gameoption_button_mute";
    private const string TextKeyPercent = "option_gameoption_parcent";
    private const string DefaultTextMute = "ミュート";
    private const string DefaultPercentFormat = "{0}<size=16>%</size>";
    #endregion

    #region Editor
    [SerializeField]
    [Header("--タイトル")]
    private Text m_TextTitle;

    [SerializeField]
    [Header("--スライダー")]
    private UtilSlider m_Slider;

    [SerializeField]
    [Header("--ボタン")]
    private UtilButton m_Button;

    [SerializeField]
    [Header("--ボタン")]
    private UtilButton m_Button2;

    [SerializeField]
    [Header("--ボタンテキスト")]
    private Text m_TextButton;

    [SerializeField]
    [Header("--ボタンテキスト")]
    private Text m_TextOffButton;

    [SerializeField]
    [Header("--パラメータテキスト")]
    private Text m_TextParcent;

    [SerializeField]
    [Header("--消音ボタン")]
    private SwitchObject m_MuteSwichObj;
    #endregion

    #region HelperVariables
    /// <summary>
    /// Localized format used to display the slider value as a percentage.
    /// </summary>
    private string m_PercentFormat;
    #endregion

    #region Properties
    /// <summary>
    /// Sets the slider value without playing its sound effect.
    /// </summary>
    public float Volume
    {
        set
        {
            m_Slider.SeOffValueChange(value);
        }
    }
    #endregion

    #region BuildInUnityFunctions
    private void Start()
    {
        // This listener is added in Start, which may run after Init, so the two listeners' order
        // is not fixed.
        m_Slider.CachedSlider.onValueChanged.AddListener(value => UpdateParameterText(value));
        m_Button.m_OnClick.AddListener(OnClickMuteButton);
        m_Button2.m_OnClick.AddListener(OnClickMuteButton);
    }
    #endregion

    #region Setup
    /// <summary>
    /// Sets the localized title and button texts, the start value and the callback invoked when the slider changes.
    /// </summary>
    /// <param name="titleKey"></param>
    /// <param name="value"></param>
    /// <param name="onValueChanged"></param>
    /// <param name="defaultTitle"></param>
    public void Init(string titleKey, float value, Action<float> onValueChanged, string defaultTitle = "")
    {
        m_TextButton.text = TextLocalizer.GetText(TextKeyMute, DefaultTextMute);
        if (null != m_TextOffButton)
        {
            // The off-state button is optional and mirrors the mute label.
            m_TextOffButton.text = m_TextButton.text;
        }
        m_TextTitle.text = TextLocalizer.GetText(titleKey, defaultTitle);
        // m_PercentFormat must be set before UpdateParameterText runs; a localized format needs a
        // {0} placeholder.
        m_PercentFormat = TextLocalizer.GetText(TextKeyPercent, DefaultPercentFormat);
        // The text is refreshed directly because setting the slider value fires onValueChanged
        // only when the value changes.
        UpdateParameterText(value);
        m_Slider.CachedSlider.value = value;
        // Each call adds another listener and none is removed, so calling Init again invokes
        // earlier callbacks as well; onValueChanged must not be null.
        m_Slider.CachedSlider.onValueChanged.AddListener(changedValue => onValueChanged.Invoke(changedValue));
    }

    /// <summary>
    /// Assigns the sound effect played by the slider.
    /// </summary>
    /// <param name="soundEffectId"></param>
    public void setSe(uint soundEffectId)
    {
        m_Slider.SoundEffectId = soundEffectId;
    }
    #endregion

    #region Mute
    /// <summary>
    /// Restores full level when muted, otherwise mutes.
    /// </summary>
    private void OnClickMuteButton()
    {
        if (null != m_MuteSwichObj)
        {
            // The indicator is on only at exactly zero, so a muted row jumps to full level (100)
            // and any nonzero value mutes.
            Volume = m_MuteSwichObj.IsOn ? 100f : 0f;
        }
        else
        {
            // Without a mute indicator the state can't be read, so the buttons can only mute.
            Volume = 0f;
        }
    }

    /// <summary>
    /// Shows the value as a percentage and turns the mute indicator on when the value is zero.
    /// </summary>
    /// <param name="value"></param>
    private void UpdateParameterText(float value)
    {
        // value.ToString() is inserted as-is, so the slider range must already be in percent
        // units; a 0..1 slider would show "0.5%".
        m_TextParcent.text = string.Format(m_PercentFormat, value.ToString());
        if (null != m_MuteSwichObj)
        {
            m_MuteSwichObj.IsOn = Mathf.Approximately(value, 0f);
        }
    }
    #endregion
}
