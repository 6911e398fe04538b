using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The quest job as the game joins it: the main menu's battle button, the battle select, the quest
// list (battle/questList, with the user's decks and BP), a helper (battle/getHelpUserDataList), the
// troop's go button, battle/generator, the Battle scene replaying the server's waves to the win,
// battle/result, and back to the quest menu; and the go button with too little BP.
public class BattleTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static List<PresetParameters> Quests(MenuStageBattleSelect menu) => GameHost.Field<List<PresetParameters>>(menu, "m_questList");

	/// <summary>A logged-in user with bp BP, holding cards 1, 3 and 4 (or the deck given) in deck 1 on the server, at the troop select of the quest's area.</summary>
	static MenuStageBattleSelect OpenTroopSelect(StandInServer server, int area, int bp, out string user, uint wonArea = 0, uint[] deck = null)
	{
		MainMenu main = GameHost.BootToMainMenu(server.Port);
		Assert.NotNull(main);
		user = UserSession.CurrentSession.ToString();
		server.Users[UserSession.CurrentSession].Bp = bp;
		if (wonArea != 0) server.ClearedAreas[user] = new HashSet<uint> { wonArea };
		uint slot = 0;
		foreach (uint card in deck ?? new uint[] { 1, 3, 4 })
		{
			server.GachaUserOf(user).Cards[900 + card] = card; server.GachaUserOf(user).CardTimes[900 + card] = DateTime.Now;
			server.DecksOf(user)[0][slot++] = card;
		}
		typeof(MainMenu).GetMethod("OnClickBattle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
		MenuBattleSelect select = null;
		Assert.True(EngineHost.RunUntil(() => (select = Find<MenuBattleSelect>()) != null && !ScreenManager.FadeEnabled, 20));
		select.OnTouchMainBattle(0);
		MenuStageBattleSelect stage = null;
		Assert.True(EngineHost.RunUntil(() => (stage = Find<MenuStageBattleSelect>()) != null && Quests(stage).Count > 0, 20));
		stage.OnSelectQuest(0, area);
		PopupHelpSelect help = null;
		Assert.True(EngineHost.RunUntil(() => (help = Find<PopupHelpSelect>()) != null && GameHost.Field<List<FriendUser>>(help, "m_Record") != null, 20));
		stage.OnSelectSupport(GameHost.Field<List<FriendUser>>(help, "m_Record")[0]);
		EngineHost.RunFrames(30);
		return stage;
	}

	[Fact]
	public void QuestBattleReplaysTheServersWavesToTheWinAndReturnsToTheQuestMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MenuStageBattleSelect stage = OpenTroopSelect(server, 0, 5, out string user);
			Assert.Equal(new uint[] { 1, 2 }, Quests(stage)[0].AreaEntries.ConvertAll(a => a.AreaId).ToArray());
			Assert.False(Quests(stage)[0].AreaEntries[1].PossibleFlag);
			Find<PopupTroopSelect>().OnGoBattle();

			// The Battle scene replays every wave (each log's last entry marks the enemies gone) and reports the win.
			BattleManager battle = null;
			Assert.True(EngineHost.RunUntil(() => (battle = Find<BattleManager>()) != null, 20));
			Assert.Equal(4, server.Users[UserSession.CurrentSession].Bp);
			// The battle menu opened and closed (the tap beside it): the fight goes on.
			OpenBattleMenu().OnScreen();
			Assert.True(EngineHost.RunUntil(() => server.Battles.TryGetValue(user, out var b) && b.Reported, 120));
			Assert.True(server.Battles[user].Won);
			Assert.Equal(2, GameHost.Field<int>(battle, "m_NowWaveNum"));
			List<BattleActionRecord> log = GameHost.Field<List<BattleActionRecord>>(battle, "m_Battle_log");
			Assert.Equal(log.Count - 1, GameHost.Field<int>(battle, "m_NowBattleLogCount"));
			// The enemies' hits landed on the player's cards: their hp is what the last log's last entry says.
			BattleCharaManager players = GameHost.Field<BattleCharaManager>(battle, "m_BtPlayerManager");
			for (int i = 0; i < 4; i++) Assert.Equal((long)log[log.Count - 1].UserHpValues[i], players.GetBattleChara(i).Hp);
			Assert.True(players.GetBattleChara(0).Hp < 1000);
			Assert.Contains(1u, server.ClearedAreas[user]);

			// Back at the quest menu, the won area opens the next one.
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && (stage = Find<MenuStageBattleSelect>()) != null && Quests(stage).Count > 0, 30));
			Assert.True(Quests(stage)[0].AreaEntries[1].PossibleFlag);
		}
	}

	static PopupBattleMenu OpenBattleMenu()
	{
		BattleMenu menu = null;
		Assert.True(EngineHost.RunUntil(() => (menu = Find<BattleMenu>()) != null && menu.gameObject.activeInHierarchy, 20));
		EngineHost.RunFrames(60);
		menu.OnMenu();
		PopupBattleMenu popup = null;
		Assert.True(EngineHost.RunUntil(() => (popup = Find<PopupBattleMenu>()) != null && popup.IsVisible, 10));
		return popup;
	}

	[Fact]
	public void RetireFromTheBattleMenuReportsTheLossAndReturnsToTheQuestMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			OpenTroopSelect(server, 0, 5, out string user);
			Find<PopupTroopSelect>().OnGoBattle();
			OpenBattleMenu().OnRetire();
			PopupBattleRetireConf confirm = null;
			Assert.True(EngineHost.RunUntil(() => (confirm = Find<PopupBattleRetireConf>()) != null && confirm.IsVisible, 10));
			confirm.OnYes();
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && Find<MenuStageBattleSelect>() != null, 30));
			Assert.True(server.Battles[user].Reported);
			Assert.False(server.Battles[user].Won);
			Assert.False(server.ClearedAreas.ContainsKey(user));
		}
	}

	/// <summary>One frame of a player who takes each heal offered: the tap on the request, the long press, the tap on the thanks.</summary>
	static void TakeHeals()
	{
		BattleCutInHeal heal = Find<BattleCutInHeal>();
		if (heal == null || !heal.gameObject.activeInHierarchy || !GameHost.Field<UtilButton>(heal, "m_TapButton").interactable) return;
		heal.OnTap();
		heal.LongPress();
	}

	[Fact]
	public void BattleResumedAfterARestartTakesItsHealsAgainAndEndsWithItsResult()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			// Area 2's foes bring the cards below a third of their hp: the log offers heals.
			OpenTroopSelect(server, 1, 5, out string user, 1);
			string device = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
			Find<PopupTroopSelect>().OnGoBattle();
			Assert.True(EngineHost.RunUntil(() => { TakeHeals(); return server.Battles.TryGetValue(user, out var b) && b.HealsTaken.Count > 0; }, 120));
			// The heal answered lowers the counter by one.
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<UnityEngine.UI.Text>(Find<BattleUI>(), "m_HealPointText").text == "2/3", 10));

			// The app ends there; the next login resumes the battle (battle/battleComeback) with its area, its heals taken again.
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			BattleManager battle = null;
			Assert.True(EngineHost.RunUntil(() => (battle = Find<BattleManager>()) != null, 30));
			Assert.True(EngineHost.RunUntil(() => { TakeHeals(); return server.Battles[user].HealsTaken.Count > 0; }, 120));
			Assert.Equal(2u, GameHost.Field<uint>(battle, "m_AreaId"));
			Assert.True(EngineHost.RunUntil(() => { TakeHeals(); return server.Battles[user].Reported && Find<MenuStageBattleSelect>() != null; }, 120));
			Assert.True(server.Battles[user].Won);
		}
	}

	static PopupMultiSelect ShownPopup(string text) => Find<PopupMultiSelect>() is PopupMultiSelect p && p.IsVisible && GameHost.Field<UnityEngine.UI.Text>(p, "m_Text").text.Contains(text) ? p : null;

	[Fact]
	public void ContinueWithTheLastStoneLeavesNoneAndTheNextLossOffersTheShop()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999, NewUserStones = 1 })
		{
			server.Start();
			// One card and the weak helper lose area 2 once their heals are spent.
			OpenTroopSelect(server, 1, 5, out string user, 1, new uint[] { 4 });
			Find<PopupTroopSelect>().OnGoBattle();
			Assert.True(EngineHost.RunUntil(() => { TakeHeals(); return ShownPopup("(所持: 1個)") != null; }, 240));
			Assert.True(GameHost.PressPopupButton(ShownPopup("所持"), 1));
			// The continue's answer holds the stones left: the next loss shows none and its yes opens the shop prompt, sending nothing.
			Assert.True(EngineHost.RunUntil(() => { TakeHeals(); return ShownPopup("(所持: 0個)") != null; }, 240));
			Assert.True(GameHost.PressPopupButton(ShownPopup("所持"), 1));
			Assert.True(EngineHost.RunUntil(() => ShownPopup("戦刻石が不足しています") != null, 10));
			Assert.Equal(1, server.Battles[user].Continues);
			Assert.Equal(0, server.GachaUserOf(user).FreeStones);
		}
	}

	[Fact]
	public void TooLittleBattlePointsOpensTheRecoveryPopupAndSendsNothing()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			// Area 2 takes 3 BP; the user has 2.
			OpenTroopSelect(server, 1, 2, out string user);
			Find<PopupTroopSelect>().OnGoBattle();
			Assert.True(EngineHost.RunUntil(() => Find<PopupRecovery>() != null, 10));
			EngineHost.RunFrames(30);
			Assert.False(server.Battles.ContainsKey(user));
			Assert.Null(Find<BattleManager>());
		}
	}
}
