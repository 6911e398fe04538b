/*
 * Builds a scrollable credits screen. Init splits the localized staff-roll text into blocks at
 * blank lines, clones one CreditItem per block, and stacks them downward below the header. It then
 * sizes the scroll content to fit and fades in, handing SetTutorial to the fade so the tutorial
 * runs on the scroll object. Backing out fades out and loads the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OptionCredit : BaseMenu 
{
	// スクロールContent
	[Header("--スクロールContent")]
	[SerializeField] RectTransform m_Content;

	[Header("--クレジットタイトル")] [SerializeField] Text m_Title;

	[SerializeField] CreditItem m_ItemOrigin;
	

	/* クレジットヘッダ */
	[Header("--クレジットヘッダ")]
	[SerializeField] RectTransform m_Header;


	private DelimitedText[] m_Info;
	
	//--Option Tutorial
	[SerializeField] GameObject m_ScrollObj;
	
	const string LABEL_CREDIT_TITLE 				= "option_credit_title";
	const string LABEL_CREDIT_STAFFCREDIT 			= "option_credit_staffcredit";
	const string LABEL_CREDIT_STAFFROLL 			= "option_credit_staffroll";
	const string _LABEL_SEPARATOR = "\n\n";
	const string LABEL_CREDIT_SEPARATION 			= "option_credit_separation";
	const float MARGIN = 22.0f;
	
	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeEnabled = true;
		// The scene change is passed as the fade-out callback rather than called directly.
		ScreenManager.FadeOut(new System.Action(LoadMainMenu));
	}
	
    public override void Init(Dictionary<string, object> dicParam)
    {
        base.Init(dicParam);
        CommonUI.ShowHome();
        CommonUI.Show(CommonUI.MenuKind.Story);
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
        CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(LABEL_CREDIT_TITLE, string.Empty));
        CommonUI.HideFooter();

        // RemoveEmptyEntries drops empty pieces, so runs of extra blank lines create no empty
        // credit items.
        var list = TextLocalizer.GetText(LABEL_CREDIT_STAFFROLL, string.Empty).Split(new string[]{_LABEL_SEPARATOR}, System.StringSplitOptions.RemoveEmptyEntries);

	    // Items are placed downward from just under the header, so posY only gets more negative.
	    float posY = -m_Header.sizeDelta.y;
        int num = list.Length;
        var cstrDevider = TextLocalizer.GetText(LABEL_CREDIT_SEPARATION, string.Empty);

        for (var i = 0; i < num; i++)
        {
	        var info = new DelimitedText();
	        info.SplitRows(list[i], cstrDevider);

	        var stuff = Instantiate(m_ItemOrigin, m_Content);
	        NumberFormatter.ResetTransform(stuff.transform);
	        stuff.Set(info);

	        stuff.gameObject.transform.localPosition = new Vector3(stuff.gameObject.transform.localPosition.x, posY,
		        stuff.gameObject.transform.localPosition.z);
	        // CurrentY is read after Set; with a 100 header and a 300 item, the item sits at -100
	        // and posY becomes -422.
	        posY -= stuff.CurrentY + MARGIN;
        }

	    float contentHeight = posY;
	    // Adding MARGIN back removes the trailing gap: one 300 item under a 100 header gives
	    // height -(-422 + 22) = 400.
	    m_Content.sizeDelta = new Vector2(m_Content.localPosition.x, -(contentHeight + MARGIN));

	    ScreenManager.FadeIn(SetTutorial);
    }


	void SetTutorial()
	{
		TutorialManager.TutorialProcessRun(m_ScrollObj);
	}
	
	static void LoadMainMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
	}
	
}
