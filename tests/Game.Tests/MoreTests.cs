using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The profile, ranking, album and skinship jobs, each opened as its menu with a user the server knows.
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

	// A card's skinship status, its perfume menu and the mix: skinship/process spends the perfumes on
	// the card and the card's skinship story starts.
	[Fact]
	public void SkinshipGivesPerfumesToACard()
	{
		using (var server = StartAsUser(out var user))
		{
			var held = server.GachaUserOf(user.Id.ToString());
			held.Cards[1000] = 1;
			held.CardTimes[1000] = DateTime.Now;
			held.Items[10] = 30; held.Items[11] = 5;
			UserSession.ItemList = new List<InventoryRecord> { new InventoryRecord(new Dictionary<string, object> { ["id"] = 10, ["mst_item_id"] = 10, ["count"] = 30 }), new InventoryRecord(new Dictionary<string, object> { ["id"] = 11, ["mst_item_id"] = 11, ["count"] = 5 }) };
			var card = new CardData3(new Dictionary<string, object> { ["user_card_id"] = 1000, ["user_id"] = user.Id, ["mst_card_id"] = 1, ["level"] = 1, ["personal_value_list"] = new List<object> { 0, 0, 0, 0 }, ["personal_bonus_ids"] = new List<object>() });
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, new Dictionary<string, object> { { "userCardParamData", card } }, false);
			Func<SkinShipCardStatusMenu> status = UnityEngine.Object.FindObjectOfType<SkinShipCardStatusMenu>;
			Assert.True(EngineHost.RunUntil(() => status() != null, 20));
			EngineHost.RunFrames(10);
			status().OnSkinShip();
			Func<SkinShipTransferPerfumeMenu> menu = UnityEngine.Object.FindObjectOfType<SkinShipTransferPerfumeMenu>;
			Assert.True(EngineHost.RunUntil(() => menu() != null, 20));
			EngineHost.RunFrames(10);
			// 20 of the first perfume and 5 of the second, as the slider popups hand them back, then mix.
			var items = Field<SkinShipTransferPerfumeItem[]>(menu(), "m_TransferPefumeItems");
			MethodInfo choose = typeof(SkinShipTransferPerfumeItem).GetMethod("CountUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
			choose.Invoke(items[0], new object[] { 20 });
			choose.Invoke(items[1], new object[] { 5 });
			menu().OnMix();
			// The perfumes are spent on the card's personal values, its total passes bonus 1 (value
			// 5), and the card's skinship story plays.
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryScene>() != null, 20));
			Assert.Equal(new[] { 20, 5, 0, 0 }, server.PersonalValues[1000]);
			Assert.Equal(10, held.Items[10]);
			Assert.Equal(0, held.Items[11]);
			Assert.Equal(new uint[] { 1 }, server.CardBonuses[1000]);
			Assert.Equal("skinship_001", StoryScene.Hash["story_name"]);
			Assert.Equal(10, UserSession.GetStatusValues()[0]);
		}
	}

	// A card ready to awaken (its four values full): the evolution button's confirmation sends
	// skinship/evolution, the card becomes the card it evolves into, and the awakening story starts.
	[Fact]
	public void SkinshipAwakensAReadyCard()
	{
		using (var server = StartAsUser(out var user))
		{
			var held = server.GachaUserOf(user.Id.ToString());
			held.Cards[1000] = 1;
			held.CardTimes[1000] = DateTime.Now;
			server.PersonalValues[1000] = new[] { 100, 100, 100, 100 };
			server.AwakeReady.Add(1000);
			var card = new CardData3(new Dictionary<string, object> { ["user_card_id"] = 1000, ["user_id"] = user.Id, ["mst_card_id"] = 1, ["level"] = 1, ["evolution_state"] = 1, ["personal_value_list"] = new List<object> { 100, 100, 100, 100 }, ["personal_bonus_ids"] = new List<object>() });
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, new Dictionary<string, object> { { "userCardParamData", card } }, false);
			Func<SkinShipCardStatusMenu> status = UnityEngine.Object.FindObjectOfType<SkinShipCardStatusMenu>;
			Assert.True(EngineHost.RunUntil(() => status() != null, 20));
			EngineHost.RunFrames(10);
			typeof(SkinShipCardStatusMenu).GetMethod("OnEvolution", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(status(), null);
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupEvolutionConfirmation>() != null, 10));
			// Its enter button.
			var confirm = UnityEngine.Object.FindObjectOfType<PopupEvolutionConfirmation>();
			Assert.True(EngineHost.RunUntil(() => !confirm.IsInteractive && !ScreenManager.FadeEnabled, 10));
			confirm.OnEnter();
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryScene>() != null, 20));
			Assert.Equal(2u, held.Cards[1000]);
			Assert.Contains(1000u, server.Awoken);
		}
	}
}
