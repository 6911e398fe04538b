/*
 * Shows the battle-mode selection menu and routes the player onward. Init sets up the title,
 * button layout, home button and the four localized button labels, then starts the tutorial once
 * the screen has faded in. A button touch picks a story type and fades out to the stage-select
 * menu, or to the PvP menu, while Back fades out to the main menu.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;


public class MenuBattleSelect : BaseMenu
{
	const string TXT_KEY_TITLE = "battleselect_title";
	const string TXT_KEY_BTN_MAIN = "battleselect_main";
	const string TXT_KEY_BTN_WEEK = "battleselect_week";
	const string TXT_KEY_BTN_PVP = "battleselect_pvp";
	const string TXT_KEY_BTN_EVENT = "battleselect_event";

	[SerializeField]
	Text m_MainText;

	[SerializeField]
	Text m_EventText;

	[SerializeField]
	Text m_SpecialText;

	[SerializeField]
	Text m_PvPText;
	 
	[SerializeField]
	GameObject m_MainButton;

	//*****************************************************************
	// Public Methods
	//*****************************************************************
	public override void Init( Dictionary<string, object> hash )
	{
		base.Init (hash);

		CommonUI.ShowTitle(CommonUI.TitleKind.Battle, TextLocalizer.GetText(TextCategory.Menu, TXT_KEY_TITLE, string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();

        m_MainText.text = TextLocalizer.GetText(TXT_KEY_BTN_MAIN, string.Empty);
        m_EventText.text = TextLocalizer.GetText(TXT_KEY_BTN_EVENT, string.Empty);
        m_SpecialText.text = TextLocalizer.GetText(TXT_KEY_BTN_WEEK, string.Empty);
        m_PvPText.text = TextLocalizer.GetText(TXT_KEY_BTN_PVP, string.Empty);

		// The tutorial step runs only after the fade-in finishes, and it is given the main button
		// as its target.
		ScreenManager.FadeIn( ()=>{ TutorialManager.TutorialProcessRun(new object[] { m_MainButton }); } );
	}
	/// <summary>
	/// 메인, 이벤트, 특수, PvP 
	/// </summary>
	/// <param name="_index"></param>
	public void OnTouchMainBattle (int _index)
	{
		Dictionary<string,object> hash = new Dictionary<string, object> ();
		// In code order the indexes are 0 Normal, 1 Special, 2 PvP and 3 Event, which differs from
		// the summary's order; any other index does nothing, with no fade and no sound.
		switch (_index)
		{
		case 0:
			hash["type"] = GameConfig.StoryType.Normal;
			ScreenManager.FadeOut( () => { UnitySceneManager.LoadMenu( SceneId.MenuStageBattleSelect, hash, false ); } );
			// The sound plays right away, while the menu load waits for the fade-out callback.
			SoundManager.PlaySE(2u, false);
			break;
		case 1:
			hash["type"] = GameConfig.StoryType.Special;
			ScreenManager.FadeOut( () => { UnitySceneManager.LoadMenu( SceneId.MenuStageBattleSelect, hash, false ); } );
			SoundManager.PlaySE(2u, false);
			break;
		case 2:
			// PvP passes null instead of the story-type hash.
			ScreenManager.FadeOut( () => { UnitySceneManager.LoadMenu( SceneId.MenuPvPBattleSelect, null, false ); } );
			SoundManager.PlaySE(2u, false);
			break;
		case 3:
			hash["type"] = GameConfig.StoryType.Event;
			ScreenManager.FadeOut( () => { UnitySceneManager.LoadMenu( SceneId.MenuStageBattleSelect, hash, false ); } );
			SoundManager.PlaySE(2u, false);
			break;
		}
	}

	protected override void OnBack() 
	{
		base.OnBack ();
		ScreenManager.FadeEnabled = true;
		ScreenManager.FadeOut( () =>  UnitySceneManager.LoadMenu( SceneId.MainMenu, null, true ) );
	}
}
