using System;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The quest battle's other ends as the game joins them: a lost battle's continue offer
// (battle/battleContinue paid with a stone, the battle reloaded and played on), declined (battle/result
// as lost), and with too few stones the shop prompt; the battle menu's retire; the battle select's
// event entry (the event quests while an event is on, else the game's own message).
public class BattleLossTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static StandInServer StrongServer() => new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999, StrongArea = 1 };

	/// <summary>The lost battle's offer: the popup of the battle's lose (its buttons: 0 no, 1 yes).</summary>
	static PopupMultiSelect LoseOffer(float seconds, PopupMultiSelect before = null)
	{
		PopupMultiSelect popup = null;
		Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() != null && (popup = Find<PopupMultiSelect>()) != null && popup != before, seconds));
		return popup;
	}

	[Fact]
	public void ALostBattleContinuesForAStoneThenDeclinedIsReportedLost()
	{
		using (var server = StrongServer())
		{
			server.Start();
			BattleTests.OpenTroopSelect(server, 0, 5, out string user);
			int stones = server.GachaUserOf(user).FreeStones;
			Find<PopupTroopSelect>().OnGoBattle();

			PopupMultiSelect offer = LoseOffer(60);
			Assert.True(GameHost.PressPopupButton(offer, 1));
			Assert.True(EngineHost.RunUntil(() => server.Battles[user].Continues == 1, 20));
			Assert.Equal(stones - StandInServer.ContinueStones, server.GachaUserOf(user).FreeStones);

			// The reloaded battle is played on to its second loss; declined, the loss is reported.
			Assert.True(GameHost.PressPopupButton(LoseOffer(60, offer), 0));
			Assert.True(EngineHost.RunUntil(() => server.Battles[user].Reported, 20));
			Assert.False(server.Battles[user].Won);
			Assert.DoesNotContain(user, server.ClearedAreas.Keys);
			MenuStageBattleSelect stage = null;
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && (stage = Find<MenuStageBattleSelect>()) != null && BattleTests.Quests(stage).Count > 0, 30));
		}
	}

	[Fact]
	public void TooFewStonesForAContinueOpensTheShopPromptAndSendsNothing()
	{
		using (var server = StrongServer())
		{
			server.Start();
			BattleTests.OpenTroopSelect(server, 0, 5, out string user);
			UserSession.IMEFFFGJNFC(0);
			Find<PopupTroopSelect>().OnGoBattle();
			PopupMultiSelect offer = LoseOffer(60);
			Assert.True(GameHost.PressPopupButton(offer, 1));
			LoseOffer(10, offer);
			EngineHost.RunFrames(30);
			Assert.Equal(0, server.Battles[user].Continues);
			Assert.False(server.Battles[user].Reported);
		}
	}

	[Fact]
	public void RetireFromTheBattleMenuReportsTheLossAndReturnsToTheQuestMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			BattleTests.OpenTroopSelect(server, 0, 5, out string user);
			Find<PopupTroopSelect>().OnGoBattle();
			BattleMenu menu = null;
			Assert.True(EngineHost.RunUntil(() => (menu = Find<BattleMenu>()) != null && server.Battles.ContainsKey(user), 30));
			EngineHost.RunFrames(60);
			menu.OnMenu();
			PopupBattleMenu popup = null;
			Assert.True(EngineHost.RunUntil(() => (popup = Find<PopupBattleMenu>()) != null, 10));
			popup.OnRetire();
			PopupBattleRetireConf conf = null;
			Assert.True(EngineHost.RunUntil(() => (conf = Find<PopupBattleRetireConf>()) != null, 10));
			conf.OnYes();

			Assert.True(EngineHost.RunUntil(() => server.Battles[user].Reported, 20));
			Assert.False(server.Battles[user].Won);
			MenuStageBattleSelect stage = null;
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && (stage = Find<MenuStageBattleSelect>()) != null && BattleTests.Quests(stage).Count > 0, 30));
			Assert.False(BattleTests.Quests(stage)[0].AreaEntries[1].PossibleFlag);
		}
	}

	[Fact]
	public void TheEventEntryListsTheEventQuestsWhileAnEventIsOn()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			Assert.NotNull(main);
			Func<MenuBattleSelect> openSelect = () =>
			{
				typeof(MainMenu).GetMethod("OnClickBattle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<MainMenu>(), null);
				MenuBattleSelect select = null;
				Assert.True(EngineHost.RunUntil(() => (select = Find<MenuBattleSelect>()) != null && !ScreenManager.FadeEnabled, 20));
				return select;
			};

			// No event: the game's own message, and back to the main menu.
			openSelect().OnTouchMainBattle(3);
			PopupMultiSelect message = null;
			Assert.True(EngineHost.RunUntil(() => (message = Find<PopupMultiSelect>()) != null, 20));
			Assert.True(GameHost.PressPopupButton(message, 0));
			Assert.True(EngineHost.RunUntil(() => Find<MainMenu>() != null && Find<MenuStageBattleSelect>() == null, 20));

			// An event on: its quest, and the raid button.
			server.EventNotice = StandInServer.EventAnnouncement(1);
			openSelect().OnTouchMainBattle(3);
			MenuStageBattleSelect stage = null;
			Assert.True(EngineHost.RunUntil(() => (stage = Find<MenuStageBattleSelect>()) != null && BattleTests.Quests(stage).Count > 0, 20));
			Assert.Equal(2u, BattleTests.Quests(stage)[0].CurrentQuestId);
			Assert.Equal(new uint[] { 3 }, BattleTests.Quests(stage)[0].AreaEntries.ConvertAll(a => a.AreaId).ToArray());
			Assert.True(GameHost.Field<GameObject>(stage, "m_RaidButton").activeSelf);
		}
	}
}
