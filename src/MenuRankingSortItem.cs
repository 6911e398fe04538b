/*
 * Sets up one button in the ranking sort list: its label, text colour and background sprite depend
 * on its index and on whether it is selected, and the index is stored on the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuRankingSortItem : MonoBehaviour
{
	[SerializeField] private Text m_Title;
	[SerializeField] private Image m_BG;
	[SerializeField] private MenuButtonContents m_Button;
	[SerializeField] private Sprite[] m_ButtonImages;

	private const string m_TitleTemple = "coop_ranking_title";

    private const string TXT_KEY_WAVY = "common_symbol_wavy_full";
    private const string TXT_KEY_MYRANK = "coop_ranking_myrank";

    public void Init(int num, RangeSettingRecord data, bool isSelect)
	{
		string str = TextLocalizer.GetText (m_TitleTemple, string.Empty);
		// Index 0 shows the own-rank label; other rows show the formatted start rank and a wavy
		// symbol, then the end rank only when End is above zero, so End 0 gives an open-ended
		// range.
		m_Title.text = (num == 0 ? TextLocalizer.GetText (TXT_KEY_MYRANK, string.Empty) : string.Format (str, data.Start) + TextLocalizer.GetText (TXT_KEY_WAVY, string.Empty) + (data.End > 0 ? string.Format (str, data.End) : ""));

		Color mTextColor = Color.white;
		// Selected rows get white text and sprite 0, others dark grey text and sprite 1, so
		// m_ButtonImages needs at least two entries.
		ColorUtility.TryParseHtmlString (isSelect ? "#ffffffff" : "#3c3c3cff", out mTextColor);
		m_Title.color = mTextColor;

		m_BG.sprite = m_ButtonImages [isSelect ? 0 : 1];
		m_Button.buttonNum = num;

		gameObject.SetActive (true);
	}
}
