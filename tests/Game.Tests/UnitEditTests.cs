using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The unit edit menu (UnitEdit / UnitEditGroup): the decks from unit/unitList, a card put into a deck
// through the card select (CardSelectBase in UnitEdit mode) and the deck saved with unit/unitSave;
// auto edit, a card taken out, paging and leaving with unsaved changes (asked first).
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
			// A logged-in user with two cards, the first of them in deck 1.
			CardTests.StartWithTwoCards(server);
			server.DecksOf("1000001")[0][0] = 3;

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

	// From the main menu's edit button: auto edit fills deck 1 and is saved, a card is taken out of a
	// slot (the same card picked again in the card select), the page turn asks first and saves it;
	// leaving deck 2 with a card put in asks again and "やめる" drops it. No error is logged in the unit edit.
	[Fact]
	public void AutoEditTakeOutPageAndLeaveAskBeforeUnsavedChangesGo()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			string user = UserSession.CurrentSession.ToString();
			StandInServer.GachaUser cards = server.GachaUserOf(user);
			cards.Cards[501] = 3; cards.CardTimes[501] = DateTime.Now;
			cards.Cards[502] = 2; cards.CardTimes[502] = DateTime.Now;
			var errors = new List<string>();
			Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
			Application.logMessageReceived += onLog;
			typeof(MainMenu).GetMethod("OnClickEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
			Func<UnitEditGroup> group = () => Find<UnitEditGroup>();
			Func<CardList> deck = () => ((CardList[])typeof(UnitEditGroup).GetField("m_CardList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?[group().nowDeckIndex];
			Func<uint[]> shown = () => deck().GetItemList().Select(i => ((CardData3)i.callbackData).CardId).ToArray();
			Assert.True(EngineHost.RunUntil(() => group() != null && deck() != null && deck().GetItemList().Count == StandInServer.DeckSlots && !ScreenManager.FadeEnabled, 20));

			group().OnAutoUnitEdit();
			PopupAutoUnitEdit auto = null;
			Assert.True(EngineHost.RunUntil(() => (auto = Find<PopupAutoUnitEdit>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(auto, 1));
			Assert.True(EngineHost.RunUntil(() => shown().Count(id => id != 0) == 2 && !ScreenManager.FadeEnabled, 10));
			group().OnClickSave();
			Assert.True(EngineHost.RunUntil(() => server.DecksOf(user)[0].Count(id => id != 0) == 2 && !ScreenManager.FadeEnabled, 10));

			// The second slot's card, picked again in the card select, leaves the slot.
			uint taken = shown()[1];
			typeof(UnitEditGroup).GetMethod("OnClickCard", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(group(), new object[] { deck().GetItemList()[1] });
			Func<CardList> selectList = () => Find<CardSelectBase>() == null ? null : (CardList)GetField(Find<CardSelectBase>(), "m_CardList");
			Assert.True(EngineHost.RunUntil(() => selectList() != null && selectList().GetItemList().Count == 2 && !ScreenManager.FadeEnabled, 20));
			CardGridItem same = selectList().GetItemList().First(i => ((CardData3)i.callbackData).CardId == taken);
			typeof(CardSelectBase).GetMethod("OnSelectCard", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<CardSelectBase>(), new object[] { same });
			Assert.True(EngineHost.RunUntil(() => Find<CardSelectBase>() == null && group() != null && deck() != null && deck().GetItemList().Count == StandInServer.DeckSlots && !ScreenManager.FadeEnabled, 20));
			Assert.Equal(0u, shown()[1]);
			uint kept = shown()[0];

			// The page turn asks first; its save sends deck 1 without the card, then deck 2 shows.
			Find<UnitEdit>().ShiftPage(1);
			PopupMultiSelect ask = null;
			Assert.True(EngineHost.RunUntil(() => (ask = Find<PopupMultiSelect>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(ask, 1));
			Assert.True(EngineHost.RunUntil(() => group().nowDeckIndex == 1 && !ScreenManager.FadeEnabled, 10));
			Assert.Equal(new uint[] { kept, 0, 0, 0, 0 }, server.DecksOf(user)[0]);
			Application.logMessageReceived -= onLog;
			Assert.True(errors.Count == 0, string.Join("\n", errors));

			// A card put into deck 2, then back: asked again, and "やめる" leaves deck 2 as saved.
			group().OnAutoUnitEdit();
			Assert.True(EngineHost.RunUntil(() => (auto = Find<PopupAutoUnitEdit>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(auto, 1));
			Assert.True(EngineHost.RunUntil(() => shown().Count(id => id != 0) == 2 && !ScreenManager.FadeEnabled, 10));
			typeof(UnitEdit).GetMethod("OnBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<UnitEdit>(), null);
			Assert.True(EngineHost.RunUntil(() => (ask = Find<PopupMultiSelect>()) != null, 10));
			Assert.True(GameHost.PressPopupButton(ask, 0));
			Assert.True(EngineHost.RunUntil(() => Find<MainMenu>() != null && Find<UnitEdit>() == null && !ScreenManager.FadeEnabled, 20));
			Assert.Equal(new uint[5], server.DecksOf(user)[1]);
		}
	}
}
