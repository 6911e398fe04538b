using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The quest job as the game joins it: the main menu's battle button, the battle select, the quest
// list (battle/questList), a helper (battle/getHelpUserDataList), the troop, battle/generator, the
// Battle scene replaying the server's log to the win, battle/result, and back to the quest menu.
public class BattleTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static List<PresetParameters> Quests(MenuStageBattleSelect menu) => GameHost.Field<List<PresetParameters>>(menu, "m_questList");

	[Fact]
	public void QuestBattleReplaysTheServersLogToTheWinAndReturnsToTheQuestMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			Assert.NotNull(main);
			// The deck that the tutorial's unit edit leaves (the server stand-in's new users hold no cards).
			UserSession.DeckList = new List<DeckInfo> { new DeckInfo(new Dictionary<string, object> { ["deckName"] = "Deck 1", ["mstCardIDs"] = new List<object> { 1L, 3L, 4L } }) };
			string user = UserSession.CurrentSession.ToString();

			typeof(MainMenu).GetMethod("OnClickBattle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
			MenuBattleSelect select = null;
			Assert.True(EngineHost.RunUntil(() => (select = Find<MenuBattleSelect>()) != null && !ScreenManager.FadeEnabled, 20));
			select.OnTouchMainBattle(0);
			MenuStageBattleSelect stage = null;
			Assert.True(EngineHost.RunUntil(() => (stage = Find<MenuStageBattleSelect>()) != null && Quests(stage).Count > 0, 20));
			Assert.Equal(new uint[] { 1, 2 }, Quests(stage)[0].AreaEntries.ConvertAll(a => a.AreaId).ToArray());
			Assert.False(Quests(stage)[0].AreaEntries[1].PossibleFlag);

			stage.OnSelectQuest(0, 0);
			PopupHelpSelect help = null;
			Assert.True(EngineHost.RunUntil(() => (help = Find<PopupHelpSelect>()) != null && GameHost.Field<List<FriendUser>>(help, "m_Record") != null, 20));
			stage.OnSelectSupport(GameHost.Field<List<FriendUser>>(help, "m_Record")[0]);
			stage.OnGoBattle(0);

			// The Battle scene replays the whole log (its last entry marks the enemies gone) and reports the win.
			BattleManager battle = null;
			Assert.True(EngineHost.RunUntil(() => (battle = Find<BattleManager>()) != null, 20));
			Assert.True(EngineHost.RunUntil(() => server.Battles.TryGetValue(user, out var b) && b.Reported, 60));
			Assert.True(server.Battles[user].Won);
			Assert.Equal(GameHost.Field<List<BattleActionRecord>>(battle, "m_Battle_log").Count - 1, GameHost.Field<int>(battle, "m_NowBattleLogCount"));
			Assert.Contains(1u, server.ClearedAreas[user]);

			// Back at the quest menu, the won area opens the next one.
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && (stage = Find<MenuStageBattleSelect>()) != null && Quests(stage).Count > 0, 30));
			Assert.True(Quests(stage)[0].AreaEntries[1].PossibleFlag);
		}
	}
}
