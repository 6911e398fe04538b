using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The profile, ranking and album jobs, each opened as its menu with a user the server knows.
public class MoreTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	// Started to the title screen, with the main menu scene's managers and a user the server knows,
	// logged in as the session.
	static StandInServer StartAsUser(out StandInServer.User user)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 };
		server.Start();
		Assert.NotNull(GameHost.BootToTitle(server.Port));
		user = new StandInServer.User { Id = 1000001, PlayerId = "000007919", UserName = "Alice", Nickname = "Ali", Birthday = "20000412", Level = 3 };
		server.Users[user.Id] = user;
		UserSession.CurrentSession = user.Id;
		UserSession.UserName = user.UserName;
		UserSession.UserNickName = user.Nickname;
		return server;
	}

	static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);

	// The popup that tells a change is done, closed by its OK once it takes input.
	static void CloseChangedPopup()
	{
		PopupCommonConfirmMessage done = null;
		Assert.True(EngineHost.RunUntil(() => (done = UnityEngine.Object.FindObjectOfType<PopupCommonConfirmMessage>()) != null && !done.IsInteractive && !ScreenManager.FadeEnabled, 20));
		done.OnClickOk();
		Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupCommonConfirmMessage>() == null, 10));
	}

	// The options popup's profile entry: friend/userMypage fills the user's page (name, level); a new name
	// and a new nickname go out with friend/changeUserName, come back into the session and the server's
	// user, and the main menu's header shows the nickname.
	[Fact]
	public void ProfileShowsTheUserAndChangesTheNameAndNickname()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port, "Ali");
			Assert.NotNull(main);
			StandInServer.User user = Assert.Single(server.Users.Values);
			PopupNews news = null;
			Assert.True(EngineHost.RunUntil(() => (news = UnityEngine.Object.FindObjectOfType<PopupNews>()) != null, 10));
			news.OnClose();
			Assert.NotNull(GameHost.OpenFromOption<ProfilePageMenu>(main, 2));
			Func<ProfilePageMenu> menu = UnityEngine.Object.FindObjectOfType<ProfilePageMenu>;
			var ui = Field<UserProfilePageUI>(menu(), "m_UserProfileUI");
			Assert.True(EngineHost.RunUntil(() => ui.m_UserNameInput.text == "Ali" && !ScreenManager.FadeEnabled, 20));
			Assert.Equal("1", ui.m_UserLevelLbl.text);
			ui.m_UserNameInput.text = "Alicia";
			menu().OnUserNameChangeBtn();
			Assert.True(EngineHost.RunUntil(() => user.UserName == "Alicia" && UserSession.UserName == "Alicia", 20));
			CloseChangedPopup();
			ui.m_UserNickNameInput.text = "Lisa";
			menu().OnUserNickNameChangeBtn();
			Assert.True(EngineHost.RunUntil(() => user.Nickname == "Lisa" && UserSession.UserNickName == "Lisa", 20));
			CloseChangedPopup();
			menu().OnHome();
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<MainMenuHeader>() is MainMenuHeader header
				&& Field<Text>(header, "m_UserNameLbl").text == "Lisa", 20));
		}
	}

	// The raid event's ranking button: eventRaid/ranking answers the event's users by points, one row each.
	[Fact]
	public void RankingListsTheEventsUsersByPoints()
	{
		using (var server = StartAsUser(out var user))
		{
			server.Users[1000002] = new StandInServer.User { Id = 1000002, UserName = "Carol", Level = 9 };
			server.Users[1000003] = new StandInServer.User { Id = 1000003, UserName = "Dave", Level = 5 };
			server.AddRaidPoints(1, user.Id, 300);
			server.AddRaidPoints(1, 1000002, 500);
			server.AddRaidPoints(1, 1000003, 100);
			server.AddRaidPoints(2, 1000003, 900);
			UnitySceneManager.LoadMenu(SceneId.MenuRanking, new Dictionary<string, object> { { "id", 1u }, { "type", MenuRanking.MenuCategory.Coop } }, false);
			Func<MenuRanking> menu = UnityEngine.Object.FindObjectOfType<MenuRanking>;
			Assert.True(EngineHost.RunUntil(() => menu() != null && Field<List<EventRaidRankingEntry>>(menu(), "m_UserDataList").Count > 0, 20));
			EngineHost.RunFrames(10);
			// Highest points first, one row each; event 2's points stay out.
			var rows = Field<ItemListCreator>(menu(), "m_List").GetContents();
			Assert.Equal(new[] { "Carol", "Alice", "Dave" }, rows.ConvertAll(r => Field<Text>(r.GetComponent<MenuRankingItem>(), "m_NameText").text));
			// The session's own row (Alice, record 2) takes the own colour.
			Func<int, Color> back = i => Field<Image>(rows[i].GetComponent<MenuRankingItem>(), "m_RankBackImage").color;
			Assert.NotEqual(back(0), back(1));
			Assert.Equal(back(0), back(2));
		}
	}

	// The options popup's gallery: album/albumList gives the characters and their cards, a character
	// opens its cards, and a card opens the card status with album/detail's answer.
	[Fact]
	public void AlbumListsTheCharactersAndTheirCards()
	{
		using (var server = StartAsUser(out var user))
		{
			AlbumRequester.DeleteCache();
			server.GachaUserOf(user.Id.ToString()).Cards[1000] = 2;
			server.GachaUserOf(user.Id.ToString()).CardTimes[1000] = DateTime.Now;
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect, new Dictionary<string, object> { { "back", SceneId.MainMenu } }, false);
			Func<AlbumCharaSelect> menu = UnityEngine.Object.FindObjectOfType<AlbumCharaSelect>;
			Assert.True(EngineHost.RunUntil(() => menu() != null && Field<List<CardListScreen>>(menu(), "m_LastList") != null, 20));
			EngineHost.RunFrames(10);
			var list = Field<List<CardListScreen>>(menu(), "m_LastList");
			// One album per character, in id order, with the character's cards.
			Assert.Equal(new uint[] { 1, 2, 3 }, list.ConvertAll(a => a.Title));
			Assert.Equal(2, list[0].CardList.Count);
			Assert.Equal("Chara 1", Field<Text>(Field<UIPositionRoll>(Field<AlbumCharaRoll>(menu(), "m_CharaRoll"), "m_PosRoll").GetMoveObjectFromPoint(0).GetComponent<AlbumCharaItem>(), "m_CharaNameLbl").text);
			menu().OnClickChara();
			Func<AlbumCharaCardSelect> cards = UnityEngine.Object.FindObjectOfType<AlbumCharaCardSelect>;
			Assert.True(EngineHost.RunUntil(() => cards() != null, 20));
			EngineHost.RunFrames(30);
			var cl = Field<CharaCardList>(cards(), "m_CharaCardList");
			var items = Field<List<CardInfo>>(cl, "m_Items");
			// The first character's two cards; only card 2, which the user holds, is in the album.
			Assert.Equal(2, items.Count);
			Assert.False(items[0].isAlbum);
			Assert.True(items[1].isAlbum);
			items[1].OnClick();
			// album/detail answers the user's card, and the card status menu shows it.
			Func<CardStatus> detail = UnityEngine.Object.FindObjectOfType<CardStatus>;
			Assert.True(EngineHost.RunUntil(() => detail() != null && Field<Text>(detail(), "m_HpLbl").text == "1000", 20));
		}
	}
}
