using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The account jobs of the title and the login: a battle left unfinished resumed by the next login
// (battle/battleComeback), the data takeover through the account link page's redirect
// (migration/userLink, migration/dataLink) and the device's push token (common/registPushToken).
public class AccountTests : IDisposable
{
	public void Dispose()
	{
		GameHost.ClosePopups();
		EngineHost.AndroidFields.Clear();
		EngineHost.Reset();
	}

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static void Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

	// The quest battle's start (battle/generator), the app closed mid-battle, then the next login
	// answers the battle's mode and the game goes back into it and reports it.
	[Fact]
	public void LoginGoesBackIntoTheBattleLeftUnfinishedAndReportsIt()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			Assert.NotNull(main);
			string device = Application.persistentDataPath, user = UserSession.CurrentSession.ToString();
			// The user's first deck on the server (battle/questList hands the decks to the game).
			uint[] deck = server.DecksOf(user)[0];
			deck[0] = 1; deck[1] = 3; deck[2] = 4;
			Call(main, "OnClickBattle");
			MenuBattleSelect select = null;
			Assert.True(EngineHost.RunUntil(() => (select = Find<MenuBattleSelect>()) != null && !ScreenManager.FadeEnabled, 20));
			select.OnTouchMainBattle(0);
			MenuStageBattleSelect stage = null;
			Assert.True(EngineHost.RunUntil(() => (stage = Find<MenuStageBattleSelect>()) != null && GameHost.Field<List<PresetParameters>>(stage, "m_questList").Count > 0, 20));
			stage.OnSelectQuest(0, 0);
			PopupHelpSelect help = null;
			Assert.True(EngineHost.RunUntil(() => (help = Find<PopupHelpSelect>()) != null && GameHost.Field<List<FriendUser>>(help, "m_Record") != null, 20));
			stage.OnSelectSupport(GameHost.Field<List<FriendUser>>(help, "m_Record")[0]);
			stage.OnGoBattle(0);
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() != null, 20));
			Assert.False(server.Battles[user].Reported);

			// The app is closed in the battle and started again: the login goes back into it.
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() != null, 30));
			Assert.Null(Find<MainMenu>());
			Assert.True(EngineHost.RunUntil(() => server.Battles[user].Reported, 60));
			Assert.Equal(2, server.Users[UserSession.CurrentSession].Logins);
		}
	}

	static void OpenRedirect(string idToken) =>
		Call(Find<MyUrlReceiver>(), "OnOpenUrl", "senbura://connect?access_token=at-" + idToken + "&id_token=" + idToken);

	// Data set from the option popup's takeover entry on one device, data connect from the title on a
	// new device takes that user over; a sign-in that no user is linked to gets the server's message.
	[Fact]
	public void TakeoverLinksTheUserAndAnotherDeviceTakesItOver()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port, "Mio");
			Assert.NotNull(main);
			StandInServer.User user = Assert.Single(server.Users.Values);
			Call(main, "OnClickOption");
			PopupOptionMain option = null;
			Assert.True(EngineHost.RunUntil(() => (option = Find<PopupOptionMain>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(option, 13));
			PopupTakeOver takeOver = null;
			Assert.True(EngineHost.RunUntil(() => (takeOver = Find<PopupTakeOver>()) != null && !takeOver.IsInteractive, 10));
			takeOver.OnClickDataSet();
			Assert.True(EngineHost.RunUntil(() => Find<MyUrlReceiver>() != null, 10));
			OpenRedirect("mio-sns");
			Assert.True(EngineHost.RunUntil(() => server.AccountLinks.ContainsKey("mio-sns"), 10));
			Assert.Equal(user.Id, server.AccountLinks["mio-sns"]);

			// A new device: the title's data setting, a sign-in the server does not know, then Mio's.
			GameHost.ClosePopups();
			TitleMenu title = GameHost.BootToTitle(server.Port);
			title.OnClickSettings();
			OpenRedirect("nobody-sns");
			PopupMultiSelect error = null;
			Assert.True(EngineHost.RunUntil(() => (error = Find<PopupMultiSelect>()) != null, 10));
			Assert.Contains("連携されたデータが見つかりません。", GameHost.Field<UnityEngine.UI.Text>(error, "m_Text").text);
			Assert.Equal(0u, UserSession.GetPreferences().Revision);
			GameHost.ClosePopups();

			string oldHash = user.LoginHash;
			OpenRedirect("mio-sns");
			PopupCommonConfirmMessage done = null;
			Assert.True(EngineHost.RunUntil(() => (done = Find<PopupCommonConfirmMessage>()) != null && !done.IsInteractive, 10));
			done.OnClickYes();
			Assert.True(EngineHost.RunUntil(() => (title = Find<TitleMenu>()) != null && GameHost.Field<UnityEngine.UI.Text>(title, "m_UserIdLbl").text == "ID:" + user.PlayerId, 20));
			Assert.Equal((user.Id, user.LoginHash), (UserSession.GetPreferences().Revision, UserSession.GetPreferences().Key));
			Assert.NotEqual(oldHash, user.LoginHash);
			// The app started again on that device: the title shows the player ID taken over.
			title = GameHost.BootToTitle(server.Port, Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH"));
			Assert.Equal("ID:" + user.PlayerId, GameHost.Field<UnityEngine.UI.Text>(title, "m_UserIdLbl").text);
		}
	}

	// The device's push token, sent after the login and kept by the server for the user.
	[Fact]
	public void LoginSendsTheDevicesPushToken()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			GameHost.SetPushToken("push-token-1");
			Assert.NotNull(GameHost.BootToMainMenu(server.Port));
			string user = UserSession.CurrentSession.ToString();
			Assert.True(EngineHost.RunUntil(() => server.PushTokens.ContainsKey(user), 15));
			Assert.Equal("push-token-1", server.PushTokens[user]);
		}
	}
}
