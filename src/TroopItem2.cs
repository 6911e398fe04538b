/*
 * Fills three UI Text labels with localized strings once at startup, reusing a single looked-up
 * string for both the title and the unit organize button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TroopItem2 : MonoBehaviour
{

    [Header("--タイトル")]
    [SerializeField]
    private Text m_Title;



    [SerializeField]
    [Header("--ユニット編成ボタンテキスト")]
    private Text m_BtnUnitOrganize;

    [SerializeField]
    [Header("--オススメ編成ボタンテキスト")]
    private Text m_BtnRecommendedOrganize;

    private const string TEXT_ID_UNITORGANIZE = "battlemenu_troopselect_unitorganize_title";
    private const string TEXT_ID_BUTTON_RECOMMENDED = "battlemenu_troopselect_recommended";

    /// <summary>
    /// All three serialized Text fields must be assigned in the Inspector, or setting their text
    /// throws here.
    /// </summary>
    void Start()
    {
        // Fetched once and written to two labels, so the title and the button always match.
        string text = TextLocalizer.GetText(TEXT_ID_UNITORGANIZE, string.Empty);

        m_Title.text = text;
        m_BtnUnitOrganize.text = text;

        m_BtnRecommendedOrganize.text = TextLocalizer.GetText(TEXT_ID_BUTTON_RECOMMENDED, string.Empty);
    }
}
