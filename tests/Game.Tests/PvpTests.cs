using System;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The PvP job as the game joins it: the battle select's PvP button, the opponent list
// (pvp/battlePlayerList: the other registered users), the confirm screen, pvp/generator, the Battle scene in PvP mode replaying
// the server's log, pvp/result, and back to the PvP menu.
public class PvpTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static void Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

	[Fact]
	public void PvpBattleIsPlayedReportedAndReturnsToThePvpMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 })
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			Assert.NotNull(main);
			string user = UserSession.CurrentSession.ToString();
			foreach (uint card in new uint[] { 2, 3, 4 }) { server.GachaUserOf(user).Cards[card] = card; server.GachaUserOf(user).CardTimes[card] = DateTime.Now; }
			// Another registered user holding a card: the opponent.
			server.Users[900001] = new StandInServer.User { Id = 900001, UserName = "Rival", Nickname = "Rival", PlayerId = "500001", TutorialProgress = 999999 };
			server.GachaUserOf("900001").Cards[1] = 1;

			Call(main, "OnClickBattle");
			MenuBattleSelect select = null;
			Assert.True(EngineHost.RunUntil(() => (select = Find<MenuBattleSelect>()) != null && !ScreenManager.FadeEnabled, 20));
			select.OnTouchMainBattle(2);
			MenuPvPBattleSelect pvp = null;
			Assert.True(EngineHost.RunUntil(() => (pvp = Find<MenuPvPBattleSelect>()) != null && GameHost.Field<PvpBattleData>(pvp, "m_PvPData") != null && !ScreenManager.FadeEnabled, 20));
			Assert.Equal("Rival", GameHost.Field<PvpBattleData>(pvp, "m_PvPData").EnemyUserDataList[0].EnemyName);

			Call(pvp, "OnEnemyButton", 0);
			MenuPvPBattleConfirm confirm = null;
			Assert.True(EngineHost.RunUntil(() => (confirm = Find<MenuPvPBattleConfirm>()) != null && !ScreenManager.FadeEnabled, 20));
			Assert.NotNull(GameHost.Field<PvPConfirmContent>(confirm, "m_ContentE"));
			Call(confirm, "OnClick", 0);

			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() != null, 20));
			Assert.True(EngineHost.RunUntil(() => server.PvpBattles.TryGetValue(user, out var b) && b[0].Reported, 60));
			Assert.Equal(900001u, server.PvpBattles[user][0].EnemyUserId);
			Assert.True(server.PvpBattles[user][0].Won);
			Assert.Equal(StandInServer.PvpWinPoints, server.PvpPoints[user]);
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && (pvp = Find<MenuPvPBattleSelect>()) != null && GameHost.Field<PvpBattleData>(pvp, "m_PvPData") != null, 30));
			// The opponent list now marks the fought opponent.
			Assert.Equal(1u, GameHost.Field<PvpBattleData>(pvp, "m_PvPData").EnemyUserDataList[0].BattleState);
		}
	}
}
