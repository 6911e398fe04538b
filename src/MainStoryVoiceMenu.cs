/*
 * Lets the player delete main-story voice files, either for one army or for all of them. Init sets
 * the title, button layout and home button and then fades in, Start hooks up the army buttons, and
 * OnBack fades out before opening the voice management menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainStoryVoiceMenu : BaseMenu
{
	[SerializeField, Header("--軍ボタングループ")]
	private MenuButtonGroup m_ArmyGroup = null;

	public override void Init( Dictionary<string, object> args )
	{
		base.Init( args );

		CommonUI.ShowTitle( CommonUI.TitleKind.Story , TextLocalizer.GetText( TextCategory.Menu, "mainstory_menu_title", string.Empty ) );
		// ボタン配置
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();

		// フェードイン
		ScreenManager.FadeIn( (System.Action)null );
	}

	// Use this for initialization
	void Start ()
	{
		var addActionIndex = 1;

		m_ArmyGroup.onClickEvent += (buttonIndex) =>
		{
			SoundManager.PlaySE(2u, false);

			// Button indices start at zero while army ids start at one, so button 2 looks up id
			// "3" and deletes "main/3".
			var index = (uint)( buttonIndex + addActionIndex );

			var info = MasterTable<UnionMaster>.GetData( index.ToString() );

			StartCoroutine(VoiceFileUtility.DeleteVoicesCoroutine(info.UnionName + TextLocalizer.GetText(TextCategory.Menu, "voice_union", string.Empty), null, new string[] { "main/" + index.ToString() }));
		};
	}

	public void OnAllDelete()
	{
		SoundManager.PlaySE(2u, false);

		StartCoroutine(VoiceFileUtility.DeleteVoicesCoroutine(TextLocalizer.GetText(TextCategory.Menu, "voice_all_union", string.Empty), null, new string[] { "main" }));
	}

	protected override void OnBack()
	{

		base.OnBack();

		//ボイス管理メニューへ
		System.Action fadeOut = () =>
		{
			UnitySceneManager.LoadMenu( SceneId.VoiceManageMenu, null, false );
		};
		// The scene load runs in the fade-out callback, so it starts only once the fade-out
		// completes.
		ScreenManager.FadeOut( fadeOut );
	}
}
