using System;
using System.IO;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The first-visit guides after the tutorial (TutorialManager.SeccondTutorialRun, BeginnerMissionTutorial):
// each shown once, its flag sent with tutorial/dialogProgress and carried by the next login.
public class GuideTests : IDisposable
{
	public void Dispose()
	{
		GameHost.ClosePopups();
		EngineHost.Reset();
	}

	static T WaitFor<T>(float seconds = 30) where T : Component
	{
		T found = null;
		Assert.True(EngineHost.RunUntil(() => (found = UnityEngine.Object.FindObjectOfType<T>()) != null, seconds), "no " + typeof(T).Name);
		return found;
	}

	static string CloseGuide()
	{
		PopupDescription guide = WaitFor<PopupDescription>();
		Assert.True(EngineHost.RunUntil(() => !guide.IsInteractive && !ScreenManager.FadeEnabled, 10));
		string text = GameHost.Field<Text>(guide, "m_TitleText").text;
		guide.OnClickOK();
		EngineHost.RunFrames(30);
		return text;
	}

	// The app started again on the device and logged in, past the login bonus, to the main menu; then the chart.
	static void LogInAndOpenChart(StandInServer server, string device)
	{
		GameHost.BootToTitle(server.Port, device).OnClickGameStart();
		Assert.True(EngineHost.RunUntil(() => { GameHost.TapThroughLoginBonus(); return UnityEngine.Object.FindObjectOfType<MainMenu>() != null; }, 40));
		EngineHost.RunFrames(60);
		GameHost.ClosePopups();
		typeof(MainMenu).GetMethod("OnClickInfoButton", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
			.Invoke(UnityEngine.Object.FindObjectOfType<MainMenu>(), new object[] { 5 });
		WaitFor<MenuStoryCorrelation>();
	}

	// A new user (server with the tutorial ended and no guide seen) registered on the device, then its
	// first login: the beginner missions and their guide (tutorialNo 99), closed.
	static MissionMenuBeginner FirstLoginToBeginnerMissions(StandInServer server, string device)
	{
		server.Start();
		Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port, device), "Mio", "Mio", 3, 3));
		GameHost.ClosePopups();
		GameHost.BootToTitle(server.Port, device).OnClickGameStart();
		MissionMenuBeginner missions = WaitFor<MissionMenuBeginner>();
		Assert.Equal("ビギナーミッション", CloseGuide());
		return missions;
	}

	[Fact]
	public void GuideShowsOnceAndNotAgainAfterANewLogin()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999, NewUserGuides = 0 })
		{
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			FirstLoginToBeginnerMissions(server, device);
			StandInServer.User user = Assert.Single(server.Users.Values);
			Assert.True(server.GuidesOf(user).BeginnerMission);
			GameHost.ClosePopups();
			// The next login goes to the main menu; the chart's first visit shows its guide, whose flag the server keeps.
			LogInAndOpenChart(server, device);
			Assert.Equal("相関図", CloseGuide());
			Assert.True(server.GuidesOf(user).Seen[(int)TutorialManager.GuardStep.StoryCorrelation]);
			GameHost.ClosePopups();
			// After a new login the chart opens with no guide.
			LogInAndOpenChart(server, device);
			EngineHost.RunFrames(180);
			Assert.Null(UnityEngine.Object.FindObjectOfType<PopupDescription>());
			Assert.Equal(3, user.Logins);
		}
	}

	// Back from the beginner missions, the chara download (dlType 4) is left at its notice, as a player who
	// closes the app there; the next login finishes it (the notice once, its OK) and goes on past the login
	// bonus to the main menu, and the login after that goes straight there.
	[Fact]
	public void LoginAfterACharaDownloadLeftAtItsNoticeReachesTheMainMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999, NewUserGuides = 0 })
		{
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			MissionMenuBeginner missions = FirstLoginToBeginnerMissions(server, device);
			typeof(MissionMenuBase).GetMethod("OnBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(missions, null);
			WaitFor<DownloadScene>();
			WaitFor<PopupMultiSelect>();
			Assert.Equal(1, PlayerPrefsStore.GetIntPref(CacheDownloadKind.ResourcesDownloading, 0));
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			WaitFor<DownloadScene>();
			Assert.True(GameHost.PressPopupButton(WaitFor<PopupMultiSelect>(), 0));
			Assert.True(EngineHost.RunUntil(() => { GameHost.TapThroughLoginBonus(); return UnityEngine.Object.FindObjectOfType<MainMenu>() != null; }, 60));
			Assert.Equal(0, PlayerPrefsStore.GetIntPref(CacheDownloadKind.ResourcesDownloading, 0));
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<DownloadScene>() != null || UnityEngine.Object.FindObjectOfType<MainMenu>() != null, 30));
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainMenu>());
		}
	}
}
