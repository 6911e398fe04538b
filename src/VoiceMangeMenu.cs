/// <summary>
/// Serves as a menu of voice-related screens: Init sets up the title, button layout and home
/// button, then fades in. The main-story and event-story buttons play a sound effect and pass a
/// cached static loader to ScreenManager.FadeOut, which loads the matching scene. The card-story
/// button stays on this screen and starts a VoiceFileUtility coroutine instead.
/// </summary>
public class VoiceMangeMenu : BaseMenu
{
	/// <summary>
	/// Static, so all instances share one delegate, created on the first click.
	/// </summary>
	private static System.Action mainStoryCallback;

	private static System.Action eventStoryCallback;

	public VoiceMangeMenu()
	{
	}

	public override void Init(System.Collections.Generic.Dictionary<string, object> OMCFHGKMBMB)
	{
		base.Init(OMCFHGKMBMB);
		CommonUI.ShowTitle(CommonUI.TitleKind.Other, TextLocalizer.GetText(TextCategory.Menu, "voice_manage_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.FadeIn((System.Action)null);
	}

	protected override void OnBack()
	{
		base.OnBack();
		OnMoveTop();
	}

	public void OnClickMainStory()
	{
		SoundManager.PlaySE(2u, false);
		if (mainStoryCallback == null)
		{
			mainStoryCallback = LoadMainStoryVoiceMenu;
		}
		// The scene load is handed to FadeOut as its callback rather than called here directly.
		ScreenManager.FadeOut(mainStoryCallback);
	}

	private static void LoadMainStoryVoiceMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.MainStoryVoiceMenu, null, false);
	}

	private static void LoadEventStoryVoiceMenu()
	{
		UnitySceneManager.LoadMenu(SceneId.EventStoryVoiceMenu, null, false);
	}

	public void OnClickEventStory()
	{
		SoundManager.PlaySE(2u, false);
		if (eventStoryCallback == null)
		{
			eventStoryCallback = LoadEventStoryVoiceMenu;
		}
		ScreenManager.FadeOut(eventStoryCallback);
	}

	public void OnClickCardStory()
	{
		SoundManager.PlaySE(2u, false);
		// Passes the localized label, a null second argument, and the single key "card".
		StartCoroutine(VoiceFileUtility.DeleteVoicesCoroutine(TextLocalizer.GetText(TextCategory.Menu, "voice_all_card_story", string.Empty), null, new string[] { "card" }));
	}
}
