using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The unit edit menu (UnitEdit / UnitEditGroup): the decks from unit/unitList, a card put into a deck
// through the card select (CardSelectBase in UnitEdit mode) and the deck saved with unit/unitSave.
public class UnitEditTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static object GetField(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	[Fact]
	public void ACardPutIntoADeckThroughTheCardSelectIsSaved()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			Assert.NotNull(GameHost.BootToTitle(server.Port));

			// A logged-in user with two cards, the first of them in deck 1.
			server.Users[1000001] = new StandInServer.User { Id = 1000001, PlayerId = "007919000", UserName = "Taro", Nickname = "Tarou" };
			StandInServer.GachaUser cards = server.GachaUserOf("1000001");
			cards.Cards[501] = 3; cards.CardTimes[501] = DateTime.Now;
			cards.Cards[502] = 2; cards.CardTimes[502] = DateTime.Now;
			server.DecksOf("1000001")[0][0] = 3;
			UserSession.CurrentSession = 1000001;

			// The main menu scene opening the unit edit as the main menu's edit button does.
			UnitySceneManager.LoadScene(SceneName.MainMenu, new Dictionary<string, object> { ["open_menu"] = SceneId.UnitEdit }, false);
			Func<UnitEditGroup> group = () => Find<UnitEditGroup>();
			Func<CardList> deckList = () => ((CardList[])typeof(UnitEditGroup).GetField("m_CardList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?[0];
			Assert.True(EngineHost.RunUntil(() => group() != null && deckList() != null && deckList().GetItemList().Count == StandInServer.DeckSlots && !ScreenManager.FadeEnabled, 20));
			Assert.Equal(3u, ((CardData3)deckList().GetItemList()[0].callbackData).CardId);

			// The deck's second (empty) slot: the card select, and its card 2.
			typeof(UnitEditGroup).GetMethod("OnClickCard", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(group(), new object[] { deckList().GetItemList()[1] });
			Func<CardList> selectList = () => Find<CardSelectBase>() == null ? null : (CardList)GetField(Find<CardSelectBase>(), "m_CardList");
			Assert.True(EngineHost.RunUntil(() => selectList() != null && selectList().GetItemList().Count == 2 && !ScreenManager.FadeEnabled, 20));
			CardGridItem two = selectList().GetItemList().First(i => ((CardData3)i.callbackData).CardId == 2);
			typeof(CardSelectBase).GetMethod("OnSelectCard", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<CardSelectBase>(), new object[] { two });

			// Back in the unit edit with the card in the slot; the save button sends the deck.
			Assert.True(EngineHost.RunUntil(() => Find<CardSelectBase>() == null && group() != null && deckList() != null && deckList().GetItemList().Count == StandInServer.DeckSlots && !ScreenManager.FadeEnabled, 20));
			Assert.Equal(new uint[] { 3, 0, 0, 0, 0 }, server.DecksOf("1000001")[0]);
			group().OnClickSave();
			Assert.True(EngineHost.RunUntil(() => server.DecksOf("1000001")[0][1] != 0 && !ScreenManager.FadeEnabled, 20));
			Assert.Equal(new uint[] { 3, 2, 0, 0, 0 }, server.DecksOf("1000001")[0]);
			Assert.Equal(new uint[] { 3, 2, 0, 0, 0 }, UserSession.DeckList[0].CardIds);
		}
	}
}
