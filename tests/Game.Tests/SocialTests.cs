using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SocialTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static StandInServer StartAtTitle()
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 };
		server.Start();
		Assert.NotNull(GameHost.BootToTitle(server.Port));
		return server;
	}

	// The open message popup's button (index 0: OK); waits until the popup has closed.
	static void PressPopupButton()
	{
		PopupMultiSelect popup = UnityEngine.Object.FindObjectOfType<PopupMultiSelect>();
		typeof(PopupMultiSelect).GetMethod("OnButtonPressed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { 0 });
		Assert.True(EngineHost.RunUntil(() => !PopupMultiSelect.IsAnyPopupOpen, 20));
	}

	static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	// Main menu's present button: LoadMenu(PresentBox) -> presentBox/presentList; a row's receive button ->
	// presentBox/receivePresent, the message popup, whose OK reloads the box without the received present.
	[Fact]
	public void PresentBoxListsThePresentsAndReceivesOne()
	{
		using (var server = StartAtTitle())
		{
			string user = UserSession.CurrentSession.ToString();
			server.GivePresent(user, 1, 0, 10, "Login gift");
			int stones = server.GachaUserOf(user).FreeStones;
			server.GivePresent(user, 3, 1, 1, "Welcome card");
			UnitySceneManager.LoadMenu(SceneId.PresentBox, null, false);
			Func<PresentBoxList> list = UnityEngine.Object.FindObjectOfType<PresentBoxList>;
			Assert.True(EngineHost.RunUntil(() => list() != null && list().m_ListItemsData != null && list().m_ListItemsData.Length == 2, 20));
			// Newest first: the card given last heads the list.
			Assert.Equal("Welcome card", list().m_ListItemsData[0].txtMassage);
			var rows = list().GetComponent<ItemListCreator>().GetContents();
			Assert.Equal(2, rows.Count);
			EngineHost.RunFrames(2);
			Button receive = Field<Button>(rows[1].GetComponent<PresentBoxListItem>(), "m_ButtonRecieve");
			receive.onClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => server.Presents[user][0].Received != null && PopupMultiSelect.IsAnyPopupOpen, 20));
			Assert.Null(server.Presents[user][1].Received);
			// Ten stones more, and the answer's holdings reach the header.
			Assert.Equal(stones + 10, server.GachaUserOf(user).FreeStones);
			Assert.Equal(stones + 10, UserSession.StoneCount);
			// The popup's OK reloads the box: only the card is left.
			PressPopupButton();
			Assert.True(EngineHost.RunUntil(() => list().m_ListItemsData.Length == 1, 20));
			Assert.Equal("Welcome card", list().m_ListItemsData[0].txtMassage);
		}
	}

	// The option menu's friend list button: LoadMenu(FriendListMenu) -> friend/followList; both tabs list their users.
	[Fact]
	public void FriendListShowsFollowsAndFollowers()
	{
		using (var server = StartAtTitle())
		{
			uint me = UserSession.CurrentSession;
			server.AddPlayer(me, 1000, "Me", 1, 10);
			server.AddPlayer(2, 2000, "Followed", 1, 5);
			server.AddPlayer(3, 3000, "Fan", 2, 7);
			server.AddPlayer(4, 4000, "Stranger", 3, 8);
			server.Follows.Add((me, 2));
			server.Follows.Add((3, me));
			UnitySceneManager.LoadMenu(SceneId.FriendListMenu, null, false);
			Func<FriendListMenu> menu = UnityEngine.Object.FindObjectOfType<FriendListMenu>;
			Assert.True(EngineHost.RunUntil(() => menu() != null && Field<FriendListData>(menu(), "friendListData") != null
				&& Field<ItemListCreator>(menu(), "m_FollowerList").Count == 1, 20));
			var data = Field<FriendListData>(menu(), "friendListData");
			Assert.Equal("Followed", Assert.Single(data.FollowItems).UserName);
			Assert.Equal(2, Assert.Single(data.FollowerItems).FriendType);
			Assert.Equal(1, Field<ItemListCreator>(menu(), "m_FollowList").Count);
		}
	}

	// The friend list's search button: FriendSearchMenu -> friend/search by player ID -> the result popup's follow
	// button -> friend/follow.
	[Fact]
	public void FriendSearchFindsAPlayerAndFollowsThem()
	{
		using (var server = StartAtTitle())
		{
			uint me = UserSession.CurrentSession;
			server.AddPlayer(4, 4000, "Stranger", 3, 8);
			UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, null, true);
			Func<FriendSearchMenu> menu = UnityEngine.Object.FindObjectOfType<FriendSearchMenu>;
			Assert.True(EngineHost.RunUntil(() => menu() != null, 20));
			EngineHost.RunFrames(2);
			Field<InputField>(menu(), "m_TextInputField").text = "4000";
			menu().OnValueChanged();
			menu().OnSearch();
			Func<PopupFriendSearchResult> popup = UnityEngine.Object.FindObjectOfType<PopupFriendSearchResult>;
			Assert.True(EngineHost.RunUntil(() => popup() != null && popup().gameObject.activeInHierarchy, 20));
			Assert.Equal("Stranger", Field<Text>(popup(), "m_UserNameLbl").text);
			popup().OnFollow();
			Assert.True(EngineHost.RunUntil(() => server.Follows.Contains((me, 4u)), 20));
		}
	}

	// The day's first login (common/userLogin's isLoginBonusFlg) opens LoginBonusMenu: common/loginBonus stamps day 1,
	// its reward goes to the present box, the popup's button and a tap go on to the main menu. The same day's second
	// login goes straight to the main menu, with no bonus.
	[Fact]
	public void LoginBonusOnTheDaysFirstLoginOnly()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port, device), "Rin", "Rin", 2, 2));
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			Func<PopupRewardItem> popup = UnityEngine.Object.FindObjectOfType<PopupRewardItem>;
			Assert.True(EngineHost.RunUntil(() => popup() != null && popup().IsVisible, 20));
			string user = UserSession.CurrentSession.ToString();
			Assert.Equal(1, server.LoginBonuses[user].count);
			Assert.Equal("Login bonus day 1", Assert.Single(server.Presents[user]).Message);
			popup().Close();
			EngineHost.RunFrames(30);
			Input.SetMouse(Vector3.zero, 0);
			Assert.True(EngineHost.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu", 20));
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			bool bonusShown = false;
			Assert.True(EngineHost.RunUntil(() => (bonusShown |= UnityEngine.Object.FindObjectOfType<LoginBonusMenu>() != null) || UnityEngine.Object.FindObjectOfType<MainMenu>() != null, 20));
			Assert.False(bonusShown);
			Assert.Single(server.Presents[user]);
		}
	}

	// The main menu's mission button (beginner missions): LoadMenu(MissionBeginner) -> mission/beginnerMissionList
	// with the states the server works out; a cleared mission's button -> mission/receiveBeginnerMissionReward.
	[Fact]
	public void BeginnerMissionsShowTheirStateAndGiveAClearedMissionsReward()
	{
		using (var server = StartAtTitle())
		{
			string user = UserSession.CurrentSession.ToString();
			server.GivePresent(user, 2, 1, 1, "Gift").Received = DateTime.Now;
			UnitySceneManager.LoadMenu(SceneId.MissionBeginner, null, false);
			Func<MissionItemBeginner[]> items = () => UnityEngine.Object.FindObjectOfType<MissionMenuBeginner>()?.GetComponentsInChildren<MissionItemBeginner>();
			Assert.True(EngineHost.RunUntil(() => items() != null && items().Length == 3 && items()[2].missionData != null, 20));
			EngineHost.RunFrames(2);
			Assert.Equal(new[] { MissionStatus.Cleared, MissionStatus.NotCleared, MissionStatus.NotCleared }, items().Select(m => m.missionData.ReceiveType));
			Field<Button>(items()[0], "m_GetButton").onClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => PopupMultiSelect.IsAnyPopupOpen, 20));
			Assert.Contains(1u, server.MissionRewardsTaken[user]);
			Assert.Equal("Receive a present", server.Presents[user].Last().Message);
			Assert.Equal(MissionStatus.RewardReceived, items()[0].missionData.ReceiveType);
			PressPopupButton();
			Assert.True(items()[0].isGotReward);
		}
	}

	// The search's other answers: the player's own ID is refused before any request; an ID that nobody has gets the
	// server's 201 and the not-found message, not the result popup.
	[Fact]
	public void FriendSearchForTheOwnOrAnUnknownIdShowsAMessageOnly()
	{
		using (var server = StartAtTitle())
		{
			server.AddPlayer(4, 4000, "Stranger", 3, 8);
			UnitySceneManager.LoadMenu(SceneId.FriendSearchMenu, null, true);
			Func<FriendSearchMenu> menu = UnityEngine.Object.FindObjectOfType<FriendSearchMenu>;
			Assert.True(EngineHost.RunUntil(() => menu() != null, 20));
			EngineHost.RunFrames(2);
			foreach (string id in new[] { UserSession.PlayerId.ToString(), "4001" })
			{
				Field<InputField>(menu(), "m_TextInputField").text = id;
				menu().OnValueChanged();
				menu().OnSearch();
				Func<PopupCommonConfirmMessage> message = UnityEngine.Object.FindObjectOfType<PopupCommonConfirmMessage>;
				Assert.True(EngineHost.RunUntil(() => message() != null, 20));
				Assert.Null(UnityEngine.Object.FindObjectOfType<PopupFriendSearchResult>());
				EngineHost.RunUntil(() => !message().IsInteractive && !ScreenManager.FadeEnabled, 10);
				message().OnClickOk();
				Assert.True(EngineHost.RunUntil(() => message() == null, 20));
			}
			Assert.Empty(server.Follows);
		}
	}

	// A present that expired while the box showed it: presentBox/receivePresent answers error 301, the game shows the
	// server's message, and the present stays unreceived with nothing added to the holdings.
	[Fact]
	public void PresentBoxRefusesAPresentThatExpiredWhileShown()
	{
		using (var server = StartAtTitle())
		{
			string user = UserSession.CurrentSession.ToString();
			StandInServer.Present present = server.GivePresent(user, 1, 0, 10, "Stones");
			int stones = server.GachaUserOf(user).FreeStones;
			UnitySceneManager.LoadMenu(SceneId.PresentBox, null, false);
			Func<PresentBoxList> list = UnityEngine.Object.FindObjectOfType<PresentBoxList>;
			Assert.True(EngineHost.RunUntil(() => list() != null && list().m_ListItemsData != null && list().m_ListItemsData.Length == 1, 20));
			EngineHost.RunFrames(2);
			present.Limit = DateTime.Now.AddSeconds(-1);
			Field<Button>(list().GetComponent<ItemListCreator>().GetContents()[0].GetComponent<PresentBoxListItem>(), "m_ButtonRecieve").onClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => EngineHost.RootObjects().SelectMany(r => r.GetComponentsInChildren<Text>()).Any(t => t.text == "This present has expired."), 20));
			Assert.Null(present.Received);
			Assert.Equal(stones, server.GachaUserOf(user).FreeStones);
		}
	}
}
