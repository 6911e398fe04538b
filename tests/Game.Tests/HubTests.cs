using System;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu hub: the leader, the badges and the banners; the news and their reads; BP recovery;
// the event announcement and the bite mark story that the main menu opens on entry.
public class HubTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static T Field<T>(object owner, string name) => GameHost.Field<T>(owner, name);

	static string UserId => UserSession.CurrentSession.ToString();

	// A registered user starts the game again and taps the title (the login), as BootToMainMenu does,
	// for entries that do not end at the main menu's header.
	static void LogIn(StandInServer server, string nickname)
	{
		string device = Directory.CreateTempSubdirectory("game-test-").FullName;
		Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port, device), nickname, nickname, 1, 1));
		GameHost.ClosePopups();
		GameHost.BootToTitle(server.Port, device).OnClickGameStart();
	}

	static bool HeaderShown(MainMenu menu) => menu != null && Field<Text>(Field<MainMenuHeader>(menu, "m_MainMenuHeader"), "m_UserNameLbl").text == UserSession.UserNickname;

	[Fact]
	public void HubShowsTheLeadersLineTheBadgesAndTheBannerPages()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Kaede");
			Assert.NotNull(menu);
			Assert.Equal(2, Field<MenuBannerList>(menu, "m_BottomBannerList").GetPagingGrid.PageCount);
			// The day's login bonus is in the present box.
			Assert.True(Field<GameObject>(menu, "m_PresentBadge").activeSelf);
			// The news of the first entry; its close lets the leader speak.
			PopupNews news = null;
			Assert.True(EngineHost.RunUntil(() => (news = Find<PopupNews>()) != null, 10));
			news.OnClose();
			MainMenuCommanderSet leader = Field<MainMenuCommanderSet>(menu, "m_CommanderSet");
			Text line = Field<Text>(leader, "m_CommanderSeriflbl");
			Assert.True(EngineHost.RunUntil(() => !string.IsNullOrEmpty(line.text), 10));
			Assert.Contains(line.text, new[] { "Kaede様、おかえりなさいませ", server.LeaderLines[1] });
			// A present given shows its badge on the next visit, with the unread news.
			server.GivePresent(UserId, 1, 0, 10, "gift");
			MainMenu first = menu;
			UnitySceneManager.LoadMenu(SceneId.MainMenu, null, false);
			Assert.True(EngineHost.RunUntil(() => { menu = Find<MainMenu>(); return !ReferenceEquals(menu, first) && HeaderShown(menu) && Field<GameObject>(menu, "m_PresentBadge").activeSelf; }, 20));
			Assert.True(Field<GameObject>(menu, "m_NewsIcon").activeSelf);
			Assert.Equal(2, server.Users.Values.Single().MainMenuVisits);
		}
	}

	// A leader with no lines of its own says one of the default lines when tapped.
	[Fact]
	public void LeaderWithoutLinesSaysADefaultLineWhenTapped()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.LeaderLines.Clear();
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Aoi");
			GameHost.ClosePopups();
			MainMenuCommanderSet leader = Field<MainMenuCommanderSet>(menu, "m_CommanderSet");
			leader.OnClickChara();
			Assert.Contains(Field<Text>(leader, "m_CommanderSeriflbl").text, Field<string[]>(leader, "m_DefaultSerif"));
		}
	}

	[Fact]
	public void NewsItemReadLosesItsBadgeOnTheNextList()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Ren");
			PopupNews news = null;
			Assert.True(EngineHost.RunUntil(() => (news = Find<PopupNews>()) != null && news.GetComponentsInChildren<PopupNewsItem>().Length == 2, 10));
			typeof(PopupNews).GetMethod("OnNewsItemClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(news, new object[] { 0 });
			Assert.True(EngineHost.RunUntil(() => server.NewsRead.TryGetValue(UserId, out var read) && read.Contains(1), 10));
			news.OnClose();
			news.OnClose();
			Assert.True(EngineHost.RunUntil(() => Find<PopupNews>() == null, 10));
			// The news button: the read item has no new badge, the other keeps it.
			menu.OnClickNews();
			PopupNewsItem[] items = null;
			Assert.True(EngineHost.RunUntil(() => Find<PopupNews>() != null && (items = Find<PopupNews>().GetComponentsInChildren<PopupNewsItem>()).Length == 2, 10));
			Assert.Equal(new[] { false, true }, items.Select(i => Field<Image>(i, "m_NewIconImg").gameObject.activeSelf).ToArray());
		}
	}

	static PopupRecovery OpenRecovery(MainMenu menu)
	{
		GameHost.ClosePopups();
		menu.OnClickBPPlus();
		PopupRecovery popup = null;
		Assert.True(EngineHost.RunUntil(() => (popup = Find<PopupRecovery>()) != null, 10));
		return popup;
	}

	// Stones short on the server (two of five): its refusal shows its message; then a held item recovers
	// BP, and the main menu's own header shows the new BP at once.
	[Fact]
	public void BpRecoveryUsesAHeldItem()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999, NewUserBp = 1, NewUserStones = 2 })
		{
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Mio");
			Assert.True(GameHost.PressPopupButton(OpenRecovery(menu), 0));
			PopupMultiSelect message = null;
			Assert.True(EngineHost.RunUntil(() => (message = Find<PopupMultiSelect>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(message, 1));
			Assert.True(EngineHost.RunUntil(() => Find<PopupMultiSelect>() is PopupMultiSelect m && Field<Text>(m, "m_Text").text == "石が足りません。", 10));
			PopupRecovery popup = OpenRecovery(menu);
			// The stones row and the one BP recovery item the user holds.
			Assert.Equal(2, popup.GetComponentsInChildren<PopupRecoveryItem>().Length);
			Assert.True(GameHost.PressPopupButton(popup, 1));
			PopupMultiSelect confirm = null;
			Assert.True(EngineHost.RunUntil(() => (confirm = Find<PopupMultiSelect>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(confirm, 1));
			StandInServer.User user = server.Users.Values.Single();
			Assert.True(EngineHost.RunUntil(() => user.Bp == user.MaxBp && UserSession.CurrentBP == user.MaxBp, 10));
			Assert.Equal(0, server.GachaUserOf(UserId).Items[StandInServer.BpRecoveryItemId]);
			Assert.Equal(2, user.FreeStones);
			Assert.Equal("5/5", Field<Text>(Field<MainMenuHeader>(menu, "m_MainMenuHeader"), "m_BpLbl").text);
		}
	}

	// The header's BP gauge given a second change while the first one's tween still runs: both changes land.
	[Fact]
	public void BpGaugeKeepsBothChangesWhenTheSecondStartsDuringTheFirst()
	{
		GageController gauge = UnityEngine.Object.Instantiate(Resources.Load<GageController>("GageController"));
		gauge.Initialize(1, 5, "1/5");
		gauge.SetValue(2, 0.5f);
		EngineHost.RunUntil(() => false, 0.2f);
		gauge.SetValue(1, 0.5f);
		EngineHost.RunUntil(() => false, 1f);
		Assert.Equal(4, gauge.m_Value);
	}

	[Fact]
	public void BpRecoveryByStonesWithNoStonesShowsTheLackAndSendsNothing()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999, NewUserBp = 1, NewUserStones = 0 })
		{
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Sora");
			Assert.True(GameHost.PressPopupButton(OpenRecovery(menu), 0));
			Assert.True(EngineHost.RunUntil(() => Find<PopupLackCube>() != null, 10));
			EngineHost.RunFrames(30);
			Assert.Null(Find<PopupMultiSelect>());
			Assert.Equal(1, server.Users.Values.Single().Bp);
		}
	}

	[Fact]
	public void EventAnnouncementIsMarkedSeenAndNotShownAgain()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999, EventNotice = StandInServer.EventAnnouncement(3) })
		{
			server.Start();
			LogIn(server, "Yui");
			EventAnnounce announce = null;
			Assert.True(EngineHost.RunUntil(() => { GameHost.TapThroughLoginBonus(); return (announce = Find<EventAnnounce>()) != null; }, 30));
			announce.OnClickEnd();
			Assert.True(EngineHost.RunUntil(() => HeaderShown(Find<MainMenu>()), 20));
			Assert.Contains(3u, server.MoviesViewed[UserId]);
			EngineHost.RunFrames(60);
			Assert.Null(Find<EventAnnounce>());
		}
	}

	[Fact]
	public void BiteMarkStoryPlaysOnEntryAndIsReportedFinished()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999, NewUserBiteMark = "skinship_001" })
		{
			server.Start();
			LogIn(server, "Aoi");
			StoryScenario scenario = null;
			Assert.True(EngineHost.RunUntil(() => { GameHost.TapThroughLoginBonus(); return (scenario = Find<StoryScenario>()) != null; }, 30));
			EngineHost.RunFrames(60);
			// Tapped through to the story's end, back to the main menu, which reports the bite mark finished.
			Assert.True(EngineHost.RunUntil(() => { if (scenario != null) scenario.OnTouchTextEria(); return HeaderShown(Find<MainMenu>()); }, 30));
			Assert.Equal("", server.BiteMarks[UserId]);
		}
	}
}
