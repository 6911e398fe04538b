/*
 * Drives the game's debug paths end to end against a StandInServer on a free local port, each
 * inside a freshly reset engine. Begin rebuilds the game host for one environment and pumps frames
 * until a component of the wanted type exists, and each test then calls that component's handlers
 * directly. The tests check what lands on disk, in PlayerPrefs, in the active scene or in the
 * server's recorded state. Dispose closes popups, resets the engine and deletes the temporary
 * saves folder, so nothing written by one test is seen by the next.
 */
using System;
using System.IO;
using System.Linq;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Debug builds as the host joins them: Startup (Develop) stops at the Boot scene with the debug menu;
// Release goes on to the title.
public class DebugTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for every test, so each test gets its own temporary saves folder,
	/// and Dispose deletes it recursively.
	/// </summary>
	readonly string saves = Directory.CreateTempSubdirectory("game-test-").FullName;

	/// <summary>
	/// The order matters: the engine reset comes first so nothing from an earlier Begin survives,
	/// and the persistent-data variable is set before any game code can read the save path. Calling
	/// it twice in one test starts over, as the first test does when it switches to Release.
	/// </summary>
	T Begin<T>(int serverPort, ServerEnvironment env) where T : Component
	{
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saves);
		GameHost.Configure("http://127.0.0.1:" + serverPort);
		GameHost.RegisterScenes();
		GameHost.RegisterMenuPrefabs();
		GameHost.RegisterPrefabContent();
		// The Api singleton is only created when none is registered yet, so a repeated Begin
		// reuses the existing one instead of adding a second.
		if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) new GameObject("Api").AddComponent<Api>();
		GameHost.CreateSceneManagers();
		GameHost.CreateStartup(env);
		T found = null;
		// The predicate stores each search result in found as a side effect, so when RunUntil
		// stops, found holds the component it saw; if the limit of 30 passes first, found stays
		// null and null is returned.
		EngineHost.RunUntil(() => (found = UnityEngine.Object.FindObjectOfType<T>()) != null, 30);
		// Five more frames let the found component finish its start-up before the test drives it.
		EngineHost.RunFrames(5);
		return found;
	}

	public void Dispose()
	{
		// Popups are closed before the reset, and the saves folder is removed last.
		GameHost.ClosePopups();
		EngineHost.Reset();
		Directory.Delete(saves, true);
	}

	[Fact]
	public void DevelopBootDeletesTheDownloadFolderAndReleaseNeverStopsThere()
	{
		// Every test starts its own server on its own free port and disposes it when the using
		// block ends.
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			Boot boot = Begin<Boot>(server.Port, ServerEnvironment.Develop);
			Assert.Equal("Boot", SceneManager.GetActiveScene().name);
			// What a download left: the folder and the short-download flag.
			Directory.CreateDirectory(NumberFormatter.GetDownloadDirectory());
			File.WriteAllText(NumberFormatter.GetDownloadDirectory() + "a.txt", "a");
			PlayerPrefsStore.SetIntPref(CacheDownloadKind.ShortDownloading, 1);
			// The delete must reset the flag to 0, not just remove it: the default of 1 given to
			// GetIntPref makes a deleted key fail the check below.
			boot.OnUserResourceDelete();
			Assert.False(Directory.Exists(NumberFormatter.GetDownloadDirectory()));
			Assert.Equal(0, PlayerPrefsStore.GetIntPref(CacheDownloadKind.ShortDownloading, 1));
			// After the delete, Boot must show a confirmation popup within the limit of 10.
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupCommonConfirmMessage>() != null, 10));
			string backup = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
			// The backup path's folder may not exist yet in the fresh saves folder, so it is
			// created before the file is written.
			Directory.CreateDirectory(Path.GetDirectoryName(backup));
			File.WriteAllText(backup, "b");
			boot.OnBackUpDataDelete();
			Assert.False(File.Exists(backup));

			// The Develop run's popups are closed before the second Begin resets the engine and
			// starts again in Release.
			GameHost.ClosePopups();
			Begin<TitleMenu>(server.Port, ServerEnvironment.Release);
			Assert.Equal("Title", SceneManager.GetActiveScene().name);
			Assert.Null(UnityEngine.Object.FindObjectOfType<DebugMenu>());
		}
	}

	[Fact]
	public void DebugMenuShowsItsButtonsAndDeletePurchaseDropsTheSettlements()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			DebugMenu menu = Begin<DebugMenu>(server.Port, ServerEnvironment.Develop);
			// m_Menu is private and read through GameHost.Field; the group starts hidden until
			// OnClickDebug shows it.
			MenuButtonGroup group = GameHost.Field<MenuButtonGroup>(menu, "m_Menu");
			Assert.False(group.gameObject.activeInHierarchy);
			menu.OnClickDebug();
			Assert.True(group.gameObject.activeInHierarchy);
			// The labels must come in exactly this order, indexes 0 to contentsCount - 1, because
			// the tests below press entries by casting DebugMenuItem values to these indexes.
			Assert.Equal(new[] { "WebView", "AdvCheck", "TestFPS", "DeletePurchase" }, Enumerable.Range(0, group.contentsCount).Select(i => group.GetContent(i).buttonText));

			// No user saved on this device: the menu sends user 0.
			server.OpenSettlements[1] = ("0", 1);
			group.GetContent((int)DebugMenu.DebugMenuItem.DeletePurchase).OnClick();
			// The test passes only once the server has no open settlements left, which needs the
			// DeletePurchase request to reach it for that user.
			Assert.True(EngineHost.RunUntil(() => server.OpenSettlements.Count == 0, 10));
		}
	}

	[Fact]
	public void AdvCheckListsTheDownloadedScenariosAndPlaysThePickedOneBackToBoot()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			DebugMenu menu = Begin<DebugMenu>(server.Port, ServerEnvironment.Develop);
			// What the download brought (download/fileList): story scenarios in the download folder.
			string folder = NumberFormatter.GetDownloadDirectory() + "scenario";
			Directory.CreateDirectory(folder);
			foreach (string name in new[] { "story_0001.txt", "story_0002.txt" })
				File.Copy(Path.Combine(GameHost.FindDataFolder(), "download", "scenario", name), Path.Combine(folder, name));
			menu.OnClickDebug();
			GameHost.Field<MenuButtonGroup>(menu, "m_Menu").GetContent((int)DebugMenu.DebugMenuItem.AdvCheck).OnClick();
			Debug_AdvCheck check = null;
			Assert.True(EngineHost.RunUntil(() => (check = UnityEngine.Object.FindObjectOfType<Debug_AdvCheck>()) != null, 10));
			// Two frames give Debug_AdvCheck time to fill its dropdown after it appears.
			EngineHost.RunFrames(2);
			UnityEngine.UI.Dropdown list = GameHost.Field<UnityEngine.UI.Dropdown>(check, "m_DropDown");
			// Entries show file names without the .txt extension; they are sorted before
			// comparing, so the dropdown's own order does not matter.
			Assert.Equal(new[] { "story_0001", "story_0002" }, list.options.Select(o => o.text).OrderBy(t => t));
			// The index is found by text, so it matches whatever order the dropdown used.
			list.value = list.options.FindIndex(o => o.text == "story_0002");
			GameHost.Field<UnityEngine.UI.Button>(check, "m_Button").onClick.Invoke();
			// The picked scenario plays in the Story scene, tapped through to its end and back to Boot.
			StoryScenario story = null;
			// The wait reaches two private fields deep, the StoryScenario's m_ComText and then its
			// m_Text, and passes only once that line of the picked scenario is on screen.
			Assert.True(EngineHost.RunUntil(() => (story = UnityEngine.Object.FindObjectOfType<StoryScenario>()) != null
				&& GameHost.Field<UnityEngine.UI.Text>(GameHost.Field<StoryComText>(story, "m_ComText"), "m_Text").text == "The gate opens.", 20));
			Assert.True(EngineHost.RunUntil(() =>
			{
				// Each loop step taps the text area once while a StoryScenario exists; the ?.
				// skips the tap once it is gone, and the loop ends when Boot is active again or 20
				// passes.
				UnityEngine.Object.FindObjectOfType<StoryScenario>()?.OnTouchTextEria();
				return SceneManager.GetActiveScene().name == "Boot";
			}, 20));
		}
	}

	[Fact]
	public void TestBattlePlaysTheLocalQuestAndARefusedRaidShowsTheServersMessage()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			// OnMoveBattle on Boot is what brings up TestBattle.
			Begin<Boot>(server.Port, ServerEnvironment.Develop).OnMoveBattle();
			TestBattle test = null;
			Assert.True(EngineHost.RunUntil(() => (test = UnityEngine.Object.FindObjectOfType<TestBattle>()) != null, 10));
			// The Battle scene, loaded additively, plays quest_start (data/Resources/download/json): area 101's one wave.
			BattleManager battle = null;
			// m_battleData is filled some time after BattleManager appears, so both are awaited
			// before the stage is read.
			Assert.True(EngineHost.RunUntil(() => (battle = UnityEngine.Object.FindObjectOfType<BattleManager>()) != null && GameHost.Field<QuestStage>(battle, "m_battleData") != null, 10));
			// The quest played is area 101, with exactly one wave.
			Assert.Equal(101u, GameHost.Field<QuestStage>(battle, "m_battleData").AreaId);
			Assert.Single(GameHost.Field<QuestStage>(battle, "m_battleData").Waves);
			// No raid event on: the server refuses the boss fight and the game shows its message; its OK runs RequestFailed.
			var logged = new System.Collections.Generic.List<string>();
			// Every log message is collected, so the wait below can see what the popup's OK logs.
			Application.LogCallback note = (text, trace, type) => logged.Add(text);
			Application.logMessageReceived += note;
			// EventRaidLoad is private, so it is invoked by reflection, as the button would call
			// it.
			typeof(TestBattle).GetMethod("EventRaidLoad", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(test, null);
			Assert.True(EngineHost.RunUntil(() => PopupMultiSelect.IsAnyPopupOpen, 10));
			// Button 0 is the popup's OK.
			Assert.True(GameHost.PressPopupButton(UnityEngine.Object.FindObjectOfType<PopupMultiSelect>(), 0));
			// List.Contains compares whole entries, so the logged message must be exactly
			// "Failed".
			Assert.True(EngineHost.RunUntil(() => logged.Contains("Failed"), 10));
			Application.logMessageReceived -= note;
		}
	}

	[Fact]
	public void TestBattleButtonsPlayAQuestAPvPAndARaidBossEachInANewBattleScene()
	{
		// RaidEventOn(1) turns raid event 1 on, so unlike the test above the server accepts the
		// boss fight; test users are added before the server starts.
		using (var server = new StandInServer(StandInServer.FreePort()) { Raid = StandInServer.RaidEventOn(1) })
		{
			server.AddTestUsers();
			server.Start();
			Begin<Boot>(server.Port, ServerEnvironment.Develop).OnMoveBattle();
			TestBattle test = null;
			Assert.True(EngineHost.RunUntil(() => (test = UnityEngine.Object.FindObjectOfType<TestBattle>()) != null, 10));
			// press invokes a private, parameterless TestBattle method by name, as its buttons
			// would.
			Action<string> press = name => typeof(TestBattle).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(test, null);
			// A method-group delegate, so every call searches again and follows the new
			// BattleManager each button loads.
			Func<BattleManager> battle = UnityEngine.Object.FindObjectOfType<BattleManager>;
			// The local quest must be running before any button is pressed.
			Assert.True(EngineHost.RunUntil(() => battle() != null && GameHost.Field<QuestStage>(battle(), "m_battleData") != null, 10));
			// The quest, pressed while the local quest plays: user 1 (BattleLoad sets the session) wins area 101, reported.
			press("BattleLoad");
			// The server keeps cleared areas per user id string; the wait ends when user "1" has
			// area 101.
			Assert.True(EngineHost.RunUntil(() => server.ClearedAreas.TryGetValue("1", out var areas) && areas.Contains(101), 40));
			// PvP (user 9 against user 1) played to its result.
			press("StratBattleData");
			// m_BattleMode is read as object and compared through ToString, so only the name
			// Result is checked, alongside the PvP battle type.
			Assert.True(EngineHost.RunUntil(() => battle() != null && GameHost.Field<BattleManager.BattleType>(battle(), "m_BattleType") == BattleManager.BattleType.PvPBattle && GameHost.Field<object>(battle(), "m_BattleMode").ToString() == "Result", 40));
			// The raid boss with user 1's deck 1 (card 10001 is in no master): the fight's damage reported as points.
			press("EventRaidLoad");
			// Passes when user 1's raid record has a fight and it is no longer open, so the result
			// has been reported.
			Assert.True(EngineHost.RunUntil(() => server.RaidUsers.TryGetValue("1", out var raid) && raid.Fight != null && !raid.FightOpen, 40));
			// RaidPoints is indexed by event id and then by user id, here event 1 and user 1.
			Assert.True(server.RaidPoints[1][1] > 0);
		}
	}
}
