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

public class GachaTests : IDisposable
{
	readonly ITestOutputHelper output;
	public GachaTests(ITestOutputHelper output) { this.output = output; }
	public void Dispose() => EngineHost.Reset();

	static StandInServer StartAtTitle()
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 };
		server.Start();
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game-test-").FullName);
		GameHost.Configure("http://127.0.0.1:" + server.Port);
		GameHost.RegisterScenes();
		if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) new GameObject("Api").AddComponent<Api>();
		GameHost.CreateStartup(ServerEnvironment.InReview);
		Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<TitleMenu>() != null, 60));
		EngineHost.RunFrames(30);
		// The main menu scene's managers (menus, screen, header, popups), from their placeholder prefabs.
		Keep<UnitySceneManager>(); Keep<ScreenManager>(); Keep<CommonUI>(); Keep<PopupManager>();
		return server;
	}

	static void Keep<T>() where T : MonoBehaviour
	{
		if (UnityEngine.Object.FindObjectOfType<T>() != null) return;
		T made = UnityEngine.Object.Instantiate(Resources.Load<T>(typeof(T).Name));
		UnityEngine.Object.DontDestroyOnLoad(made.gameObject);
	}

	static object GetField(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
	static void SetField(object o, string name, object value) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(o, value);

	[Fact]
	public void Scratch()
	{
		var log = new StringWriter(); Console.SetOut(log); Console.SetError(log);
		try {
		using (var server = StartAtTitle())
		{
			UserSession.CurrentSession = 7;
			// The confirm popup's frame pattern tiles the RawImage beside it.
			var confirm = Resources.Load<PopupGachaConsumeConfirm>("PopupPrefabs/PopupGachaConsumeConfirm");
			var pattern = (Component)GetField(confirm, "m_FlameImagePattern");
			if (pattern.GetComponent<RawImage>() == null) pattern.gameObject.AddComponent<RawImage>();
			// The lineup tab of the menu's prefab carries its button look (GachaGroupBtn) beside MenuButtonContents.
			var tab = Resources.Load<GachaGroupBtn>("GachaGroupBtn");
			SetField(Resources.Load<BaseMenu>("MenuPrefabs/GachaMenu"), "m_ButtonContent", tab.GetComponent<MenuButtonContents>() ?? tab.gameObject.AddComponent<MenuButtonContents>());
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, null, false);
			bool ok = EngineHost.RunUntil(() => { var m = UnityEngine.Object.FindObjectOfType<GachaMenu>(); return m != null && typeof(GachaMenu).GetField("m_PageDataGrid", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(m) != null; }, 20);
			output.WriteLine("menu ok " + ok + " stones " + UserSession.HCNICIEDCKE);
			Assert.True(ok);
			var menu = UnityEngine.Object.FindObjectOfType<GachaMenu>();
			var pages = (ComponentPool<GachaPageItem>)typeof(GachaMenu).GetField("m_PageDataGrid", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(menu);
			output.WriteLine("pages " + pages.Count);
			var single = (GachaBtnItem)typeof(GachaPageItem).GetField("m_SingleGachaBtnItem", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(pages[0]);
			single.OnGachaClick();
			ok = EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupGachaConsumeConfirm>() != null, 10);
			output.WriteLine("confirm " + ok);
			UnityEngine.Object.FindObjectOfType<PopupGachaConsumeConfirm>().OnClickYes();
			ok = EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<GachaResultAnimation>() != null, 10);
			output.WriteLine("anim " + ok + " stones " + UserSession.HCNICIEDCKE + " cards " + UserSession.UserCardList.Count);
			ok = EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<GachaResult>() != null, 10);
			output.WriteLine("result " + ok);
		}
		} finally { File.WriteAllText("/tmp/jg/log.txt", log.ToString()); }
	}
}
