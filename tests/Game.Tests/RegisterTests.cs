using System.Linq;
using System;
using System.IO;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A new user from the title screen: registration, the first download, and (with the saved user)
// the login to the main menu, through the game's own popups and requests.
public class RegisterTests : IDisposable
{
	public void Dispose()
	{
		GameHost.ClosePopups();
		EngineHost.Reset();
	}

	[Fact]
	public void NewUserRegistersThroughTermsAndRegistrationPopups()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			TitleMenu title = GameHost.BootToTitle(server.Port);
			Assert.NotNull(title);
			Assert.True(GameHost.RegisterNewUser(title, "Taro", "Tarou", 3, 7));
			StandInServer.User user = Assert.Single(server.Users.Values);
			Assert.Equal(("Taro", "Tarou", "0307"), (user.UserName, user.Nickname, user.Birthday));
			Assert.Equal(user.Id, UserSession.CurrentSession);
			Assert.Equal(user.LoginHash, UserSession.GetPreferences().Key);
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "save3", "senbura.sav")));
		}
	}

	[Fact]
	public void DownloadAfterRegistrationWritesTheListedFilesIntoTheDownloadFolder()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port), "Hana", "Hana", 12, 24));
			// The download notice's OK starts the first download.
			PopupMultiSelect notice = UnityEngine.Object.FindObjectOfType<PopupMultiSelect>();
			Assert.True(GameHost.PressPopupButton(notice, 0));
			Assert.True(EngineHost.RunUntil(() => server.UserDownloadVersions.ContainsKey(UserSession.CurrentSession.ToString()), 30));
			// Beside them, the story scenarios (scenario/*.txt, read by SpriteLoader.LoadScenario).
			Assert.Equal(new[] { "json/quest_start.json", "text/Menu.json", "text/PushNotification.json" }, server.FilesServed.Where(f => !f.StartsWith("scenario/")).OrderBy(f => f));
			Assert.Contains("scenario/story_0001.txt", server.FilesServed);
			// Stored (encrypted, as the game writes its downloads) under the same path in the download folder.
			Assert.True(new FileInfo(Path.Combine(NumberFormatter.GetDownloadDirectory(), "text", "Menu.json")).Length > 0);
			Assert.Contains("\"path\":\"text/Menu.json\"", File.ReadAllText(ResourceDownloader.SavePath));
			Assert.True(EngineHost.RunUntil(() => PlayerPrefsStore.GetIntPref(CacheDownloadKind.ShortDownloading, 0) == 1, 10));
			// The texts are loaded again after the download, from the downloaded file.
			Assert.True(EngineHost.RunUntil(TextLocalizer.IsTextLoadComplete, 10));
			Assert.Equal("はい", TextLocalizer.GetText("common_yes", "?"));
		}
	}

	// A record of downloaded files whose last line was cut off (the app killed mid-append) is read
	// past that line, and the download runs to its end.
	[Fact]
	public void DownloadRunsPastACutOffLineInTheRecordOfDownloadedFiles()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port), "Mio", "Mio", 6, 1));
			Directory.CreateDirectory(Path.GetDirectoryName(ResourceDownloader.SavePath));
			File.WriteAllText(ResourceDownloader.SavePath, "{\"path\":\"text/Menu.json\",\"ver");
			Assert.True(GameHost.PressPopupButton(UnityEngine.Object.FindObjectOfType<PopupMultiSelect>(), 0));
			Assert.True(EngineHost.RunUntil(() => server.UserDownloadVersions.ContainsKey(UserSession.CurrentSession.ToString()), 30));
			Assert.True(EngineHost.RunUntil(() => PlayerPrefsStore.GetIntPref(CacheDownloadKind.ShortDownloading, 0) == 1, 10));
			Assert.True(EngineHost.RunUntil(TextLocalizer.IsTextLoadComplete, 10));
		}
	}

	[Fact]
	public void SavedUserLogsInToTheMainMenuWithItsHeader()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu menu = GameHost.BootToMainMenu(server.Port, "Kaede");
			Assert.NotNull(menu);
			StandInServer.User user = Assert.Single(server.Users.Values);
			Assert.Equal((1, 1), (user.Logins, user.MainMenuVisits));
			MainMenuHeader header = GameHost.Field<MainMenuHeader>(menu, "m_MainMenuHeader");
			Assert.Equal("Kaede", GameHost.Field<Text>(header, "m_UserNameLbl").text);
			Assert.Equal(user.Bp + "/" + user.MaxBp, GameHost.Field<Text>(header, "m_BpLbl").text);
			Assert.Equal(NumberFormatter.NumericalString(user.FreeStones + user.PaidStones), GameHost.Field<Text>(header, "m_StoneNumLbl").text);
		}
	}

	// The title's data repair: a quick download, then the download scene (tips, the download
	// notice, every file of the list again) and the login.
	[Fact]
	public void RepairFromTheTitleRunsTheDownloadSceneAndLogsIn()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port, device), "Ren", "Ren", 5, 5));
			GameHost.ClosePopups();
			TitleMenu title = GameHost.BootToTitle(server.Port, device);
			Assert.Equal("ID:" + Assert.Single(server.Users.Values).PlayerId, GameHost.Field<Text>(title, "m_UserIdLbl").text);
			title.OnClickRepair();
			// The data repair confirmation's OK: the quick download, then the download scene.
			PopupDataConfirm confirm = null;
			Assert.True(EngineHost.RunUntil(() => (confirm = UnityEngine.Object.FindObjectOfType<PopupDataConfirm>()) != null && !confirm.IsInteractive && !ScreenManager.FadeEnabled, 10));
			confirm.OnClickOk();
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<DownloadScene>() != null, 30));
			PopupMultiSelect notice = null;
			Assert.True(EngineHost.RunUntil(() => (notice = UnityEngine.Object.FindObjectOfType<PopupMultiSelect>()) != null, 30));
			Assert.True(GameHost.PressPopupButton(notice, 0));
			// The download scene fetches the list again (the repair dropped the record of downloaded
			// files), then logs in: the day's first login opens the login bonus on its way to the main menu.
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<LoginBonusMenu>() != null, 60));
			Assert.Equal(new[] { "json/quest_start.json", "json/quest_start.json", "text/Menu.json", "text/Menu.json", "text/PushNotification.json", "text/PushNotification.json" }, server.FilesServed.Where(f => !f.StartsWith("scenario/")).OrderBy(f => f));
			Assert.Equal(1, server.Users[UserSession.CurrentSession].Logins);
			Assert.Equal(0, PlayerPrefsStore.GetIntPref(CacheDownloadKind.ResourcesDownloading, 0));
		}
	}

	// The registration popup's OK stays off until the names fit their lengths (name 1-10, nickname
	// 1-6) and month and day make a date (29 February counts); nothing is sent until then.
	[Fact]
	public void RegistrationOkNeedsNamesOfValidLengthAndARealBirthday()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			GameHost.BootToTitle(server.Port).OnClickGameStart();
			PopupTermsOfService terms = null;
			Assert.True(EngineHost.RunUntil(() => (terms = UnityEngine.Object.FindObjectOfType<PopupTermsOfService>()) != null, 10));
			terms.OnCheckBoxClick();
			terms.OnYesClick();
			PopupUserRegist regist = null;
			Assert.True(EngineHost.RunUntil(() => (regist = UnityEngine.Object.FindObjectOfType<PopupUserRegist>()) != null, 10));
			Func<string, string, string, string, bool> ok = (name, nickname, month, day) =>
			{
				GameHost.Field<InputField>(regist, "m_UserNameInputField").text = name;
				GameHost.Field<InputField>(regist, "m_NickNameInputField").text = nickname;
				GameHost.Field<InputField>(regist, "m_BirthDayMonthInputField").text = month;
				GameHost.Field<InputField>(regist, "m_BirthDayDayInputField").text = day;
				regist.OnValueChanged();
				return GameHost.Field<Button>(regist, "m_OkBtnComponent").enabled;
			};
			Assert.True(ok("Taro", "Tarou", "2", "29"));
			Assert.True(ok("0123456789", "012345", "12", "31"));
			Assert.False(ok("Taro", "Tarou", "2", "30"));
			Assert.False(ok("Taro", "Tarou", "13", "1"));
			Assert.False(ok("Taro", "Tarou", "4", "0"));
			Assert.False(ok("01234567890", "Tarou", "1", "1"));
			Assert.False(ok("Taro", "0123456", "1", "1"));
			Assert.False(ok("   ", "Tarou", "1", "1"));
			Assert.Empty(server.Users);
			// The OK button, wired to OnEnter by the prefab, registers once the fields are right.
			Assert.True(ok("Taro", "Tarou", "3", "7"));
			GameHost.Field<Button>(regist, "m_OkBtnComponent").onClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => server.Users.Count == 1, 10));
		}
	}
}
