/*
 * Drives the options popup reached from the main menu's option button, against a local server.
 * Start boots to the main menu and closes the popups the boot leaves open; Open invokes the main
 * menu's private option handler and returns the popup it made. Press opens a fresh popup every
 * time, presses one entry through its button group and waits until the target is active and the
 * popup gone, and Back invokes BaseMenu's private OnBack and waits for the main menu. Tests read
 * private fields through Field and move settings through Slide, then check the session, the save
 * file, the server or the web view.
 */
using System;
using System.Linq;
using System.Reflection;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The options job, from the main menu's option button: the popup's entries (menus, popups opened once
// it has closed, the entries hidden in review), the game settings (saved on decision, undone by back),
// the credits, the help web view with the FAQ and site addresses, and the opening movie.
public class OptionsTests : IDisposable
{
	/// <summary>
	/// Only the engine is reset here; each test disposes its own server in a using block.
	/// </summary>
	public void Dispose() => EngineHost.Reset();

	// The OptionMenuItem entries that the tests press or look at.
	const int GameOption = 1, Credit = 8, News = 9, Help = 10, Question = 11, OfficialSite = 12, DataTakeOver = 13, Sns = 15, Opening = 16;

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static T Field<T>(object owner, string name) => GameHost.Field<T>(owner, name);

	/// <summary>
	/// inReview becomes the server's InReviewStatus; 1 puts the session in the InReview
	/// environment, as the review test checks.
	/// </summary>
	static StandInServer Start(uint inReview = 0)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = inReview, NewUserTutorialProgress = 999999 };
		server.Start();
		Assert.NotNull(GameHost.BootToMainMenu(server.Port, "Opt"));
		GameHost.ClosePopups();
		return server;
	}

	// The main menu's option button.
	static PopupOptionMain Open()
	{
		// One frame for the popup to appear; null comes back if it has not.
		typeof(MainMenu).GetMethod("OnClickOption", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<MainMenu>(), null);
		EngineHost.RunFrames(1);
		return Find<PopupOptionMain>();
	}

	// The popup's entry, pressed through its button group, and what it opens.
	static T Press<T>(int entry) where T : Component
	{
		// Open runs anew for every press, so each press starts from a new popup.
		Assert.True(GameHost.PressPopupButton(Open(), entry));
		T shown = null;
		// Also waiting for PopupOptionMain to be gone shows that the target opens only after the
		// option popup has closed.
		Assert.True(EngineHost.RunUntil(() => (shown = Find<T>()) != null && shown.gameObject.activeInHierarchy && Find<PopupOptionMain>() == null, 20));
		return shown;
	}

	static void Back(BaseMenu menu)
	{
		typeof(BaseMenu).GetMethod("OnBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
		// A destroyed Unity object compares equal to null, so menu == null holds once OnBack has
		// removed it.
		Assert.True(EngineHost.RunUntil(() => menu == null && Find<MainMenu>() != null && Find<MainMenu>().gameObject.activeInHierarchy, 20));
	}

	/// <summary>
	/// Writes the slider's value directly, so the slider's change listeners run as they would for a
	/// drag.
	/// </summary>
	static void Slide(Component setting, float value) => Field<UtilSlider>(setting, "m_Slider").CachedSlider.value = value;

	/// <summary>
	/// activeSelf checks the entry's own flag, whatever its parents are.
	/// </summary>
	static bool ShownInPopup(PopupOptionMain popup, int entry) => Field<MenuButtonGroup>(popup, "m_ButtonGroup").GetContent(entry).gameObject.activeSelf;

	[Fact]
	public void EntriesOpenTheirMenusOrTheirPopupsOnceTheOptionPopupHasClosed()
	{
		using (StandInServer server = Start())
		{
			PopupOptionMain popup = Open();
			Assert.Equal("ゲーム設定", Field<MenuButtonGroup>(popup, "m_ButtonGroup").GetContent(GameOption).GetComponentInChildren<Text>().text);
			// Outside review all three of these entries are visible.
			Assert.True(new[] { Question, DataTakeOver, Sns }.All(entry => ShownInPopup(popup, entry)));
			GameHost.ClosePopups();
			// Popups are closed between presses so the next Open starts from the main menu alone.
			Press<PopupNews>(News);
			GameHost.ClosePopups();
			// Credits is a menu rather than a popup, so it is left through Back.
			Back(Press<OptionCredit>(Credit));
		}
	}

	[Fact]
	public void InReviewThePopupHidesTheAccountAndSnsEntries()
	{
		using (StandInServer server = Start(inReview: 1))
		{
			Assert.Equal(ServerEnvironment.InReview, UserSession.CurrentEnvironment);
			PopupOptionMain popup = Open();
			// With a predicate, DoesNotContain fails if any of the three entries is shown.
			Assert.DoesNotContain(new[] { Question, DataTakeOver, Sns }, entry => ShownInPopup(popup, entry));
			// GameOption and Opening stay visible in review.
			Assert.True(ShownInPopup(popup, GameOption) && ShownInPopup(popup, Opening));
		}
	}

	[Fact]
	public void SettingsChangedAreSavedOnDecisionAndTheSoundFollows()
	{
		using (StandInServer server = Start())
		{
			OptionGameOption menu = Press<OptionGameOption>(GameOption);
			// The sliders are only touched after m_LocalPushInfo is set.
			Assert.True(EngineHost.RunUntil(() => Field<MenuPanelData>(menu, "m_LocalPushInfo") != null, 20));
			GameOptionParameterSlider[] volumes = Field<GameOptionParameterSlider[]>(menu, "m_Prms");
			GameOptionOnOffSlider[] switches = Field<GameOptionOnOffSlider[]>(menu, "m_Flgs");
			// The first volume slider set to 40 is read as Interval 40 on save, and the back test
			// shows Interval changing from it at once.
			Slide(volumes[0], 40);
			Slide(volumes[1], 0);
			Slide(volumes[2], 70);
			Slide(switches[0], 0);
			Slide(switches[1], 0);
			// The main menu's music plays on at the new volume.
			Assert.Equal(0.4f, Field<CriAtomSource>(Field<MusicPlayer>(Find<Music>(), "bgmPlayer"), "source").volume, 3);
			Field<UtilButton>(menu, "m_ButonDecision").m_OnClick.Invoke();
			string user = UserSession.CurrentSession.ToString();
			// The server keeps a flag per user id string; the wait passes only when this user's
			// flag is 0.
			Assert.True(EngineHost.RunUntil(() => server.OptionReceiveFlags.TryGetValue(user, out uint flag) && flag == 0, 20));
			// Saved on the device: a fresh store reads the new values back from the save file.
			var reread = new PreferenceStore();
			bool? loaded = null;
			reread.LoadAlias(ok => loaded = ok);
			Assert.True(EngineHost.RunUntil(() => loaded != null, 10) && loaded == true);
			// Threshold follows the second switch, as the back test also relies on, so it reads 0
			// here.
			Assert.Equal(new uint[] { 40, 0, 70, 0 }, new[] { reread.Interval, reread.Quota, reread.Timeout, reread.Threshold });
		}
	}

	[Fact]
	public void SettingsLeftByBackWithoutDecidingKeepTheOldValues()
	{
		using (StandInServer server = Start())
		{
			// The old values are taken before the menu opens, to compare after Back.
			uint bgm = UserSession.GetGameOptionData().Interval, bp = UserSession.GetGameOptionData().Threshold;
			OptionGameOption menu = Press<OptionGameOption>(GameOption);
			Assert.True(EngineHost.RunUntil(() => Field<MenuPanelData>(menu, "m_LocalPushInfo") != null, 20));
			Slide(Field<GameOptionParameterSlider[]>(menu, "m_Prms")[0], 10);
			// 1 - bp flips the switch, 0 to 1 or 1 to 0, so the value changes whatever it was.
			Slide(Field<GameOptionOnOffSlider[]>(menu, "m_Flgs")[1], 1 - bp);
			// Sliding changes the session's data at once, so Back must undo it.
			Assert.Equal(10u, UserSession.GetGameOptionData().Interval);
			Back(menu);
			Assert.Equal(bgm, UserSession.GetGameOptionData().Interval);
			Assert.Equal(bp, UserSession.GetGameOptionData().Threshold);
			// Nothing is sent to the server without the decision button.
			Assert.Empty(server.OptionReceiveFlags);
		}
	}

	[Fact]
	public void CreditsListTheStaffRollRows()
	{
		using (StandInServer server = Start())
		{
			OptionCredit menu = Press<OptionCredit>(Credit);
			// Only CreditItem components under m_Content count as rows.
			CreditItem[] rows = Field<RectTransform>(menu, "m_Content").GetComponentsInChildren<CreditItem>();
			Assert.Equal(2, rows.Length);
			// The first row fills all three text fields, in centre, left, right order.
			Assert.Equal(new[] { "スタッフ", "プロデューサー\nディレクター", "Producer 1\nDirector 1" },
				new[] { "m_txtCenter", "m_txtLeft", "m_txtRight" }.Select(name => Field<Text>(rows[0], name).text));
			Assert.Equal("Composer 1", Field<Text>(rows[1], "m_txtRight").text);
			Back(menu);
		}
	}

	[Fact]
	public void HelpShowsTheWebViewUntilClosedAndFaqAndSiteOpenTheBrowser()
	{
		using (StandInServer server = Start())
		{
			PopupOptionHelp help = Press<PopupOptionHelp>(Help);
			// The help entry loads its page in the web view and shows it.
			Assert.Equal("https://cdn.help-portal.example/webview/help/", WebMediator.url);
			Assert.True(WebMediator.visible);
			Assert.IsType<UtilWebViewBuiltIn>(SingletonMonoBehaviour<WebviewManager>.Instance.webview);
			help.OnClose();
			// OnClose must destroy the popup, drop the manager's web view and hide it.
			Assert.True(EngineHost.RunUntil(() => help == null && SingletonMonoBehaviour<WebviewManager>.Instance.webview == null && !WebMediator.visible, 10));
			Assert.True(GameHost.PressPopupButton(Open(), Question));
			// The FAQ entry hands its address to the browser, recorded by EngineHost as the last
			// opened URL.
			Assert.Equal(GameConfig.FaqUrl, EngineHost.OpenedUrl);
			// The popup must be gone before Open is called again.
			Assert.True(EngineHost.RunUntil(() => Find<PopupOptionMain>() == null, 10));
			Assert.True(GameHost.PressPopupButton(Open(), OfficialSite));
			Assert.Equal(GameConfig.SiteUrl, EngineHost.OpenedUrl);
		}
	}

	[Fact]
	public void HelpPagesStoryLinkOpensTheStoryMenu()
	{
		using (StandInServer server = Start())
		{
			Press<PopupOptionHelp>(Help);
			// A message from the page with the app:/story address must lead to the story menu.
			WebMediator.SendFromPage("app:/story");
			StoryMenuSelect menu = null;
			Assert.True(EngineHost.RunUntil(() => (menu = Find<StoryMenuSelect>()) != null && menu.gameObject.activeInHierarchy, 20));
			// The web view is dropped once the story menu opens.
			Assert.True(EngineHost.RunUntil(() => SingletonMonoBehaviour<WebviewManager>.Instance.webview == null, 10));
		}
	}

	[Fact]
	public void OpeningPlaysTheMovieAndComesBackToTheMainMenu()
	{
		using (StandInServer server = Start())
		{
			MenuMovie movie = Press<MenuMovie>(Opening);
			CriMana.Player player = movie.GetComponent<CriManaMovieMaterial>().player;
			Assert.True(EngineHost.RunUntil(() => player.status == CriMana.Player.Status.Playing, 10));
			Assert.EndsWith("op.usm", player.moviePath);
			// The test gives no input, so the movie must end by itself and return to the main
			// menu.
			Assert.True(EngineHost.RunUntil(() => movie == null && Find<MainMenu>() != null, 20));
		}
	}
}
