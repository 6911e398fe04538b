using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Elnotec;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class BattleTests : IDisposable
{
	readonly ITestOutputHelper output;
	public BattleTests(ITestOutputHelper output) { this.output = output; }
	public void Dispose() => EngineHost.Reset();

	static bool TitleStarted() => UnityEngine.Object.FindObjectOfType<TitleMenu>() != null;

	[Fact]
	public void Probe()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			EngineHost.Reset();
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game-test-").FullName);
			GameHost.Configure("http://127.0.0.1:" + server.Port);
			GameHost.RegisterScenes();
			if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) new GameObject("Api").AddComponent<Api>();
			GameHost.CreateStartup(ServerEnvironment.InReview);
			Assert.True(EngineHost.RunUntil(TitleStarted, 60));
			foreach (Type t in new[] { typeof(UnitySceneManager), typeof(ScreenManager), typeof(CommonUI), typeof(PopupManager), typeof(TutorialManager) })
			{
				if (UnityEngine.Object.FindObjectOfType(t) != null) continue;
				UnityEngine.Object o = UnityEngine.Object.Instantiate(Resources.Load(t.Name, t));
				UnityEngine.Object.DontDestroyOnLoad(((Component)o).gameObject);
			}
			var log = new StringWriter(); var old = Console.Out; var olde = Console.Error; Console.SetOut(log); Console.SetError(log);
			Debug.logger.logEnabled = true;
			TutorialManager.Instance.InitSetProgress((int)TutorialManager.TutorialStep.End, null, true);
			UserSession.CurrentSession = 1;
			UserSession.DeckList = new List<DeckInfo> { new DeckInfo(new Dictionary<string, object> { ["deckName"] = "Deck 1", ["totalPower"] = 600L, ["mstCardIDs"] = new List<object> { 1L, 3L, 4L } }) };
			UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, null, false);
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<MenuBattleSelect>() != null, 20));
			UnityEngine.Object.FindObjectOfType<MenuBattleSelect>().OnTouchMainBattle(0);
			bool ok = false;
			try {
			ok = EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<MenuStageBattleSelect>() != null, 20);
			output.WriteLine("stage " + ok + " api " + SingletonMonoBehaviour<Api>.SharedInstanceSet + " active " + UnityEngine.Object.FindObjectOfType<MenuStageBattleSelect>().gameObject.activeInHierarchy + " type " + typeof(MenuStageBattleSelect).GetField("m_eBattleType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<MenuStageBattleSelect>()) + " tut " + TutorialManager.IsTutorialPending);
			var menu = UnityEngine.Object.FindObjectOfType<MenuStageBattleSelect>();
			ok = EngineHost.RunUntil(() => ((List<PresetParameters>)typeof(MenuStageBattleSelect).GetField("m_questList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu)).Count > 0, 10);
			output.WriteLine("quests " + ok);
			EngineHost.RunFrames(60);
			menu.OnSelectQuest(0, 0);
			ok = EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupHelpSelect>() != null && typeof(PopupHelpSelect).GetField("m_Record", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<PopupHelpSelect>()) != null, 10);
			output.WriteLine("help " + ok);
			var helpers = (List<FriendUser>)typeof(PopupHelpSelect).GetField("m_Record", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UnityEngine.Object.FindObjectOfType<PopupHelpSelect>());
			menu.OnSelectSupport(helpers[0]);
			EngineHost.RunFrames(30);
			menu.OnGoBattle(0);
			ok = EngineHost.RunUntil(() => server.Battles.Count > 0, 10);
			output.WriteLine("generated " + ok);
			ok = EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<BattleManager>() != null, 20);
			output.WriteLine("battle scene " + ok);
			for (int k = 0; k < 12 && !server.Battles["1"].Reported; k++) { EngineHost.RunUntil(() => server.Battles["1"].Reported, 2); var bm = UnityEngine.Object.FindObjectOfType<BattleManager>(); output.WriteLine("mode " + (bm == null ? "none" : typeof(BattleManager).GetField("m_BattleMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bm) + " " + typeof(BattleManager).GetField("m_NowBattleLogCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bm)+ " " + typeof(BattleManager).GetField("m_ModeState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bm))); }
			ok = server.Battles["1"].Reported;
			output.WriteLine("result " + ok);
			for (int k = 0; k < 8; k++) { EngineHost.RunFrames(120); var bm = UnityEngine.Object.FindObjectOfType<BattleManager>(); output.WriteLine("after " + SceneManager.GetActiveScene().name + " " + (bm == null ? "none" : typeof(BattleManager).GetField("m_BattleMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bm)+"") + " menu " + (UnityEngine.Object.FindObjectOfType<MenuStageBattleSelect>() != null)); }
			} finally { Console.SetOut(old); Console.SetError(olde); output.WriteLine(log.ToString().Length > 20000 ? log.ToString().Substring(log.ToString().Length - 20000) : log.ToString()); }
			output.WriteLine("USM " + (UnitySceneManager.Access() != null) + " CommonUI " + (CommonUI.Access() != null) + " Screen " + (UnityEngine.Object.FindObjectOfType<ScreenManager>() != null)+ " Popup " + (UnityEngine.Object.FindObjectOfType<PopupManager>() != null));
		}
	}
}
