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

// The story job: the story scene plays a scenario's command list to its end and goes back to the menu.
public class StoryTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	// The program started to its title screen, with the scene managers and the object that
	// BillingManager's static constructor creates once (gone with an earlier test's objects).
	internal static void BootToTitle(int serverPort)
	{
		Assert.NotNull(GameHost.BootToTitle(serverPort));
		if (!SingletonMonoBehaviour<BillingManager>.SharedInstanceSet) new GameObject("BillingManager").AddComponent<BillingManager>();
	}

	static T Field<T>(object owner, string name) =>
		(T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	[Fact]
	public void ScenarioPlaysToItsEndAndReturnsToTheMenu()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			BootToTitle(server.Port);
			var hash = new Dictionary<string, object>
			{
				{ "story_name", "main_01_01" },
				{ "type", StoryScene.StoryType.MAIN },
				{ "back_menu", SceneId.MainStorySelect },
			};
			UnitySceneManager.LoadScene(SceneName.Story, hash, true);
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryComBack>() != null, 20));
			// The story prefab's background images carry their mover (placeholders carry none).
			StoryComBack back = UnityEngine.Object.FindObjectOfType<StoryComBack>();
			Field<Image>(back, "m_Image1").gameObject.AddComponent<UtilObjectMove>();
			Field<Image>(back, "m_Image2").gameObject.AddComponent<UtilObjectMove>();
			StoryScenario scenario = UnityEngine.Object.FindObjectOfType<StoryScenario>();
			Text end = Field<Text>(scenario, "m_EndText");
			EngineHost.RunFrames(60);
			// Tap through the text lines as the tap area does.
			Assert.True(EngineHost.RunUntil(() => { if (scenario != null) scenario.OnTouchTextEria(); return SceneManager.GetActiveScene().name == "MainMenu"; }, 30));
			Assert.Equal("END", end.text);
		}
	}
}
