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

public class SocialTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	static StandInServer StartAtTitle()
	{
		var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 };
		server.Start();
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("game-test-").FullName);
		GameHost.Configure("http://127.0.0.1:" + server.Port);
		GameHost.RegisterScenes();
		GameHost.RegisterMenuPrefabs();
		if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) new GameObject("Api").AddComponent<Api>();
		// The object that BillingManager's static constructor creates once, gone with an earlier test's objects.
		if (!SingletonMonoBehaviour<BillingManager>.SharedInstanceSet) new GameObject("BillingManager").AddComponent<BillingManager>();
		GameHost.CreateStartup(ServerEnvironment.InReview);
		Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<TitleMenu>() != null, 60));
		EngineHost.RunFrames(30);
		// The main menu scene's managers (scene objects in the engine).
		foreach (Type manager in new[] { typeof(UnitySceneManager), typeof(ScreenManager), typeof(CommonUI), typeof(PopupManager) })
			UnityEngine.Object.DontDestroyOnLoad(UnityEngine.Object.Instantiate(Resources.Load(manager.Name, manager)));
		EngineHost.RunFrames(5);
		return server;
	}

	static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	// Main menu's present button: LoadMenu(PresentBox) -> presentBox/presentList; a row's receive button ->
	// presentBox/receivePresent, the message popup, and the box reloads without the received present.
	[Fact]
	public void PresentBoxListsThePresentsAndReceivesOne()
	{
		using (var server = StartAtTitle())
		{
			string user = UserSession.CurrentSession.ToString();
			server.GivePresent(user, 2, 1, 10, "Login gift");
			server.GivePresent(user, 3, 1, 1, "Welcome card");
			UnitySceneManager.LoadMenu(SceneId.PresentBox, null, false);
			Func<PresentBoxList> list = UnityEngine.Object.FindObjectOfType<PresentBoxList>;
			Assert.True(EngineHost.RunUntil(() => list() != null && list().m_ListItemsData != null && list().m_ListItemsData.Length == 2, 20));
			// Newest first: the card given last heads the list.
			Assert.Equal("Welcome card", list().m_ListItemsData[0].txtMassage);
			var rows = list().GetComponent<ItemListCreator>().GetContents();
			Assert.Equal(2, rows.Count);
			EngineHost.RunFrames(2);
			Button receive = Field<Button>(rows[1].GetComponent<PresentBoxListItem>(), "m_ButtonRecieve");
			receive.onClick.Invoke();
			Assert.True(EngineHost.RunUntil(() => server.Presents[user][0].Received != null, 20));
			Assert.Null(server.Presents[user][1].Received);
		}
	}
}
