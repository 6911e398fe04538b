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

	static StandInServer StartAtMainMenu(out MainMenu main)
	{
		var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 };
		server.Start();
		main = GameHost.BootToMainMenu(server.Port);
		Assert.NotNull(main);
		return server;
	}

	static string[] Names(FriendListMenu menu, string list) => Field<List<UserProfileRecord>>(menu, list).Select(r => r.UserName).ToArray();

	// The option popup's friend entry: friend/followList fills the follow and follower tabs; the sort popup's last
	// login key orders the follows (latest first), the order button turns them round.
	[Fact]
	public void FriendListShowsFollowsAndFollowersAndSortsThem()
	{
		using (var server = StartAtMainMenu(out MainMenu main))
		{
			uint me = UserSession.CurrentSession;
			server.AddPlayer(2, 2000, "Recent", 1, 5);
			server.AddPlayer(3, 3000, "Earlier", 1, 9).LastLogin = DateTime.Now.AddHours(-2);
			server.AddPlayer(4, 4000, "Fan", 2, 7);
			server.Follows.UnionWith(new[] { (me, 2u), (me, 3u), (4u, me) });
			FriendListMenu menu = GameHost.OpenFromOption<FriendListMenu>(main, 7);
			Assert.NotNull(menu);
			Assert.True(EngineHost.RunUntil(() => Field<ItemListCreator>(menu, "m_FollowerList").Count == 1 && Names(menu, "followListItems").Length == 2, 20));
			// Level first (the default): 9 before 5.
			Assert.Equal(new[] { "Earlier", "Recent" }, Names(menu, "followListItems"));
			menu.OnFllowSelect(2);
			Assert.Equal("Fan", Assert.Single(Names(menu, "followerListItems")));
			Assert.True(Field<ItemListCreator>(menu, "m_FollowerList").gameObject.activeSelf);
			menu.OnFllowSelect(1);
			menu.OnSortPopup();
			PopupFriendListSort sort = null;
			Assert.True(EngineHost.RunUntil(() => (sort = UnityEngine.Object.FindObjectOfType<PopupFriendListSort>()) != null, 10));
			sort.OnClick(2);
			Assert.True(EngineHost.RunUntil(() => Names(menu, "followListItems")[0] == "Recent", 10));
			menu.OnSortOrder();
			Assert.Equal(new[] { "Earlier", "Recent" }, Names(menu, "followListItems"));
		}
	}

	// The friend list's search button: FriendSearchMenu -> friend/search by player ID -> the result popup's follow
	// button -> friend/follow; back on the list, the player is followed.
	[Fact]
	public void FriendSearchFindsAPlayerAndFollowsThem()
	{
		using (var server = StartAtMainMenu(out MainMenu main))
		{
			uint me = UserSession.CurrentSession;
			server.AddPlayer(4, 4000, "Stranger", 3, 8);
			GameHost.OpenFromOption<FriendListMenu>(main, 7).OnUserSerach();
			Func<FriendSearchMenu> menu = UnityEngine.Object.FindObjectOfType<FriendSearchMenu>;
			Assert.True(EngineHost.RunUntil(() => menu() != null && !ScreenManager.FadeEnabled, 20));
			Field<InputField>(menu(), "m_TextInputField").text = "4000";
			menu().OnValueChanged();
			menu().OnSearch();
			Func<PopupFriendSearchResult> popup = UnityEngine.Object.FindObjectOfType<PopupFriendSearchResult>;
			// Shown, and taking input (its open tween done, no fade), as a player's tap needs.
			Assert.True(EngineHost.RunUntil(() => popup() != null && popup().gameObject.activeInHierarchy && !popup().IsInteractive && !ScreenManager.FadeEnabled, 20));
			Assert.Equal("Stranger", Field<Text>(popup(), "m_UserNameLbl").text);
			popup().OnFollow();
			// The result popup's OnDestroy turns the fade guard on as it sends the follow; the back button still works.
			Assert.True(EngineHost.RunUntil(() => server.Follows.Contains((me, 4u)) && menu() != null, 20));
			typeof(FriendSearchMenu).GetMethod("OnBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu(), null);
			Func<FriendListMenu> list = UnityEngine.Object.FindObjectOfType<FriendListMenu>;
			Assert.True(EngineHost.RunUntil(() => list() != null && Names(list(), "followListItems").Length == 1, 20));
			Assert.Equal("Stranger", Names(list(), "followListItems")[0]);
		}
	}

	// A row of the follower list opens that player's profile (friend/userMypage: name, level, deck). Its follower
	// release asks first and sends friend/follow type 3 as the popup's single button closes it (the code hands
	// the removal over as the popup's close action); the next list has no follower left.
	[Fact]
	public void APlayersProfileShowsThemAndReleasesTheFollower()
	{
		using (var server = StartAtMainMenu(out MainMenu main))
		{
			uint me = UserSession.CurrentSession;
			server.AddPlayer(4, 4000, "Fan", 1, 7);
			server.GachaUserOf("4").Cards[1] = 3;
			server.Follows.UnionWith(new[] { (4u, me), (me, 4u) });
			FriendListMenu list = GameHost.OpenFromOption<FriendListMenu>(main, 7);
			Assert.NotNull(list);
			Assert.True(EngineHost.RunUntil(() => Field<ItemListCreator>(list, "m_FollowerList").Count == 1, 20));
			list.OnFllowSelect(2);
			EngineHost.RunFrames(2);
			Field<ItemListCreator>(list, "m_FollowerList").GetContents()[0].GetComponent<FriendListItem>().OnClickItem();
			Func<ProfilePageMenu> menu = UnityEngine.Object.FindObjectOfType<ProfilePageMenu>;
			Assert.True(EngineHost.RunUntil(() => menu() != null && Field<FriendProfilePageUI>(menu(), "m_FriendProfileUI").m_UserNameLbl.text == "Fan", 20));
			var ui = Field<FriendProfilePageUI>(menu(), "m_FriendProfileUI");
			Assert.Equal("7", ui.m_UserLevelLbl.text);
			Assert.True(EngineHost.RunUntil(() => Field<Transform>(menu(), "m_UnitsCardListRoot").childCount == 1 && !ScreenManager.FadeEnabled, 20));
			// Mutual: the pair of buttons, release on the left.
			Assert.True(ui.m_BtnImgs[0].gameObject.activeSelf && ui.m_BtnImgs[2].gameObject.activeSelf);
			menu().OnFollowerRelease();
			PopupCommonConfirmMessage confirm = null;
			Assert.True(EngineHost.RunUntil(() => (confirm = UnityEngine.Object.FindObjectOfType<PopupCommonConfirmMessage>()) != null && !confirm.IsInteractive, 10));
			Assert.Contains((4u, me), server.Follows);
			confirm.OnClickOk();
			Assert.True(EngineHost.RunUntil(() => !server.Follows.Contains((4u, me)) && ui.m_BtnImgs[1].gameObject.activeSelf, 20));
			Assert.Contains((me, 4u), server.Follows);
			typeof(ProfilePageMenu).GetMethod("OnBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu(), null);
			Func<FriendListMenu> next = UnityEngine.Object.FindObjectOfType<FriendListMenu>;
			Assert.True(EngineHost.RunUntil(() => next() != null && next() != list && Field<FriendListData>(next(), "friendListData") != null, 20));
			Assert.Empty(Field<FriendListData>(next(), "friendListData").FollowerItems);
			Assert.Equal(1, Assert.Single(Field<FriendListData>(next(), "friendListData").FollowItems).FriendType);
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

	// A bonus sheet with days without a reward (null in its rewards) shows them as empty cells: the group's icon
	// loads still end, so the login bonus screen goes on.
	[Fact]
	public void LoginBonusDaysWithoutARewardLetTheIconLoadsEnd()
	{
		using (var server = StartAtTitle())
		{
			var sheet = new Dictionary<string, object> { ["login_count"] = 1L, ["message"] = "Day 1", ["rewards"] = new List<object> { null, null } };
			LoginBonusGroup group = UnityEngine.Object.Instantiate(Resources.Load<LoginBonusGroup>("LoginBonusGroup"));
			group.Init(new BonusData(sheet), BonusContext.Normal);
			bool loaded = false;
			group.LoadResources(() => loaded = true);
			Assert.True(EngineHost.RunUntil(() => loaded, 5));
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
