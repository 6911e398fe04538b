using System;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The story job: a main story picked in the story menu is read (story/selectMain), the Story scene
// plays its scenario's command list to the end and goes back to the menu.
public class StoryTests : IDisposable
{
	public void Dispose() => EngineHost.Reset();

	// The program started to its title screen, with the scene managers.
	internal static void BootToTitle(int serverPort)
	{
		Assert.NotNull(GameHost.BootToTitle(serverPort));
	}

	static T Field<T>(object owner, string name) =>
		(T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	[Fact]
	public void MainStoryIsReadFromTheStoryMenuAndPlaysToItsEnd()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			BootToTitle(server.Port);
			// The story menu's main story entry leads here (through the army select).
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, null, false);
			StorySelectItem story = null;
			Assert.True(EngineHost.RunUntil(() => (story = UnityEngine.Object.FindObjectOfType<StorySelectItem>()) != null && story.gameObject.activeInHierarchy, 20));
			Assert.True(story.isUnlocked);
			Field<Button>(story, "m_Button").onClick.Invoke();
			// story/selectMain records the read and names the scenario; the Story scene plays it.
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryComBack>() != null, 20));
			Assert.Equal(new List<uint> { 1 }, server.StoriesRead[UserSession.CurrentSession.ToString()]);
			StoryScenario scenario = UnityEngine.Object.FindObjectOfType<StoryScenario>();
			Text end = Field<Text>(scenario, "m_EndText");
			EngineHost.RunFrames(60);
			// Tap through the text lines as the tap area does, to the end and back to the main story menu.
			Assert.True(EngineHost.RunUntil(() => { if (scenario != null) scenario.OnTouchTextEria(); return SceneManager.GetActiveScene().name == "MainMenu"; }, 30));
			Assert.Equal("END", end.text);
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<MainStorySelect>() != null, 20));
		}
	}
}
