using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The user's cards: the main menu scene takes them from common/getUserGameData, the card list
// (CardSelectBase, opened as the main menu's skinship button opens it) shows them, and a long
// press on a card opens its detail (CardStatus) from card/cardDetail.
public class CardTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static object GetField(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	/// <summary>Started to the title, with a registered, logged-in user who holds two cards (3 and 2) on the server.</summary>
	internal static void StartWithTwoCards(StandInServer server)
	{
		server.Start();
		Assert.NotNull(GameHost.BootToTitle(server.Port));
		server.Users[1000001] = new StandInServer.User { Id = 1000001, PlayerId = "007919000", UserName = "Taro", Nickname = "Tarou" };
		StandInServer.GachaUser cards = server.GachaUserOf("1000001");
		cards.Cards[501] = 3; cards.CardTimes[501] = DateTime.Now;
		cards.Cards[502] = 2; cards.CardTimes[502] = DateTime.Now;
		UserSession.CurrentSession = 1000001;
	}

	[Fact]
	public void CardListShowsTheUsersCardsAndALongPressOpensTheDetail()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			StartWithTwoCards(server);

			// The main menu scene opening the card list with the skinship button's parameters.
			UnitySceneManager.LoadScene(SceneName.MainMenu, new Dictionary<string, object> { ["open_menu"] = SceneId.CardSelectBase, ["type"] = CardSelectBase.CardSelectMode.SkinShip }, false);
			Assert.True(EngineHost.RunUntil(() => Find<CardSelectBase>() != null && GetField(Find<CardSelectBase>(), "m_CardList") != null && ((CardList)GetField(Find<CardSelectBase>(), "m_CardList")).GetItemList().Count > 0, 20));
			List<CardGridItem> items = ((CardList)GetField(Find<CardSelectBase>(), "m_CardList")).GetItemList();
			Assert.Equal(new uint[] { 2, 3 }, items.Select(i => ((CardData3)i.callbackData).CardId).OrderBy(id => id).ToArray());
			CardGridItem first = items.First(i => ((CardData3)i.callbackData).CardId == 3);
			Assert.Equal(MasterTable<CardMaster>.Get("3").CardName, ((Text)GetField(first, "m_CardNameLbl")).text);

			// A long press on the card: its detail from the server.
			typeof(CardGridItem).GetMethod("OnLongClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(first, null);
			Assert.True(EngineHost.RunUntil(() => Find<CardStatus>() != null && GetField(Find<CardStatus>(), "m_CardParam") != null, 20));
			EngineHost.RunFrames(30);
			var detail = Find<CardStatus>();
			Assert.Equal(501u, ((CardData3)GetField(detail, "m_CardParam")).UserCardId);
			Assert.Equal("1/<size=24>50</size>", ((Text)GetField(detail, "m_LevelLbl")).text);
			Assert.Equal("1000", ((Text)GetField(detail, "m_HpLbl")).text);
			Assert.Equal(MasterTable<CardMaster>.Get("3").CardSkillName, ((Text)GetField(detail, "m_SkillNameLbl")).text);
			// Card 3's thumbnail loaded by two screens stays loaded when one of them releases it.
			List<ulong> keys = new List<ulong>();
			detail.StartCoroutine(SpriteLoader.LoadSpriteByToken(3, (key, handle, sprite) => keys.Add(key)));
			detail.StartCoroutine(SpriteLoader.LoadSpriteByToken(3, (key, handle, sprite) => keys.Add(key)));
			Assert.True(EngineHost.RunUntil(() => keys.Count == 2, 10));
			SpriteLoader.ReleaseResource(keys[0]);
			Assert.NotNull(ResourceManager.GetRes(keys[1]));
		}
	}
}
