using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The card list's own jobs: a card locked in its detail (card/cardLock) cannot be picked to leave,
// the others leave for coins after the confirm (card/leave); cards go into the album (album/addAlbum)
// and the album's card status takes one out (album/releaseAlbum); the option menu's item list (item/itemList).
public class CardLeaveTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);
	static CardList List() => Find<CardSelectBase>() == null ? null : GameHost.Field<CardList>(Find<CardSelectBase>(), "m_CardList");
	static CardGridItem Item(uint cardId) => List().GetItemList().First(i => ((CardData3)i.callbackData).CardId == cardId);

	/// <summary>A logged-in user holding cards 1 and 3, and the card list as the skinship button opens it.</summary>
	static StandInServer StartWithCardList(out StandInServer.GachaUser cards)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 };
		server.Start();
		Assert.NotNull(GameHost.BootToTitle(server.Port));
		server.Users[1000001] = new StandInServer.User { Id = 1000001, PlayerId = "007919000", UserName = "Taro", Nickname = "Tarou" };
		cards = server.GachaUserOf("1000001");
		cards.Cards[501] = 1; cards.CardTimes[501] = DateTime.Now;
		cards.Cards[502] = 3; cards.CardTimes[502] = DateTime.Now;
		UserSession.CurrentSession = 1000001;
		UnitySceneManager.LoadScene(SceneName.MainMenu, new Dictionary<string, object> { ["open_menu"] = SceneId.CardSelectBase, ["type"] = CardSelectBase.CardSelectMode.SkinShip }, false);
		Assert.True(EngineHost.RunUntil(() => List() != null && List().GetItemList().Count == 2 && !ScreenManager.FadeEnabled, 20));
		return server;
	}

	/// <summary>Picks the cards in the list's leave (0) or album (1) mode, runs it and confirms; the popup shown.</summary>
	static PopupNameList PickAndRun(int mode, params uint[] cardIds)
	{
		Call(Find<CardSelectBase>(), mode == 0 ? "OnClickLeave" : "OnClickAlbum");
		foreach (uint id in cardIds) Call(Item(id), "OnClick");
		Call(Find<CardSelectBase>(), "OnClickRun");
		Assert.True(EngineHost.RunUntil(() => Find<PopupNameList>() != null, 10));
		PopupNameList popup = Find<PopupNameList>();
		Assert.True(GameHost.PressPopupButton(popup, 1));
		return popup;
	}

	[Fact]
	public void ALockedCardCannotBePickedAndTheOtherLeavesForCoins()
	{
		using (var server = StartWithCardList(out var cards))
		{
			// The detail of card 3 (a long press) and its lock switch.
			Call(Item(3), "OnLongClick");
			Assert.True(EngineHost.RunUntil(() => Find<CardStatus>() != null && GameHost.Field<bool>(Find<CardStatus>(), "m_isLockDone") && !ScreenManager.FadeEnabled, 20));
			Find<CardStatus>().OnCardLock();
			Assert.True(EngineHost.RunUntil(() => cards.Locked.Contains(502), 10));

			// Back in the list; in leave mode the locked card is refused, card 1 is picked and leaves.
			Call(Find<CardStatus>(), "OnBack");
			Assert.True(EngineHost.RunUntil(() => Find<CardStatus>() == null && List() != null && List().GetItemList().Count == 2 && !ScreenManager.FadeEnabled, 20));
			Assert.True(UserSession.UserCardList.First(c => c.CardId == 3).IsLocked);
			PickAndRun(0, 3, 1);
			Assert.True(EngineHost.RunUntil(() => List().GetItemList().Count == 1, 10));
			Assert.Equal(new uint[] { 3 }, cards.Cards.Values.ToArray());
			Assert.Equal(100, cards.Coins);
			Assert.Equal(3u, ((CardData3)List().GetItemList()[0].callbackData).CardId);
		}
	}

	[Fact]
	public void ACardGoesIntoTheAlbumAndItsStatusReleasesIt()
	{
		using (var server = StartWithCardList(out var cards))
		{
			PickAndRun(1, 1);
			Assert.True(EngineHost.RunUntil(() => List().GetItemList().Count == 1, 10));
			Assert.Equal(new uint[] { 1 }, cards.Album.ToArray());
			Assert.Equal(new uint[] { 3 }, cards.Cards.Values.ToArray());

			// The option menu's album: the first character's cards, card 1 in the album, its status.
			AlbumRequester.DeleteCache();
			UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect, new Dictionary<string, object> { { "back", SceneId.MainMenu } }, false);
			Assert.True(EngineHost.RunUntil(() => Find<AlbumCharaSelect>() != null && GameHost.Field<List<CardListScreen>>(Find<AlbumCharaSelect>(), "m_LastList") != null, 20));
			EngineHost.RunFrames(10);
			Find<AlbumCharaSelect>().OnClickChara();
			Assert.True(EngineHost.RunUntil(() => Find<AlbumCharaCardSelect>() != null, 20));
			EngineHost.RunFrames(30);
			CardInfo first = GameHost.Field<List<CardInfo>>(GameHost.Field<CharaCardList>(Find<AlbumCharaCardSelect>(), "m_CharaCardList"), "m_Items")[0];
			Assert.True(first.isAlbum);
			first.OnClick();
			Assert.True(EngineHost.RunUntil(() => Find<CardStatus>() != null && GameHost.Field<CardData3>(Find<CardStatus>(), "m_CardParam") != null, 20));
			EngineHost.RunFrames(60);
			Find<CardStatus>().OnRemoveAlbum();
			Assert.True(EngineHost.RunUntil(() => Find<PopupMultiSelect>() != null, 10));
			Assert.True(GameHost.PressPopupButton(Find<PopupMultiSelect>(), 1));
			Assert.True(EngineHost.RunUntil(() => cards.Album.Count == 0, 10));
		}
	}

	[Fact]
	public void TheItemListShowsTheUsersItemsWithTheirNames()
	{
		using (var server = StartWithCardList(out var cards))
		{
			cards.Items[1] = 3;
			UnitySceneManager.LoadMenu(SceneId.OptionItemList, null, false);
			Func<string[]> shown = () => Find<OptionItemList>() == null ? new string[0] : Find<OptionItemList>().GetComponentsInChildren<OptionItemListItem>().Select(i => GameHost.Field<UnityEngine.UI.Text>(i, "m_txtItemName").text).Where(t => !string.IsNullOrEmpty(t)).OrderBy(t => t).ToArray();
			Assert.True(EngineHost.RunUntil(() => shown().Length == 3, 20));
			Assert.Equal(new[] { "BP Recovery × 1", "Gacha Point × 100", "Item 1 × 3" }, shown());
		}
	}
}
