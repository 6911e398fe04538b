using System;
using System.IO;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tutorial from a new user's first login: TutorialManager's steps in order, each guide closed
// and each guided button pressed as a player does, with the server keeping the progress; a user who
// quits comes back at the step the server kept; a step the code does not know moves nothing.
public class TutorialTests : IDisposable
{
	public void Dispose()
	{
		GameHost.ClosePopups();
		EngineHost.Reset();
	}

	static T Find<T>() where T : Component
	{
		T found = UnityEngine.Object.FindObjectOfType<T>();
		return found != null && found.gameObject.activeInHierarchy ? found : null;
	}

	static T WaitFor<T>(float seconds = 30) where T : Component
	{
		T found = null;
		Assert.True(EngineHost.RunUntil(() => (found = Find<T>()) != null, seconds), "no " + typeof(T).Name);
		return found;
	}

	static void Call(object target, string method, params object[] args)
	{
		target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
	}

	// The guide on screen: its text, then its OK as the player taps it.
	static string CloseGuide(float seconds = 30)
	{
		PopupDescription guide = WaitFor<PopupDescription>(seconds);
		Assert.True(EngineHost.RunUntil(() => !guide.IsInteractive && !ScreenManager.FadeEnabled, 10));
		string text = GameHost.Field<Text>(guide, "m_TitleText").text;
		guide.OnClickOK();
		EngineHost.RunFrames(30);
		return text;
	}

	// Taps through a story's lines, one a half second, until done.
	static void ReadToEnd(StoryScenario story, Func<bool> done)
	{
		int frames = 0;
		Assert.True(EngineHost.RunUntil(() => { if (story != null && ++frames % 30 == 0) story.OnTouchTextEria(); return done(); }, 30));
	}

	static void Press(GameObject button) => button.GetComponent<Button>().onClick.Invoke();

	static StandInServer.User StartTutorial(StandInServer server, string persistentDataPath = null)
	{
		Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port, persistentDataPath), "Hana", "Hana", 12, 24));
		// The download notice's OK: the first download, the opening movie, the data download.
		Assert.True(GameHost.PressPopupButton(UnityEngine.Object.FindObjectOfType<PopupMultiSelect>(), 0));
		return Assert.Single(server.Users.Values);
	}

	// From the union select (the union at unionIndex drawn) through story 0-1 and the skinship (the perfumes
	// that the tutorial gave) to the skinship result's popup.
	static void SkinshipToItsResult(StandInServer server, StandInServer.User user, int unionIndex)
	{
		// The union select menu and its guide; a union tapped and confirmed draws its leader's card.
		MenuUnionSelect union = WaitFor<MenuUnionSelect>(40);
		Assert.Equal((int)TutorialManager.TutorialStep.UnionSelectStart, user.TutorialProgress);
		Assert.Equal("軍の選択", CloseGuide());
		Call(Array.FindAll(union.GetComponentsInChildren<MenuUnionSelectItem>(), i => i.gameObject.activeInHierarchy)[unionIndex], "OnClickButton");
		Assert.True(GameHost.PressPopupButton(WaitFor<PopupUnionSelect>(), 1));
		GachaResultAnimation draw = WaitFor<GachaResultAnimation>();
		Assert.Equal((uint)unionIndex + 1, server.TutorialUnions[user.Id]);
		EngineHost.RunFrames(60);
		draw.OnAdvanceTap();
		EngineHost.RunFrames(5);
		draw.OnAdvanceTap();

		// The result's OK, guided, starts story 0-1; its end leads to the second download.
		GachaResult result = WaitFor<GachaResult>();
		Assert.True(EngineHost.RunUntil(() => SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep == TutorialManager.TutorialStep.GachaResultMenu, 10));
		EngineHost.RunFrames(30);
		Press(GameHost.Field<GameObject>(result, "m_OkButton"));
		CloseGuide();
		StoryScenario story = WaitFor<StoryScenario>();
		ReadToEnd(story, () => user.TutorialProgress == (int)TutorialManager.TutorialStep.DateDL2);
		Assert.True(GameHost.PressPopupButton(WaitFor<PopupMultiSelect>(), 0));

		// Skinship: the guided menu button, the card, the perfumes (all that the tutorial gave), the story, the result.
		Assert.True(EngineHost.RunUntil(() => Find<PopupDescription>() != null, 30));
		Assert.Equal((int)TutorialManager.TutorialStep.SkinshipMenuStart, user.TutorialProgress);
		CloseGuide();
		EngineHost.RunFrames(30);
		Press(GameHost.Field<GameObject>(SingletonMonoBehaviour<TutorialManager>.Instance, "CardObject"));
		WaitFor<CardSelectBase>();
		CloseGuide();
		Call(WaitFor<CardGridItem>(), "OnClick");
		WaitFor<SkinShipCardStatusMenu>();
		CloseGuide();
		WaitFor<SkinShipCardStatusMenu>().OnSkinShip();
		WaitFor<SkinShipTransferPerfumeMenu>();
		CloseGuide();
		WaitFor<SkinShipTransferPerfumeItem>().OnTransfer();
		PopupTransferPerfumeSlider slider = WaitFor<PopupTransferPerfumeSlider>();
		for (int i = 0; i < StandInServer.TutorialPerfumes; i++) slider.OnCountUp();
		slider.OnEnter();
		Assert.True(EngineHost.RunUntil(() => SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep == TutorialManager.TutorialStep.SkinshipItemTransferEnd, 10));
		WaitFor<SkinShipTransferPerfumeMenu>().OnMix();
		story = WaitFor<StoryScenario>();
		ReadToEnd(story, () => Find<SkinShipCardStatusMenu>() != null);
		Assert.True(EngineHost.RunUntil(() => Find<PopupSkinShipParamUpResult>() != null, 30));
		Assert.Equal(new[] { StandInServer.TutorialPerfumes, 0, 0, 0, 0 }, Assert.Single(server.PersonalValues.Values));
	}

	[Fact]
	public void NewUserGoesThroughTheTutorialStepsToItsBattle()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			StandInServer.User user = StartTutorial(server, device);

			SkinshipToItsResult(server, user, 0);
			Find<PopupSkinShipParamUpResult>().ClosePopup();
			CloseGuide();

			// The battle: type (guided main button), stage, helper, the battle itself.
			MenuBattleSelect battleType = WaitFor<MenuBattleSelect>();
			CloseGuide();
			Press(GameHost.Field<GameObject>(battleType, "m_MainButton"));
			MenuStageBattleSelect stage = WaitFor<MenuStageBattleSelect>();
			CloseGuide();
			stage.OnSelectQuest(0, 0);
			PopupHelpSelect help = WaitFor<PopupHelpSelect>();
			CloseGuide();
			Assert.True(GameHost.PressPopupButton(help, 0));
			CloseGuide();
			stage.OnGoBattle(0);
			WaitFor<BattleManager>();
			Assert.Equal((int)TutorialManager.TutorialStep.BattleStart, user.TutorialProgress);

			// The first wave won: its reward on the wave-end panel with the area reward's guide, then the panel's OK.
			Assert.Equal("エリア報酬", CloseGuide(90));
			WaitFor<BattleResultWaveEnd>().OnOK();

			// The card, alone, asks for the heal: its guide once (the check the cut-in reads), the tap, the long press, the thanks.
			TutorialManager tutorial = SingletonMonoBehaviour<TutorialManager>.Instance;
			BattleCutInHeal heal = WaitFor<BattleCutInHeal>(90);
			Assert.Equal("回復", CloseGuide(90));
			Assert.True(tutorial.IsBattleCheck(TutorialManager.BattleCheckKind.Recovery));
			heal.OnTap();
			EngineHost.RunFrames(60);
			heal.LongPress();
			Assert.True(EngineHost.RunUntil(() => server.TutorialHeals.ContainsKey(user.Id) && GameHost.Field<UtilButton>(heal, "m_TapButton").interactable, 10));
			heal.OnTap();

			// The result: BattleEnd kept and the level up's guide. A user who quits there and logs in again gets
			// the result back (the result asked for again) and its guides: the level up's, the mission's, then
			// the story type select.
			Assert.Equal("経験値", GameHost.Field<Text>(WaitFor<PopupDescription>(90), "m_TitleText").text);
			Assert.True(server.Battles[user.Id.ToString()].Won);
			Assert.Equal((int)TutorialManager.TutorialStep.BattleEnd, user.TutorialProgress);
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			Assert.Equal("経験値", CloseGuide());
			Assert.Equal(1, user.Logins);
			EngineHost.RunFrames(60);
			Assert.Equal("ミッション", CloseGuide());
			WaitFor<StoryMenuSelect>();
			Assert.Equal((int)TutorialManager.TutorialStep.StoryTypeSelect, user.TutorialProgress);
		}
	}

	// The story steps (from StoryTypeSelect): the story menu's guide, its main story button, guided (the effect on it),
	// the army at armyIndex, guided too, and its next chapter's first story opened with the key; the unlock's guide.
	static StorySelectItem StoryStepsToTheKey(StandInServer.User user, int armyIndex)
	{
		WaitFor<StoryMenuSelect>();
		Assert.Equal("ストーリー", CloseGuide());
		TutorialManager tutorial = SingletonMonoBehaviour<TutorialManager>.Instance;
		GameObject guided = GameHost.Field<GameObject>(tutorial, "CardObject");
		Assert.Same(guided.transform, GameHost.Field<GameObject>(tutorial, "TransferItemObject").transform.parent);
		Press(guided);
		ArmySelect army = WaitFor<ArmySelect>();
		Assert.Equal((int)TutorialManager.TutorialStep.StoryArmySelect, user.TutorialProgress);
		CloseGuide();
		Assert.Equal("army" + armyIndex, GameHost.Field<GameObject>(tutorial, "TransferItemObject").transform.parent.name);
		Call(army, "OnClickArmy", armyIndex);
		MainStorySelect stories = WaitFor<MainStorySelect>();
		CloseGuide();
		StorySelectItem first = GameHost.Field<ArmyPageItem>(stories, "m_PageItem").chapterGroup.storyGroup.Items[0];
		Assert.Equal(ChapterCatalog.LockState.NextOpen, first.storyData.CurrentLock);
		Call(first, "OnClick");
		Assert.True(GameHost.PressPopupButton(WaitFor<PopupUnlockStory>(), 1));
		Assert.Equal("ストーリー", CloseGuide());
		Assert.True(first.isUnlocked);
		return first;
	}

	// From the story menu steps (the server's new user starts at StoryTypeSelect) to the tutorial's end: each
	// guide closed, the guided main story button, the army, the next chapter opened with the key, the credit
	// from the option popup and the review; then the login flow, the beginner missions' guide and the chara download
	// (BeginnerMissionEndTutorial), and the main menu with the tutorial ended.
	[Fact]
	public void UserAtTheStoryStepsGoesThroughCreditAndReviewToTheTutorialsEnd()
	{
		using (var server = new StandInServer(StandInServer.FreePort()) { NewUserTutorialProgress = (int)TutorialManager.TutorialStep.StoryTypeSelect })
		{
			server.Start();
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			Assert.True(GameHost.RegisterNewUser(GameHost.BootToTitle(server.Port, device), "Hana", "Hana", 12, 24));
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			StandInServer.User user = Assert.Single(server.Users.Values);

			StoryStepsToTheKey(user, 0);

			// The credit: the main menu's guide, the option popup's credit entry, the credit menu's end guide.
			Assert.True(EngineHost.RunUntil(() => user.TutorialProgress == (int)TutorialManager.TutorialStep.CreditStart && Find<MainMenu>() != null, 20));
			// The key that tutorial/mainStoryList gave is spent with the unlock's step.
			Assert.Equal(0, server.GachaUserOf(user.Id.ToString()).Items[StandInServer.StoryKeyItem]);
			Assert.Equal("クレジット", CloseGuide());
			Call(Find<MainMenu>(), "OnClickOption");
			Assert.True(GameHost.PressPopupButton(WaitFor<PopupOptionMain>(), 8));
			WaitFor<OptionCredit>();
			Assert.Equal("クレジット", CloseGuide());

			// The review's guide on the main menu ends the tutorial; the login flow goes on to the main menu.
			Assert.Equal("レビュー", CloseGuide());
			Assert.Equal((int)TutorialManager.TutorialStep.End, user.TutorialProgress);
			// The login opens the beginner missions with their guide; back from them, the chara download and the login flow again.
			MissionMenuBeginner missions = WaitFor<MissionMenuBeginner>(40);
			Assert.Equal("ビギナーミッション", CloseGuide());
			Call(missions, "OnBack");
			Assert.True(GameHost.PressPopupButton(WaitFor<PopupMultiSelect>(), 0));
			Assert.True(EngineHost.RunUntil(() => { GameHost.TapThroughLoginBonus(); return user.Logins == 3 && Find<MainMenu>() != null && Find<PopupNews>() != null; }, 40));
			Assert.False(TutorialManager.IsTutorialPending);

			// What the tutorial opened stays open: the first army's page shows that chapter with its first story open.
			GameHost.ClosePopups();
			Call(Find<MainMenu>(), "OnClickMainMenu", 0);
			Call(WaitFor<StoryMenuSelect>(), "OnSelectStoryMenu", 0);
			Call(WaitFor<ArmySelect>(), "OnClickArmy", 0);
			var items = GameHost.Field<ArmyPageItem>(WaitFor<MainStorySelect>(), "m_PageItem").chapterGroup.storyGroup.Items;
			Assert.True(EngineHost.RunUntil(() => items.Count > 0 && items[0].chapterItem != null, 10));
			Assert.Equal(4u, items[0].storyData.MainStoryId);
			Assert.True(items[0].isUnlocked);
		}
	}

	// Union 2: its leader's card (Card 4) through the skinship to its result. The user quits there (the server keeps
	// SkinshipResult) and logs in again: tutorial/skinshipProcess, asked again with no perfume, answers the result it
	// gave and the result shows again. Then (the battle's steps are union 1's) the story steps with union 2's army.
	[Fact]
	public void UserOfTheSecondUnionComesBackAtTheSkinshipResultAndOpensItsArmysChapter()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			string device = Directory.CreateTempSubdirectory("game-test-").FullName;
			StandInServer.User user = StartTutorial(server, device);
			SkinshipToItsResult(server, user, 1);
			Assert.Equal((int)TutorialManager.TutorialStep.SkinshipResult, user.TutorialProgress);
			GameHost.ClosePopups();
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			WaitFor<PopupSkinShipParamUpResult>().ClosePopup();
			Assert.Equal(new[] { StandInServer.TutorialPerfumes, 0, 0, 0, 0 }, Assert.Single(server.PersonalValues.Values));
			CloseGuide();
			WaitFor<MenuBattleSelect>();

			GameHost.ClosePopups();
			user.TutorialProgress = (int)TutorialManager.TutorialStep.StoryTypeSelect;
			GameHost.BootToTitle(server.Port, device).OnClickGameStart();
			Assert.Equal(6u, StoryStepsToTheKey(user, 1).storyData.MainStoryId);
		}
	}

	// A new user who quits at the union select (the server keeps 201001), whose record whileClosed
	// may change, starts the app again on the same device and logs in.
	static StandInServer.User QuitAtUnionSelectAndLogIn(StandInServer server, Action<StandInServer.User> whileClosed)
	{
		string device = Directory.CreateTempSubdirectory("game-test-").FullName;
		StandInServer.User user = StartTutorial(server, device);
		WaitFor<MenuUnionSelect>(40);
		Assert.Equal((int)TutorialManager.TutorialStep.UnionSelectStart, user.TutorialProgress);
		GameHost.ClosePopups();
		whileClosed(user);
		GameHost.BootToTitle(server.Port, device).OnClickGameStart();
		Assert.True(EngineHost.RunUntil(() => user.Logins == 1, 20));
		return user;
	}

	[Fact]
	public void UserWhoQuitsComesBackAtTheStepTheServerKept()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			QuitAtUnionSelectAndLogIn(server, user => { });
			WaitFor<MenuUnionSelect>();
			Assert.Equal(TutorialManager.TutorialStep.UnionSelect, SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep);
			Assert.Equal("軍の選択", CloseGuide());
		}
	}

	[Fact]
	public void StepTheCodeDoesNotKnowShowsNoGuideAndKeepsTheProgress()
	{
		using (var server = new StandInServer(StandInServer.FreePort()))
		{
			server.Start();
			StandInServer.User user = QuitAtUnionSelectAndLogIn(server, u => u.TutorialProgress = 123456);
			EngineHost.RunFrames(120);
			Assert.Equal((TutorialManager.TutorialStep)123456, SingletonMonoBehaviour<TutorialManager>.Instance.CurrentStep);
			Assert.Null(Find<PopupDescription>());
			Assert.Null(Find<MenuUnionSelect>());
			Assert.Equal(123456, user.TutorialProgress);
		}
	}
}
