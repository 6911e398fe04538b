using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The story jobs, each from the main menu's story button (or the option popup's voice entry): main
// stories and their unlock, card, event and still stories played in the Story scene to its end, and
// the downloaded voice files deleted.
public class StoryTests : IDisposable
{
	public void Dispose()
	{
		// The filters keep their switches for the process, as the game does for its run.
		typeof(PopupSelectPeriod).GetField("arraySwitchStates", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PopupStillFilter).GetField("s_KindStates", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(PopupStillFilter).GetField("s_ArmyStates", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameHost.ClosePopups();
		EngineHost.Reset();
	}

	// The program started to its title screen, with the scene managers (other tests start so too).
	internal static void BootToTitle(int serverPort)
	{
		Assert.NotNull(GameHost.BootToTitle(serverPort));
	}

	static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	static object Call(object target, string method, params object[] args) =>
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

	static T Shown<T>() where T : Component
	{
		T shown = null;
		Assert.True(EngineHost.RunUntil(() => (shown = Find<T>()) != null && shown.gameObject.activeInHierarchy, 20), typeof(T).Name);
		EngineHost.RunFrames(60);
		return shown;
	}

	static StandInServer Server() => new StandInServer(StandInServer.FreePort()) { InReviewStatus = 0, NewUserTutorialProgress = 999999 };

	// The main menu's story button, then the story menu's entry (0 main, 1 card, 2 event, 3 still).
	static void OpenStoryMenu(MainMenu main, int entry)
	{
		GameHost.ClosePopups();
		Call(main, "OnClickMainMenu", 0);
		Call(Shown<StoryMenuSelect>(), "OnSelectStoryMenu", entry);
	}

	// The Story scene (after its voice download, when one is asked) tapped through to its end and back to menu T.
	static T PlayStory<T>() where T : Component
	{
		Assert.True(EngineHost.RunUntil(() => Find<StoryScenario>() != null || Find<PopupMultiSelect>() != null, 20));
		if (Find<PopupMultiSelect>() != null) Assert.True(GameHost.PressPopupButton(Find<PopupMultiSelect>(), 0));
		// The tap area takes taps once the scene has started.
		Assert.True(EngineHost.RunUntil(() => Find<StoryScenario>() != null, 20));
		EngineHost.RunFrames(60);
		Assert.True(EngineHost.RunUntil(() =>
		{
			StoryScenario scenario = Find<StoryScenario>();
			if (scenario != null) scenario.OnTouchTextEria();
			return SceneManager.GetActiveScene().name == "MainMenu" && Find<T>() != null;
		}, 40));
		return Shown<T>();
	}

	// A new user's main menu, the story menu's main entry and the first army: the chapter's stories.
	static List<StorySelectItem> OpenMainStories(StandInServer server)
	{
		server.Start();
		OpenStoryMenu(GameHost.BootToMainMenu(server.Port), 0);
		Call(Shown<ArmySelect>(), "OnClickArmy", 0);
		return MainStoryItems();
	}

	static List<StorySelectItem> MainStoryItems()
	{
		MainStorySelect select = Shown<MainStorySelect>();
		List<StorySelectItem> items = GameHost.Field<ArmyPageItem>(select, "m_PageItem").chapterGroup.storyGroup.Items;
		Assert.True(EngineHost.RunUntil(() => items.Count == 3 && items[0].chapterItem != null, 10));
		return items;
	}

	static string VoiceFile(string path) => Path.Combine(NumberFormatter.GetDownloadDirectory(), VoiceFileUtility.VoiceRootPath + path);

	[Fact]
	public void MainStoryIsReadFromTheStoryMenuWithItsVoiceAndALockedOneIsRefused()
	{
		using (StandInServer server = Server())
		{
			List<StorySelectItem> items = OpenMainStories(server);
			string user = UserSession.CurrentSession.ToString();
			// The third story is not open: its button is off, and the server refuses it.
			Assert.Equal(ChapterCatalog.LockState.NotOpen, items[2].storyData.CurrentLock);
			Assert.False(GameHost.Field<Button>(items[2], "m_Button").enabled);
			typeof(MainStorySelect).GetMethod("ReqStartStory", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 1u, 3u, (Action<object>)(_ => Assert.Fail("read")) });
			Assert.True(EngineHost.RunUntil(() => Find<PopupBase>() != null, 10));
			Assert.Empty(server.StoriesRead[user]);
			GameHost.ClosePopups();

			// The first story: its voice is downloaded, the scenario plays to its end, back to the menu.
			Call(items[0], "OnClick");
			PlayStory<MainStorySelect>();
			Assert.Equal(new List<uint> { 1 }, server.StoriesRead[user]);
			Assert.True(File.Exists(VoiceFile("main/1/story_0001.acb")));
			items = MainStoryItems();
			Assert.True(items[0].storyData.IsRead);
			Assert.True(items[1].isUnlocked);
		}
	}

	// The header's key count (the item of kind Key): a key held opens the next story (button 1) and is
	// spent; with none left the game's own check refuses the next one with its message and sends nothing.
	[Fact]
	public void StoryUnlockWithAKeyOpensTheStoryAndWithNoKeyIsRefusedByTheGame()
	{
		using (StandInServer server = Server())
		{
			server.NewUserKeys = 1;
			List<StorySelectItem> items = OpenMainStories(server);
			string user = UserSession.CurrentSession.ToString();
			Text keys = GameHost.Field<Text>(Find<CommonUI>(), "m_KeyNumText");
			Assert.Equal("1", keys.text);
			Call(items[1], "OnClick");
			PopupUnlockStory unlock = Shown<PopupUnlockStory>();
			Assert.Equal("×1", GameHost.Field<Text>(unlock, "m_HaveKeyText").text);
			Assert.True(GameHost.PressPopupButton(unlock, 1));
			Assert.True(EngineHost.RunUntil(() => items[1].isUnlocked && keys.text == "0", 20));
			Assert.Equal(new HashSet<uint> { 2 }, server.StoriesOpened[user]);
			Assert.Equal(0, server.GachaUserOf(user).Items[StandInServer.StoryKeyItem]);

			EngineHost.RunFrames(120);
			items = MainStoryItems();
			Call(items[2], "OnClick");
			Assert.True(GameHost.PressPopupButton(Shown<PopupUnlockStory>(), 1));
			PopupMultiSelect lack = Shown<PopupMultiSelect>();
			Assert.Equal("解放に使う鍵がありません。", GameHost.Field<Text>(lack, "m_Text").text);
			// One popup, the game's: the server's refusal (code 302) would show its own as well.
			Assert.True(GameHost.PressPopupButton(lack, 0));
			Assert.True(EngineHost.RunUntil(() => Find<PopupBase>() == null, 10));
			EngineHost.RunFrames(60);
			Assert.Null(Find<PopupBase>());
			Assert.Equal(new HashSet<uint> { 2 }, server.StoriesOpened[user]);
		}
	}

	[Fact]
	public void StoryUnlockOpensWithStonesAndAMissingScenarioGoesBack()
	{
		using (StandInServer server = Server())
		{
			List<StorySelectItem> items = OpenMainStories(server);
			string user = UserSession.CurrentSession.ToString();
			Assert.Equal(ChapterCatalog.LockState.NextOpen, items[1].storyData.CurrentLock);

			// With stones (button 0): five of the fifty are paid and the story opens.
			Call(items[1], "OnClick");
			Assert.True(GameHost.PressPopupButton(Shown<PopupUnlockStory>(), 0));
			Assert.True(EngineHost.RunUntil(() => items[1].isUnlocked, 20));
			Assert.Contains(2u, server.StoriesOpened[user]);
			Assert.Equal(45, server.Users[UserSession.CurrentSession].FreeStones);
			EngineHost.RunFrames(120);
			Call(items[1], "OnClick");
			PlayStory<MainStorySelect>();

			// Reading it opens the third, whose scenario file is missing: the Story scene goes back to the menu.
			items = MainStoryItems();
			Assert.True(items[2].isUnlocked);
			Call(items[2], "OnClick");
			PlayStory<MainStorySelect>();
			Assert.Equal(new List<uint> { 2, 3 }, server.StoriesRead[user]);
		}
	}

	[Fact]
	public void CardStoryOfTheUsersCardIsReadAndOpensTheNext()
	{
		using (StandInServer server = Server())
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			string user = UserSession.CurrentSession.ToString();
			server.GachaUserOf(user).Cards[1000] = 1;
			server.GachaUserOf(user).CardTimes[1000] = DateTime.Now;
			// Back on the main menu (as after a draw's result), the user's data holds the card.
			UnitySceneManager.LoadScene(SceneName.MainMenu, null, true);
			Assert.True(EngineHost.RunUntil(() => UserSession.UserCardList.Count == 1 && (main = Find<MainMenu>()) != null, 20));
			EngineHost.RunFrames(120);
			OpenStoryMenu(main, 1);
			CardSelectBase select = Shown<CardSelectBase>();
			List<CardGridItem> cards = null;
			Assert.True(EngineHost.RunUntil(() => (cards = GameHost.Field<CardList>(select, "m_CardList")?.GetItemList()) != null && cards.Count > 0, 20));
			Call(select, "OnSelectCard", cards[0]);
			MenuCardStory menu = Shown<MenuCardStory>();
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<CardData>(menu, "m_Data") != null, 10));
			Assert.False(GameHost.Field<CardData>(menu, "m_Data").CardStories[1].IsOpen);

			Call(menu, "OnClickStory", 0);
			menu = PlayStory<MenuCardStory>();
			Assert.Contains(1u, server.CardStoriesRead[user]);
			Assert.True(File.Exists(VoiceFile("card/card_story_1.acb")));
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<CardData>(menu, "m_Data")?.CardStories[1].IsOpen == true, 10));
		}
	}

	[Fact]
	public void EventStoryIsPickedFromTheFilteredEventList()
	{
		using (StandInServer server = Server())
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			string user = UserSession.CurrentSession.ToString();
			OpenStoryMenu(main, 2);
			MenuEventSelect events = Shown<MenuEventSelect>();
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<List<EventRecord>>(events, "m_ShowDataList").Count == 2, 10));
			// With every period selected the sort button orders the list one way, then the other.
			events.OnClickSort();
			uint firstShown = GameHost.Field<List<EventRecord>>(events, "m_ShowDataList")[0].Id;
			events.OnClickSort();
			Assert.NotEqual(firstShown, GameHost.Field<List<EventRecord>>(events, "m_ShowDataList")[0].Id);

			// The period filter with 2025 alone keeps the second event, sorted either way; its banner is the first.
			events.OnClickFilter();
			PopupSelectPeriod filter = Shown<PopupSelectPeriod>();
			filter.OnClickItem(2);
			Assert.True(GameHost.PressPopupButton(filter, 1));
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<List<EventRecord>>(events, "m_ShowDataList").Count == 1, 10));
			events.OnClickSort();
			Assert.Equal(2u, GameHost.Field<List<EventRecord>>(events, "m_ShowDataList")[0].Id);
			// Its banner, held here too, is freed once the list has left and this hold is let go.
			ulong bannerKey = 0;
			events.StartCoroutine(SpriteLoader.LoadSpriteByGuid(GameHost.Field<List<EventRecord>>(events, "m_ShowDataList")[0].BannerImage, (key, handle, sprite) => bannerKey = key));
			Assert.True(EngineHost.RunUntil(() => bannerKey != 0, 10));

			// Its story list, one story read.
			events.OnClickBunner(0);
			MenuEventStory stories = Shown<MenuEventStory>();
			SpriteLoader.ReleaseResource(bannerKey);
			Assert.Null(ResourceManager.GetRes(bannerKey));
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<List<StoryEventRecord>>(stories, "m_EventData") != null, 10));
			Assert.Equal("The Raid", GameHost.Field<List<StoryEventRecord>>(stories, "m_EventData")[0].Title);
			Call(stories, "OnClickStory", 0);
			PlayStory<MenuEventStory>();
			Assert.Contains(3u, server.EventStoriesRead[user]);
		}
	}

	[Fact]
	public void StillsOfReadStoriesPageFilterAndOpenTheirBook()
	{
		using (StandInServer server = Server())
		{
			server.Start();
			MainMenu main = GameHost.BootToMainMenu(server.Port);
			server.StoriesRead[UserSession.CurrentSession.ToString()] = new List<uint> { 1 };
			OpenStoryMenu(main, 3);
			MenuStillStory stills = Shown<MenuStillStory>();
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<List<StillData>>(stills, "m_ShowStillList").Count == 7, 10));
			Assert.Equal("2", GameHost.Field<Text>(stills, "m_MaxPageText").text);
			stills.OnClickArrow(1);
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<Text>(stills, "m_NowPagetext").text == "2", 10));
			stills.OnClickArrow(-1);

			// The filter without the third kind (the others) keeps the six stills of the story.
			stills.OnClickFilter();
			PopupStillFilter filter = Shown<PopupStillFilter>();
			Call(filter, "OnKindButtonClicked", 2);
			Assert.True(GameHost.PressPopupButton(filter, 1));
			Assert.True(EngineHost.RunUntil(() => GameHost.Field<List<StillData>>(stills, "m_ShowStillList").Count == 6, 10));

			// A still's book plays its story and comes back to the stills.
			GameHost.Field<List<MenuStillStoryItem>>(stills, "m_StillItemList")[1].OnClickbook();
			PlayStory<MenuStillStory>();
		}
	}

	[Fact]
	public void DownloadedVoiceFilesAreDeletedFromTheVoiceMenus()
	{
		using (StandInServer server = Server())
		{
			server.Start();
			GameHost.BootToMainMenu(server.Port);
			GameHost.ClosePopups();
			// The voices that two stories' downloads left.
			foreach (string path in new[] { "main/1/story_0001.acb", "event/1/event_story_1.acb" })
			{
				Directory.CreateDirectory(Path.GetDirectoryName(VoiceFile(path)));
				File.WriteAllText(VoiceFile(path), "voice");
			}

			// The option popup's voice entry; the event voices: one event's deleted.
			PopupOptionMain option = PopupManager.ShowPopupOption(null);
			Assert.True(GameHost.PressPopupButton(option, 14));
			Shown<VoiceMangeMenu>().OnClickEventStory();
			EventStoryVoiceMenu events = Shown<EventStoryVoiceMenu>();
			Call(GameHost.Field<EventStoryBannerList>(events, "m_EventItemList"), "OnBannerClick", 0);
			Assert.True(GameHost.PressPopupButton(Shown<PopupMultiSelect>(), 1));
			Assert.True(EngineHost.RunUntil(() => Find<PopupCommonConfirmMessage>() != null, 10));
			Assert.False(File.Exists(VoiceFile("event/1/event_story_1.acb")));
			Assert.True(File.Exists(VoiceFile("main/1/story_0001.acb")));
			GameHost.ClosePopups();
			// All events' voices: event 1's files again, event 2 has none; the delete ends with its message.
			Directory.CreateDirectory(Path.GetDirectoryName(VoiceFile("event/1/event_story_1.acb")));
			File.WriteAllText(VoiceFile("event/1/event_story_1.acb"), "voice");
			events.OnAllDelete();
			Assert.True(GameHost.PressPopupButton(Shown<PopupMultiSelect>(), 1));
			Assert.True(EngineHost.RunUntil(() => Find<PopupCommonConfirmMessage>() != null && !ScreenManager.FadeEnabled, 10));
			Assert.False(File.Exists(VoiceFile("event/1/event_story_1.acb")));
			GameHost.ClosePopups();

			// The main story voices: all deleted.
			Call(events, "OnBack");
			Shown<VoiceMangeMenu>().OnClickMainStory();
			Shown<MainStoryVoiceMenu>().OnAllDelete();
			Assert.True(GameHost.PressPopupButton(Shown<PopupMultiSelect>(), 1));
			Assert.True(EngineHost.RunUntil(() => Find<PopupCommonConfirmMessage>() != null, 10));
			Assert.False(File.Exists(VoiceFile("main/1/story_0001.acb")));
		}
	}
}
