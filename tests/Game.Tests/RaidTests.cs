/*
 * Drives the raid event menus against a local server with event 1 on, unless a test turns it off.
 * Start boots to the title, adds a user with a card to the server and sets the session to that
 * user, so later requests are made for it. Open loads a menu with id 1 as its parameter and waits
 * out the fade; OpenBoss and OpenTop also wait for their private data fields to fill from the
 * server. Tests seed points with AddRaidPoints, press handlers directly, then check on-screen
 * labels and the server's recorded presents, points and raid records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The raid event's jobs as the game joins them: the event top (eventRaid/top) from the battle select's
// event entry, the boss (eventRaid/bossAppear) and its fight (eventRaid/bossGenerator, the Battle scene,
// eventRaid/bossResult), giving the boss up (eventRaid/giveup), the point rewards (eventRaid/userReward,
// eventRaid/receiveReward), the overall rewards (eventRaid/allReward), the ranking from the top; and the
// event entry with no event on.
public class RaidTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	/// <summary>
	/// OnBack is looked up on the menu's runtime type and invoked by reflection.
	/// </summary>
	static void Back(BaseMenu menu) => menu.GetType().GetMethod("OnBack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);

	// Started to the title with a user the server knows (card 1 in deck 1), logged in as the session; the event on unless raid is false.
	static StandInServer Start(out string user, bool raid = true)
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, Raid = raid ? StandInServer.RaidEventOn(1) : null };
		server.Start();
		Assert.NotNull(GameHost.BootToTitle(server.Port));
		// The user is added after the boot, keyed by its id, which later lookups use as the string
		// "1000001".
		server.Users[1000001] = new StandInServer.User { Id = 1000001, PlayerId = "000007919", UserName = "Alice", Nickname = "Ali" };
		user = "1000001";
		// Card 901 is given to the user with a count of 1 and the current time.
		server.GachaUserOf(user).Cards[901] = 1; server.GachaUserOf(user).CardTimes[901] = DateTime.Now;
		server.DecksOf(user)[0][0] = 1;
		// The session is set directly, not by logging in; stamina is copied from the server so
		// both agree.
		UserSession.CurrentSession = 1000001;
		UserSession.UserName = "Alice";
		UserSession.Stamina = server.Users[1000001].Sp;
		return server;
	}

	static T Open<T>(SceneId id) where T : BaseMenu
	{
		// The menu gets a parameter dictionary whose "id" is 1 as a uint.
		UnitySceneManager.LoadMenu(id, new Dictionary<string, object> { ["id"] = 1u }, false);
		T menu = null;
		// The wait ends only when the menu exists and no fade is running; ten more frames let it
		// settle.
		Assert.True(EngineHost.RunUntil(() => (menu = Find<T>()) != null && !ScreenManager.FadeEnabled, 20));
		EngineHost.RunFrames(10);
		return menu;
	}

	/// <summary>
	/// The boss menu is ready only once both its boss entry and its deck list have arrived.
	/// </summary>
	static MenuCoopRaid OpenBoss() { var raid = Open<MenuCoopRaid>(SceneId.MenuCoopRaid); Assert.True(EngineHost.RunUntil(() => GameHost.Field<RaidBossEntry>(raid, "m_Data") != null && GameHost.Field<List<DeckInfo>>(raid, "m_DeckData") != null, 20)); return raid; }

	/// <summary>
	/// The top is ready only once its m_Data is filled, plus ten frames.
	/// </summary>
	static MenuCoopMain OpenTop() { var top = Open<MenuCoopMain>(SceneId.MenuCoopMain); Assert.True(EngineHost.RunUntil(() => GameHost.Field<UiScreenState>(top, "m_Data") != null, 20)); EngineHost.RunFrames(10); return top; }

	static string Label(Component menu, string field) => GameHost.Field<Text>(menu, field).text;

	[Fact]
	public void TheEventEntryLeadsThroughTheBossToTheEventTopAndItsRule()
	{
		using (var server = Start(out string user))
		{
			server.AddRaidPoints(1, 1000001, 300);
			var select = Open<MenuBattleSelect>(SceneId.MenuBattleSelect);
			// Entry 3 is the event entry; with an event on, the stage select shows its raid
			// button.
			select.OnTouchMainBattle(3);
			MenuStageBattleSelect stage = null;
			Assert.True(EngineHost.RunUntil(() => (stage = Find<MenuStageBattleSelect>()) != null && GameHost.Field<GameObject>(stage, "m_RaidButton").activeSelf, 20));
			stage.OnClickRaidButton();
			MenuCoopRaid raid = null;
			Assert.True(EngineHost.RunUntil(() => (raid = Find<MenuCoopRaid>()) != null && GameHost.Field<RaidBossEntry>(raid, "m_Data") != null, 20));
			EngineHost.RunFrames(30);
			// Leaving the boss by Back leads to the event top.
			Back(raid);
			MenuCoopMain top = null;
			Assert.True(EngineHost.RunUntil(() => (top = Find<MenuCoopMain>()) != null && GameHost.Field<UiScreenState>(top, "m_Data") != null && !ScreenManager.FadeEnabled, 20));
			EngineHost.RunFrames(10);
			// The user's points and rank, the next reward's distance, the period and the boss button.
			Assert.Equal("300 pt", Label(top, "m_PersonPointText"));
			Assert.Equal("現在 1 位", Label(top, "m_PersonRankingText"));
			// 300 points with 700 to go puts the next reward at 1000 points.
			Assert.Equal("700 pt", Label(top, "m_PersonNextPointText"));
			// The next reward, an item, is named from ItemMaster.
			Assert.Equal("BP Recovery\n×1", Label(top, "m_PersonRewardNameText"));
			Assert.Equal("Raid Event 1", GameHost.Field<UiScreenState>(top, "m_Data").EventRaidValue.EventName);
			Assert.Contains(" ～ ", Label(top, "m_EventPeriodText"));
			Assert.True(GameHost.Field<GameObject>(top, "m_BossButton").activeSelf);
			// Button 0 opens the event rule popup.
			top.OnTouchButton(0);
			Assert.True(EngineHost.RunUntil(() => Find<PopupEventRule>() != null, 10));
		}
	}

	[Fact]
	public void TheBossFightTakesTheBossHpDownAndAddsTheUsersPoints()
	{
		using (var server = Start(out string user))
		{
			MenuCoopRaid raid = OpenBoss();
			// The boss starts at 5000 HP.
			Assert.Equal(5000, GameHost.Field<RaidBossEntry>(raid, "m_Data").Hp);
			raid.OnClickHelp();
			Assert.True(EngineHost.RunUntil(() => Find<PopupRaidHelpSelect>() != null, 10));
			GameHost.ClosePopups();
			raid.OnClickGoBattle();
			// The Battle scene replays the fight (the boss strikes the card down) and reports it; the lost fight's popup leads back to the boss.
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() != null, 20));
			Assert.True(EngineHost.RunUntil(() => !server.RaidUsers[user].FightOpen, 60));
			// The server charged the fight from the user's Sp, left at 99.
			Assert.Equal(99, server.Users[1000001].Sp);
			// The fight gave 150 points for event 1.
			Assert.Equal(150u, server.RaidPoints[1][1000001]);
			PopupMultiSelect lost = null;
			Assert.True(EngineHost.RunUntil(() => (lost = Find<PopupMultiSelect>()) != null, 20));
			// Button 0 of the lost popup returns to the boss.
			Assert.True(GameHost.PressPopupButton(lost, 0));
			Assert.True(EngineHost.RunUntil(() => Find<BattleManager>() == null && (raid = Find<MenuCoopRaid>()) != null && GameHost.Field<RaidBossEntry>(raid, "m_Data") != null, 30));
			// 5000 - 150 = 4850: the boss loses as much HP as the points the fight earned.
			Assert.Equal(4850, GameHost.Field<RaidBossEntry>(raid, "m_Data").Hp);
		}
	}

	[Fact]
	public void GivingUpTheBossTakesItOffTheTop()
	{
		using (var server = Start(out string user))
		{
			MenuCoopRaid raid = OpenBoss();
			raid.OnClickRetreat();
			PopupMultiSelect ask = null;
			Assert.True(EngineHost.RunUntil(() => (ask = Find<PopupMultiSelect>()) != null, 10));
			// Button 1 confirms giving up.
			Assert.True(GameHost.PressPopupButton(ask, 1));
			MenuCoopMain top = null;
			Assert.True(EngineHost.RunUntil(() => (top = Find<MenuCoopMain>()) != null && GameHost.Field<UiScreenState>(top, "m_Data") != null && !ScreenManager.FadeEnabled, 20));
			EngineHost.RunFrames(10);
			Assert.False(GameHost.Field<GameObject>(top, "m_BossButton").activeSelf);
			// At 0 pt the next reward is stones (a nonzero id on the top, 0 in a present): named as stones.
			Assert.Equal("戦刻石\n×50", Label(top, "m_PersonRewardNameText"));
			// The server marks the user as having no boss with BossIndex -1.
			Assert.Equal(-1, server.RaidUsers[user].BossIndex);
		}
	}

	[Fact]
	public void AReachedPointRewardIsReceivedOnceAndOneNotReachedIsRefused()
	{
		using (var server = Start(out string user))
		{
			server.AddRaidPoints(1, 1000001, 300);
			var menu = Open<MenuCoopReward>(SceneId.MenuCoopReward);
			menu.PointShow();
			List<GameObject> rows = null;
			// At 300 points the list has three rows; the first is reached and the second is not.
			Assert.True(EngineHost.RunUntil(() => (rows = GameHost.Field<ItemListCreator>(menu, "m_PointList").GetContents()).Count == 3, 20));
			var reached = rows[0].GetComponent<MenuRewardListItem>();
			var notReached = rows[1].GetComponent<MenuRewardListItem>();
			Assert.False(GameHost.Field<Button>(notReached, "m_Button").enabled);
			reached.OnButtonClocked();
			Assert.True(EngineHost.RunUntil(() => server.Presents.TryGetValue(user, out var box) && box.Count == 1, 20));
			// The reached reward lands as one present of 50.
			Assert.Equal(50u, server.Presents[user][0].RewardCount);
			// Once received, the reward's button is disabled so it can't be taken twice.
			Assert.False(GameHost.Field<Button>(reached, "m_Button").enabled);
			GameHost.ClosePopups();
			// A press past the disabled button is refused by the server: nothing more in the box.
			notReached.OnButtonClocked();
			Assert.True(EngineHost.RunUntil(() => Find<PopupMultiSelect>() != null, 20));
			Assert.Single(server.Presents[user]);
		}
	}

	[Fact]
	public void TheOverallRewardsFollowAllUsersPoints()
	{
		using (var server = Start(out string user))
		{
			server.AddRaidPoints(1, 1000001, 60);
			server.AddRaidPoints(1, 1000002, 60);
			var top = OpenTop();
			// Both users' 60 points add up to 120 overall.
			Assert.Equal("獲得 120 pt", Label(top, "m_AllPointText"));
			top.OnTouchButton(4);
			MenuCoopOverallReward all = null;
			Assert.True(EngineHost.RunUntil(() => (all = Find<MenuCoopOverallReward>()) != null && GameHost.Field<List<AchievementRecord>>(all, "m_Data") != null, 20));
			// With 120 points, the first overall reward is achieved but not yet received and the
			// second is not achieved.
			Assert.Equal(new[] { GameConfig.ReceiveStatus.NotReceiveYet, GameConfig.ReceiveStatus.NotAchieved }, GameHost.Field<List<AchievementRecord>>(all, "m_Data").Select(r => r.ReceiveType));
		}
	}

	[Fact]
	public void TheRankingFromTheTopListsTheUsersByPoints()
	{
		using (var server = Start(out string user))
		{
			// A second user with a name, so the ranking can show it.
			server.Users[1000002] = new StandInServer.User { Id = 1000002, UserName = "Carol" };
			server.AddRaidPoints(1, 1000001, 300);
			server.AddRaidPoints(1, 1000002, 500);
			var top = OpenTop();
			// With 300 against 500 points, the session's user stands second.
			Assert.Equal("現在 2 位", Label(top, "m_PersonRankingText"));
			top.OnTouchButton(6);
			MenuRanking ranking = null;
			// The list must hold both users before the names are read.
			Assert.True(EngineHost.RunUntil(() => (ranking = Find<MenuRanking>()) != null && GameHost.Field<ItemListCreator>(ranking, "m_List").GetContents().Count == 2, 20));
			EngineHost.RunFrames(10);
			var rows = GameHost.Field<ItemListCreator>(ranking, "m_List").GetContents();
			// Rows run by points, highest first.
			Assert.Equal(new[] { "Carol", "Alice" }, rows.Select(r => Label(r.GetComponent<MenuRankingItem>(), "m_NameText")));
		}
	}

	[Fact]
	public void WithNoEventOnTheEventEntrySaysThereAreNoQuests()
	{
		// raid false leaves the server's Raid null, so no event is on.
		using (var server = Start(out string user, raid: false))
		{
			Open<MenuBattleSelect>(SceneId.MenuBattleSelect).OnTouchMainBattle(3);
			PopupMultiSelect none = null;
			Assert.True(EngineHost.RunUntil(() => (none = Find<PopupMultiSelect>()) != null, 20));
			// All texts in the popup are joined with |, so one Contains checks the whole popup.
			Assert.Contains("クエストがありません", string.Join("|", none.GetComponentsInChildren<Text>().Select(t => t.text)));
			// No raid record was made for any user.
			Assert.Empty(server.RaidUsers);
		}
	}
}
