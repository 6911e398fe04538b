/*
 * Sets up one area button in a quest selection list. Init treats a null area, or one whose
 * PossibleFlag is false, as unavailable. An unavailable area disables the Button component and
 * gets off sprites for every star icon and for the button itself. An available area gets one star
 * per entry of Flags and the on button sprite. It also writes the one-based area label and the BP
 * text, and stores num and the callback. OnClickDetail reports the stored index back through that
 * callback.
 */
using System;
using UnityEngine;

using UnityEngine.UI;

public class QuestSelectButton : MonoBehaviour
{
    //-------------------
    private const string TEXT_ID_DETAILSBUTTON = "battlemenu_questselect_details";
    private const string TEXT_ID_AREA = "battlemenu_troopselect_area";
    private const string TEXT_ID_BP = "battlemenu_troopselect_bp_consumption";

    //--------------------
    [SerializeField]
    private Image m_ButtonImage = null;
    [SerializeField]
    private Text m_ButtonAreaText = null;
    [SerializeField]
    private Text m_ButtonBPText = null;
    [SerializeField]
    private Image[] m_IconImage = null;

    [SerializeField]
    private Button m_Button = null;

    [SerializeField]
    private MenuButtonContents m_ButtonContents = null;

    [SerializeField]
    private Text m_TextDetailsButton = null;

    private int m_ButtonNum = 0;

    //Action<int>
    private Action<int> m_OnDetailButtonCallback;

    private string m_ButtonFormat = "btl_btn_area_choice_{0}";
    private string m_MissionFormat = "btl_icon_s_mission_star_{0}";

    public void Init(int num,
        UnityUIAtlas _atlas,
        ScreenModel _area,
        Action<int> onDetailButtonCallback)
    {
        // A null area counts as unavailable, so _area is dereferenced below only after this check
        // or a null test.
        bool oobbConditions = _area != null ? _area.PossibleFlag : false;
        // Only the Button component is disabled, so the button stays visible but does not respond.
        m_Button.enabled = oobbConditions;
        m_ButtonNum = num;
        m_OnDetailButtonCallback = onDetailButtonCallback;
        gameObject.SetActive(true);
        for (int i = 0; i < m_IconImage.Length; i++)
        {
            string spr_name_icon = string.Empty;
            if (oobbConditions)
            {
                // Each star reads the flag at its own index; for example, Flags[1] true gives icon
                // 1 the "on" sprite.
                spr_name_icon = string.Format(m_MissionFormat, (oobbConditions && _area.Flags[i]) ? "on" : "off");
            }
            else
            {
                // The same name the mission format yields for "off", chosen without reading Flags.
                spr_name_icon = "btl_icon_s_mission_star_off";
            }

            ImageExtensions.SetSpriteFromAtlas(m_IconImage[i], _atlas, spr_name_icon, true);
        }

        m_ButtonContents.buttonNum = num;
        string spr_name = string.Format(m_ButtonFormat, (oobbConditions) ? "on" : "off");

        ImageExtensions.SetSpriteFromAtlas(m_ButtonImage, _atlas, spr_name, false);
        // num is zero-based, so area 0 is labeled with the formatted number for 1.
        m_ButtonAreaText.text = string.Format(TextLocalizer.GetText(TEXT_ID_AREA), UserSession.FormatAreaNumber(num + 1).ToString());
        // Bonus points are appended to the label rather than formatted into it; a null area leaves
        // the label alone.
        m_ButtonBPText.text = TextLocalizer.GetText(TEXT_ID_BP) + (_area != null ? _area.BonusPoints.ToString() : string.Empty);

        m_TextDetailsButton.text = TextLocalizer.GetText(TEXT_ID_DETAILSBUTTON);
    }

    public void OnClickDetail()
    {
        SoundManager.PlaySE(1);

        // The callback may be null, in which case the click only plays the sound.
        if (m_OnDetailButtonCallback != null)
        {
            m_OnDetailButtonCallback(m_ButtonNum);
        }
    }
}
