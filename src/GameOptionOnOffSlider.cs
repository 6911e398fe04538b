/*
 * Sets up a two-state on/off option row: it localizes the on/off labels and the title, moves the
 * slider to a position derived from a bool, and forwards slider changes to a caller's callback.
 * Init and the ConfigureOption methods all do this same setup and differ only in whether the label
 * loop starts at index 0 or 1. The other public members pass a sound-effect id or a float straight
 * through to m_Slider.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameOptionOnOffSlider : MonoBehaviour
{
    /// <summary>
    /// Localization keys paired by index with OnOffDefaultTexts and m_Texts: index 0 is the on
    /// label and index 1 is the off label.
    /// </summary>
    private static readonly string[] OnOffTextKeys = new string[]
    {
        "option_gameoption_on",
        "option_gameoption_off"
    };
    /// <summary>
    /// Fallback texts passed to TextLocalizer.GetText alongside the key at the same index.
    /// </summary>
    private static readonly string[] OnOffDefaultTexts = new string[]
    {
        "ON",
        "OFF"
    };

    [SerializeField]
    [Header("--タイトル")]
    private Text m_TextTitle;

    [SerializeField]
    [Header("--スライダー")]
    private UtilSlider m_Slider;

    /// <summary>
    /// Label objects for the two states; their order must match OnOffTextKeys.
    /// </summary>
    [Header("--テキスト")]
    [SerializeField]
    private Text[] m_Texts;

    public void ConfigureOption1(string titleKey, bool isOn, Action<float> callback, string defaultTitle = "")
    {
        // Starts at index 1, so only the off label is set and m_Texts[0] keeps whatever text it
        // already had.
        for (int i = m_Texts.Length, j = 1; j < i; j++)
        {
            m_Texts[j].text = TextLocalizer.GetText(OnOffTextKeys[j], OnOffDefaultTexts[j]);
        }
        m_TextTitle.text = TextLocalizer.GetText(titleKey, defaultTitle);
        // The value is set before the listener is attached, so this initial assignment does not
        // invoke callback.
        m_Slider.CachedSlider.value = AngleMath.ToSliderValue(isOn);
        // Each call adds another listener and keeps earlier ones, so configuring the same row
        // twice makes callback run twice per change.
        m_Slider.CachedSlider.onValueChanged.AddListener(delegate (float value)
        {
            callback(value);
        });
    }

    /// <summary>
    /// Write-only, with the same effect as the SetSliderValue methods.
    /// </summary>
    public float OffValue { set { m_Slider.SeOffValueChange(value); } }

    public void setSe(uint seId)
    {
        m_Slider.SoundEffectId = seId;
    }

    public void SetSliderValue2(float value)
    {
        m_Slider.SeOffValueChange(value);
    }

    public void SetSliderValue3(float value)
    {
        m_Slider.SeOffValueChange(value);
    }

    public void SetSliderValue1(float value)
    {
        m_Slider.SeOffValueChange(value);
    }

    public void ConfigureOption2(string titleKey, bool isOn, Action<float> callback, string defaultTitle = "")
    {
        for (int i = m_Texts.Length, j = 1; j < i; j++)
        {
            m_Texts[j].text = TextLocalizer.GetText(OnOffTextKeys[j], OnOffDefaultTexts[j]);
        }
        m_TextTitle.text = TextLocalizer.GetText(titleKey, defaultTitle);
        m_Slider.CachedSlider.value = AngleMath.ToSliderValue(isOn);
        m_Slider.CachedSlider.onValueChanged.AddListener(delegate (float value)
        {
            callback(value);
        });
    }

    public void SetSelectedIndex2(uint seId)
    {
        m_Slider.SoundEffectId = seId;
    }

    public void SetSliderValue4(float value)
    {
        m_Slider.SeOffValueChange(value);
    }

    public void SetSliderValue5(float value)
    {
        m_Slider.SeOffValueChange(value);
    }

    public void ConfigureOption3(string titleKey, bool isOn, Action<float> callback, string defaultTitle = "")
    {
        // Starts at index 0, so both the on and off labels are localized.
        for (int i = m_Texts.Length, j = 0; j < i; j++)
        {
            m_Texts[j].text = TextLocalizer.GetText(OnOffTextKeys[j], OnOffDefaultTexts[j]);
        }
        m_TextTitle.text = TextLocalizer.GetText(titleKey, defaultTitle);
        m_Slider.CachedSlider.value = AngleMath.ToSliderValue(isOn);
        m_Slider.CachedSlider.onValueChanged.AddListener(delegate (float value)
        {
            callback(value);
        });
    }

    public void ConfigureOption4(string titleKey, bool isOn, Action<float> callback, string defaultTitle = "")
    {
        for (int i = m_Texts.Length, j = 1; j < i; j++)
        {
            m_Texts[j].text = TextLocalizer.GetText(OnOffTextKeys[j], OnOffDefaultTexts[j]);
        }
        m_TextTitle.text = TextLocalizer.GetText(titleKey, defaultTitle);
        m_Slider.CachedSlider.value = AngleMath.ToSliderValue(isOn);
        m_Slider.CachedSlider.onValueChanged.AddListener(delegate (float value)
        {
            callback(value);
        });
    }

    public void SetSelectedIndex3(uint seId)
    {
        m_Slider.SoundEffectId = seId;
    }

    /// <summary>
    /// Same setup as ConfigureOption3: every label is localized from index 0, then the title,
    /// initial value and listener are set.
    /// </summary>
    public void Init(string titleKey, bool isOn, Action<float> callback, string defaultTitle = "")
    {
        for (int i = m_Texts.Length, j = 0; j < i; j++)
        {
            m_Texts[j].text = TextLocalizer.GetText(OnOffTextKeys[j], OnOffDefaultTexts[j]);
        }
        m_TextTitle.text = TextLocalizer.GetText(titleKey, defaultTitle);
        m_Slider.CachedSlider.value = AngleMath.ToSliderValue(isOn);
        m_Slider.CachedSlider.onValueChanged.AddListener(delegate (float value)
        {
            callback(value);
        });
    }
}
