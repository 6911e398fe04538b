using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Skinship from the main menu's skinship button, as a new user plays it: the card list and its
// break-away release, a card's status, the perfumes mixed into it, and its awakening.
public class SkinshipTests : IDisposable
{
	const uint UserCard = 501;

	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	static T Field<T>(object owner, string name) => GameHost.Field<T>(owner, name);
	static void Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

	/// <summary>
	/// A server whose first new user holds card 3 (user card 501; with away, broken away instead)
	/// and 100 of each perfume; the user registers and logs in to the main menu, whose skinship
	/// button opens the card list.
	/// </summary>
	static StandInServer StartAtCardList(bool away, Action<StandInServer> before = null)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999, NewUserPerfumes = 100, NewUserBreakaway = away ? 3u : 0 };
		server.Start();
		if (!away)
		{
			server.GachaUserOf("1000001").Cards[UserCard] = 3;
			server.GachaUserOf("1000001").CardTimes[UserCard] = DateTime.Now;
		}
		before?.Invoke(server);
		MainMenu menu = GameHost.BootToMainMenu(server.Port);
		Assert.NotNull(menu);
		GameHost.ClosePopups();
		Call(menu, "OnClickSkinShip");
		Assert.True(EngineHost.RunUntil(() => Find<CardGridItem>() != null && !ScreenManager.FadeEnabled, 20));
		EngineHost.RunFrames(30);
		return server;
	}

	/// <summary>Taps through the story until the screen T after it is shown.</summary>
	static T AfterStory<T>() where T : Component
	{
		Assert.True(EngineHost.RunUntil(() => Find<StoryScene>() != null, 20));
		Assert.True(EngineHost.RunUntil(() =>
		{
			Find<StoryScenario>()?.OnTouchTextEria();
			return Find<T>() != null;
		}, 30));
		return Find<T>();
	}

	static SkinShipCardStatusMenu OpenCardStatus()
	{
		Call(Find<CardGridItem>(), "OnClick");
		Assert.True(EngineHost.RunUntil(() => Find<SkinShipCardStatusMenu>() != null && !ScreenManager.FadeEnabled, 20));
		EngineHost.RunFrames(10);
		return Find<SkinShipCardStatusMenu>();
	}

	// The list names the away card (skinship/breakawayCardList); a tap on it asks its release, the
	// confirmation sends skinship/breakawayRelease, the break-away story plays and the card is back.
	[Fact]
	public void ABrokenAwayCardIsReleasedBackIntoTheList()
	{
		using (var server = StartAtCardList(away: true))
		{
			TapTheAwayCardAfterItsName(2);
			Assert.True(EngineHost.RunUntil(() => Find<PopupSkinShipBreakAwayConfirm>() != null, 10));
			Find<PopupSkinShipBreakAwayConfirm>().OnClickYes();
			Assert.Equal("breakaway_003", AfterStoryName());
			AfterStory<CardGridItem>();
			Assert.Empty(server.Breakaways);
			Assert.Equal(0, UserSession.UserCardList.Single().BreakawayState);
			Assert.Equal(0, ((CardData3)Find<CardGridItem>().callbackData).BreakawayState);
		}
	}

	// A card away in state 1 (not to be used): the list's first visit shows the break-away guide, whose OK
	// sends tutorial/dialogProgress, then the list of the cards that left; a tap on the card does nothing,
	// and the next visit shows the list with no guide.
	[Fact]
	public void AnAwayCardShowsTheBreakAwayGuideOnceThenTheCardsThatLeft()
	{
		var step = (int)TutorialManager.GuardStep.SkinshipSeparation;
		using (var server = StartAtCardList(away: true, s =>
		{
			s.NewUserBreakawayState = 1;
			s.UserGuides[1000001] = new StandInServer.Guides { Seen = Enumerable.Range(0, StandInServer.GuideCount).Select(i => i != step).ToArray(), BeginnerMission = true };
		}))
		{
			Assert.True(EngineHost.RunUntil(() => Find<PopupDescription>() != null, 10));
			var guide = Find<PopupDescription>();
			Assert.Null(Find<PopupSkinShipBreakAwayList>());
			Assert.True(EngineHost.RunUntil(() => !guide.IsInteractive && !ScreenManager.FadeEnabled, 10));
			Assert.Equal("離脱", Field<Text>(guide, "m_TitleText").text);
			guide.OnClickOK();
			TapTheAwayCardAfterItsName(1);
			Assert.True(server.UserGuides[1000001].Seen[step]);
			EngineHost.RunFrames(60);
			Assert.Null(Find<PopupSkinShipBreakAwayConfirm>());
			Assert.Null(Find<SkinShipCardStatusMenu>());

			Call(Find<CardSelectBase>(), "OnBack");
			Assert.True(EngineHost.RunUntil(() => Find<CardSelectBase>() == null && Find<MainMenu>() != null && !ScreenManager.FadeEnabled, 20));
			Call(Find<MainMenu>(), "OnClickSkinShip");
			Assert.True(EngineHost.RunUntil(() => Find<PopupSkinShipBreakAwayList>() != null, 20));
			Assert.Null(Find<PopupDescription>());
		}
	}

	/// <summary>The list of the cards that left names card 3; closed, a tap on the card in its break-away state.</summary>
	static void TapTheAwayCardAfterItsName(int state)
	{
		Assert.True(EngineHost.RunUntil(() => Find<PopupSkinShipBreakAwayList>() != null, 10));
		var list = Find<PopupSkinShipBreakAwayList>();
		Assert.Equal(MasterTable<CardMaster>.Find("3").GetDisplayName(), Field<Text>(list, "m_CardNameLbl").text);
		list.ClosePopup();
		EngineHost.RunFrames(30);
		Assert.Equal(state, ((CardData3)Find<CardGridItem>().callbackData).BreakawayState);
		Call(Find<CardGridItem>(), "OnClick");
	}

	/// <summary>The story that the scene plays.</summary>
	static string AfterStoryName()
	{
		Assert.True(EngineHost.RunUntil(() => Find<StoryScenario>() != null && !string.IsNullOrEmpty(Field<string>(Find<StoryScenario>(), "m_scenario_Name")), 20));
		return Field<string>(Find<StoryScenario>(), "m_scenario_Name");
	}

	// A card from the list: its personal map's four category names and values, a category's bonuses,
	// and the status page's level and stats.
	[Fact]
	public void CardStatusShowsTheCardsValuesAndBonuses()
	{
		using (var server = StartAtCardList(away: false, s => s.PersonalValues[UserCard] = new[] { 30, 60, 0, 10, 0 }))
		{
			SkinShipCardStatusMenu status = OpenCardStatus();
			PersonalMapMenu map = Find<PersonalMapMenu>();
			Assert.Equal(new[] { "Affinity 1", "Affinity 2", "Affinity 3", "Affinity 4" }, Field<Text[]>(map, "m_TextLbls").Select(t => t.text));
			Assert.Equal(new[] { "30", "60", "0", "10" }, Field<Text[]>(Find<PersonalParameterCategory>(), "m_ValueTexts").Select(t => t.text));
			map.OnCategoryDown(1);
			Assert.Equal("Defense +50\n", Field<Text>(Find<PersonalCategoryWindow>(), "m_SkinList").text);
			status.OnChange();
			Assert.Equal("1/<size=24>50</size>", Field<Text>(Find<SkinShipCardStatusInfo>(), "m_NowLevelLbl").text);
			Assert.Equal("1000", Field<Text>(Find<SkinShipCardStatusInfo>(), "m_HPLbl").text);
		}
	}

	// The perfume menu: with no perfume chosen (none yet, or none entered) the mix stays off; five of the first perfume from its
	// slider popup, mixed (skinship/process), raise the card's first value on the server and take the
	// perfumes from the session; the card's skinship story plays and the bonus reached pops up.
	[Fact]
	public void PerfumesMixedIntoACardRaiseItsValues()
	{
		using (var server = StartAtCardList(away: false))
		{
			OpenCardStatus().OnSkinShip();
			Assert.True(EngineHost.RunUntil(() => Find<SkinShipTransferPerfumeMenu>() != null && !ScreenManager.FadeEnabled, 20));
			SkinShipTransferPerfumeMenu menu = Find<SkinShipTransferPerfumeMenu>();
			Assert.False(Field<Button>(menu, "m_MixButton").enabled);

			// A slider popup entered at none chosen leaves the mix off.
			SkinShipTransferPerfumeItem red = Field<SkinShipTransferPerfumeItem[]>(menu, "m_TransferPefumeItems")[0];
			red.OnTransfer();
			Assert.True(EngineHost.RunUntil(() => Find<PopupTransferPerfumeSlider>() != null, 10));
			Find<PopupTransferPerfumeSlider>().OnEnter();
			Assert.True(EngineHost.RunUntil(() => Find<PopupTransferPerfumeSlider>() == null, 10));
			Assert.False(Field<Button>(menu, "m_MixButton").enabled);

			red.OnTransfer();
			Assert.True(EngineHost.RunUntil(() => Find<PopupTransferPerfumeSlider>() != null, 10));
			var slider = Find<PopupTransferPerfumeSlider>();
			Assert.Equal("100", Field<Text>(slider, "m_PerfumeMaxCountLbl").text);
			for (int i = 0; i < 5; i++) slider.OnCountUp();
			slider.OnEnter();
			Assert.True(EngineHost.RunUntil(() => red.Count == 5, 10));
			Assert.True(Field<Button>(menu, "m_MixButton").enabled);

			menu.OnMix();
			Assert.Equal("skinship_003", AfterStoryName());
			Assert.Equal(new[] { 5, 0, 0, 0, 0 }, server.PersonalValues[UserCard]);
			Assert.Equal(95, server.GachaUserOf("1000001").Items[10]);
			Assert.Equal(95, UserSession.GetStatusValues()[0]);
			AfterStory<SkinShipCardStatusMenu>();
			Assert.True(EngineHost.RunUntil(() => Find<PopupSkinShipParamUpResult>() != null, 20));
			Assert.Equal("Attack rose.", Field<Text>(Find<PopupSkinShipParamUpResult>(), "m_MessageLbl").text);
			Assert.Equal(new uint[] { 4 }, server.CardBonuses[UserCard]);
		}
	}

	// A card whose four perfume values are full: its evolution button's confirmation sends
	// skinship/evolution, the awakening story plays and SkinShipEvolutionResult shows the card it became.
	[Fact]
	public void AFullCardAwakensIntoItsEvolvedCard()
	{
		using (var server = StartAtCardList(away: false, s => { s.PersonalValues[UserCard] = new[] { 100, 100, 100, 100, 0 }; s.AwakeReady.Add(UserCard); }))
		{
			OpenCardStatus();
			Find<SkinShipPersonalMapInfo>().OnEvolution();
			Assert.True(EngineHost.RunUntil(() => Find<PopupEvolutionConfirmation>() != null, 10));
			var confirm = Find<PopupEvolutionConfirmation>();
			Assert.True(EngineHost.RunUntil(() => !confirm.IsInteractive && !ScreenManager.FadeEnabled, 10));
			confirm.OnEnter();
			Assert.Equal("awakening_003", AfterStoryName());
			Assert.Equal(103u, server.GachaUserOf("1000001").Cards[UserCard]);
			Assert.Contains(UserCard, server.Awoken);
			AfterStory<SkinShipEvolutionResult>();
			Assert.True(EngineHost.RunUntil(() => Field<CardInfo>(Find<SkinShipEvolutionResult>(), "m_AfterCardInfo") != null, 20));
			var became = (CardData3)typeof(SkinShipEvolutionResult).GetField("m_UserCardParamData", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.Equal(103u, became.CardId);
		}
	}
}
