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

	// The program started to its title screen, with the scene managers and the object that
	// BillingManager's static constructor creates once (gone with an earlier test's objects).
	internal static void BootToTitle(int serverPort)
	{
		Assert.NotNull(GameHost.BootToTitle(serverPort));
		if (!SingletonMonoBehaviour<BillingManager>.SharedInstanceSet) new GameObject("BillingManager").AddComponent<BillingManager>();
	}

	static T Field<T>(object owner, string name) =>
		(T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

	static void SetField(object owner, string name, object value) =>
		owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);

	// The main story menu prefab's parts that placeholders lack: a page root per army, the story
	// item prefab of the chapter's story list, and the item's lock states (open, next, not open).
	static void WireMainStoryPrefab()
	{
		var menu = Resources.Load<BaseMenu>("MenuPrefabs/MainStorySelect");
		for (int i = 0; i < 2; i++) new GameObject("page" + i, typeof(RectTransform)).transform.SetParent(Field<Transform>(menu, "m_ArmyPageGridRoot"), false);
		var item = Resources.Load<StorySelectItem>("StorySelectItem");
		SetField(Field<StorySelectGroup>(Field<ChapterSelectGroup>(Field<ArmyPageItem>(menu, "m_PageItem"), "m_ChapterGroup"), "m_StoryGroup"), "m_ItemPrefab", item);
		var lockSwitch = Field<SwitchMultiObject>(item, "m_LockSwitch");
		var states = new GameObject[3];
		for (int i = 0; i < 3; i++) (states[i] = new GameObject("lock" + i, typeof(RectTransform), typeof(Button))).transform.SetParent(lockSwitch.transform, false);
		SetField(lockSwitch, "m_Objects", states);
	}

	[Fact]
	public void MainStoryIsReadFromTheStoryMenuAndPlaysToItsEnd()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0 })
		{
			server.Start();
			BootToTitle(server.Port);
			WireMainStoryPrefab();
			// The story menu's main story entry leads here (through the army select).
			UnitySceneManager.LoadMenu(SceneId.MainStorySelect, null, false);
			StorySelectItem story = null;
			Assert.True(EngineHost.RunUntil(() => (story = UnityEngine.Object.FindObjectOfType<StorySelectItem>()) != null && story.gameObject.activeInHierarchy, 20));
			Assert.True(story.isUnlocked);
			Field<Button>(story, "m_Button").onClick.Invoke();
			// story/selectMain records the read and names the scenario; the Story scene plays it.
			Assert.True(EngineHost.RunUntil(() => UnityEngine.Object.FindObjectOfType<StoryComBack>() != null, 20));
			Assert.Equal(new List<uint> { 1 }, server.StoriesRead[UserSession.CurrentSession.ToString()]);
			// The story prefab's background images carry their mover (placeholders carry none).
			StoryComBack back = UnityEngine.Object.FindObjectOfType<StoryComBack>();
			Field<Image>(back, "m_Image1").gameObject.AddComponent<UtilObjectMove>();
			Field<Image>(back, "m_Image2").gameObject.AddComponent<UtilObjectMove>();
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
