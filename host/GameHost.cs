using System;
using System.IO;
using System.Reflection;
using Elnotec;
using UnityEngine;

/// <summary>
/// The engine's part of the start, shared by Program and the tests: the stand-in's settings, the
/// scene table, and the first object carrying Startup.
/// </summary>
public static class GameHost
{
	/// <summary>
	/// Sets the engine stand-in's settings: texts and master tables from the repository's data/
	/// folder, the persistent folder (the temp folder's game-host/, kept between runs as a device's
	/// storage, unless UNITY_PERSISTENT_DATA_PATH is set),
	/// and GAME_SERVER, the address that every ".example" host of the game goes to.
	/// </summary>
	public static void Configure(string server)
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH")))
		{
			Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", FindDataFolder());
		}
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-host"));
		}
		if (!string.IsNullOrEmpty(server))
		{
			Environment.SetEnvironmentVariable("GAME_SERVER", server);
		}
	}

	/// <summary>data/Resources of the repository, found above the program's folder or the current one.</summary>
	public static string FindDataFolder()
	{
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
		{
			for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, "data", "Resources");
				if (Directory.Exists(path))
				{
					return path;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// The scene table: each scene the game loads and the game class at its root. The build index
	/// is the order of registration: SceneName's values first (the scenes with no root class load
	/// empty), then the scenes that the game loads by name only.
	/// </summary>
	public static void RegisterScenes()
	{
		// The debug boot screen: its environment label, the debug menu and the FPS figure beside Boot.
		EngineHost.RegisterScene("Boot", typeof(Boot), typeof(DebugBoot), typeof(DebugMenu), typeof(DebugCheckFPS));
		EngineHost.RegisterScene("Title", typeof(TitleMenu));
		EngineHost.RegisterScene("MainMenu", typeof(MainMenuScene));
		EngineHost.RegisterScene("Story", typeof(StoryScene));
		EngineHost.RegisterScene("Battle", typeof(BattleManager), typeof(BattleCutInManager), typeof(BattleDataFactory), typeof(BattleScene));
		EngineHost.RegisterScene("Download", typeof(DownloadScene));
		EngineHost.RegisterScene("MainMenu_iPhone5", typeof(MainMenuScene_iphone5));
		EngineHost.RegisterScene("Tutorial", null);
		EngineHost.RegisterScene("Bubble", null);
		EngineHost.RegisterScene("GachaSupplyMenu", null);
		EngineHost.RegisterScene("Splash", typeof(Splash));
		EngineHost.RegisterScene("Blank", typeof(BlankScene));
		// The test battle scene that Boot.OnMoveBattle opens, with the debug menu.
		EngineHost.RegisterScene("MenuBattle", typeof(TestBattle), typeof(DebugMenu));
	}

	/// <summary>
	/// Creates the first scene's objects: MainManager (which keeps itself across scenes and adds the
	/// managers), the PopupManager that shows Startup's server errors, and Startup with its serverCd
	/// set to env.
	/// </summary>
	public static Startup CreateStartup(ServerEnvironment env)
	{
		new GameObject("MainManager").AddComponent<MainManager>();
		UnityEngine.Object.Instantiate(Resources.Load<PopupManager>("PopupManager"));
		GameObject root = new GameObject("Startup");
		Startup startup = root.AddComponent<Startup>();
		typeof(Startup).GetField("serverCd", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(startup, env);
		return startup;
	}

	/// <summary>
	/// The managers that the game's scenes hold beside their root (scene switch, fades, popups,
	/// header, the main camera). The scene files are not here, so the host creates them once from placeholder
	/// prefabs of their classes and keeps them across scene loads, as UnitySceneManager's own load
	/// coroutine (which runs through the Blank scene) needs.
	/// </summary>
	public static void CreateSceneManagers()
	{
		foreach (Type type in new[] { typeof(UnitySceneManager), typeof(ScreenManager), typeof(PopupManager), typeof(CommonUI), typeof(WebviewManager), typeof(CommonObjectSingleton) })
		{
			UnityEngine.Object.DontDestroyOnLoad(UnityEngine.Object.Instantiate(Resources.Load(type.Name, type)));
		}
	}

	/// <summary>The device's push token: the registration id that the GCM library's Java side holds (NativeAttachManager reads it).</summary>
	public static void SetPushToken(string token)
	{
		EngineHost.AndroidFields["jp.clinks.lib.gcm.GcmManager.mRegisterationId"] = token;
	}

	/// <summary>What the prefabs hold beyond their placeholders (PrefabContent), added as each is made.</summary>
	public static void RegisterPrefabContent()
	{
		EngineHost.PrefabMade = PrefabContent.Apply;
	}

	/// <summary>
	/// The menu prefabs (MenuPrefabs/{name}, UnitySceneManager's menu names) whose asset name is not the
	/// name of the menu class they carry.
	/// </summary>
	public static void RegisterMenuPrefabs()
	{
		EngineHost.RegisterPrefab("PresentBox", typeof(PresentBoxMenu));
		EngineHost.RegisterPrefab("LoginBonus", typeof(LoginBonusMenu));
		EngineHost.RegisterPrefab("BeginnerMissionMenu", typeof(MissionMenuBeginner));
		EngineHost.RegisterPrefab("DailyMissionMenu", typeof(MissionMenuDaily));
		EngineHost.RegisterPrefab("SkinShipCardStatus", typeof(SkinShipCardStatusMenu));
		EngineHost.RegisterPrefab("SkinShipTransferPerfume", typeof(SkinShipTransferPerfumeMenu));
		EngineHost.RegisterPrefab("RnderTextureCamera", typeof(RenderTextureCreate));
		EngineHost.RegisterPrefab("MenuEventAnnounce", typeof(EventAnnounce));
		EngineHost.RegisterPrefab("MenuCardStorySelect", typeof(MenuCardStory));
		EngineHost.RegisterPrefab("MenuEventStorySelect", typeof(MenuEventStory));
		EngineHost.RegisterPrefab("VoiceManageMenu", typeof(VoiceMangeMenu));
		EngineHost.RegisterPrefab("MenuCoopAllReward", typeof(MenuCoopOverallReward));
		// The stand prefabs of mst_chara's characters 1-3 (StandInfo's asset names) carry DisplayCharaStand.
		for (uint chara = 1; chara <= 3; chara++) EngineHost.RegisterPrefab(new StandInfo(chara).GetAssetName(), typeof(DisplayCharaStand));
	}

	/// <summary>
	/// Starts the game (InReview build, which the server stand-in releases with in_review_status 0)
	/// with the persistent folder given (a new one, a new device, when null) and runs it to the
	/// title screen. Returns the title menu once its Start has run, or null after timeoutSeconds.
	/// </summary>
	public static TitleMenu BootToTitle(int serverPort, string persistentDataPath = null, float timeoutSeconds = 60)
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistentDataPath ?? Directory.CreateTempSubdirectory("game-test-").FullName);
		EngineHost.Reset();
		// A new start of the program: the name of the story voice bank that SoundManager keeps beside
		// its voice player starts empty, as the player does (gone with Reset), or the next install of
		// the same bank is skipped and never calls back.
		typeof(SoundManager).GetField("_story_voice_file_name", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// So does the main menu's note that it has shown this run's news.
		UserSession.IsFirstNoticeShown = false;
		Configure("http://127.0.0.1:" + serverPort);
		RegisterScenes();
		RegisterMenuPrefabs();
		RegisterPrefabContent();
		// The objects that Api's first use and BillingManager's static constructor create once in a
		// process, gone with the previous run's objects.
		if (!SingletonMonoBehaviour<Api>.SharedInstanceSet) new GameObject("Api").AddComponent<Api>();
		if (!SingletonMonoBehaviour<BillingManager>.SharedInstanceSet) new GameObject("BillingManager").AddComponent<BillingManager>();
		// So is the billing service that PurchaseFlow's static constructor binds once in a process (the
		// previous run's BillingManager unbound it when it was destroyed).
		if (!string.IsNullOrEmpty(BillingManager.PublicKey)) BillingManager.Install();
		CreateSceneManagers();
		CreateStartup(ServerEnvironment.InReview);
		TitleMenu title = null;
		bool started = EngineHost.RunUntil(() =>
		{
			title = UnityEngine.Object.FindObjectOfType<TitleMenu>();
			return title != null && !string.IsNullOrEmpty(Field<UnityEngine.UI.Text>(title, "m_AppVersionLbl").text);
		}, timeoutSeconds);
		return started ? title : null;
	}

	/// <summary>
	/// Registers a new user from the title screen as a player does: the tap, the terms of service
	/// (tick, accept), the registration popup (names and birthday, OK). Returns true once the
	/// user is saved and the download notice that follows registration is open.
	/// </summary>
	public static bool RegisterNewUser(TitleMenu title, string userName, string nickname, int month, int day, float timeoutSeconds = 30)
	{
		string savedKey = UserSession.GetPreferences().Key;
		title.OnClickGameStart();
		PopupTermsOfService terms = null;
		if (!EngineHost.RunUntil(() => (terms = UnityEngine.Object.FindObjectOfType<PopupTermsOfService>()) != null, timeoutSeconds)) return false;
		terms.OnCheckBoxClick();
		terms.OnYesClick();
		PopupUserRegist regist = null;
		if (!EngineHost.RunUntil(() => (regist = UnityEngine.Object.FindObjectOfType<PopupUserRegist>()) != null, timeoutSeconds)) return false;
		Field<UnityEngine.UI.InputField>(regist, "m_UserNameInputField").text = userName;
		Field<UnityEngine.UI.InputField>(regist, "m_NickNameInputField").text = nickname;
		Field<UnityEngine.UI.InputField>(regist, "m_BirthDayMonthInputField").text = month.ToString();
		Field<UnityEngine.UI.InputField>(regist, "m_BirthDayDayInputField").text = day.ToString();
		regist.OnValueChanged();
		regist.OnEnter();
		return EngineHost.RunUntil(() => PopupMultiSelect.IsAnyPopupOpen && !string.IsNullOrEmpty(UserSession.GetPreferences().Key) && UserSession.GetPreferences().Key != savedKey, timeoutSeconds);
	}

	/// <summary>
	/// Brings the game to the main menu by its own path: a new device registers a user (see
	/// RegisterNewUser), then the app starts again with that saved user, the title's tap logs in
	/// (short download, common/userLogin), the day's login bonus is passed as a player does (its reward
	/// popup closed, the screen tapped) and the MainMenu scene opens the main menu. The server's
	/// user must have finished the tutorial (StandInServer.NewUserTutorialProgress = 999999, End),
	/// else the login goes on to the tutorial. Returns the main menu once it has shown its header,
	/// or null.
	/// </summary>
	public static MainMenu BootToMainMenu(int serverPort, string nickname = "Tester", float timeoutSeconds = 60)
	{
		string device = Directory.CreateTempSubdirectory("game-test-").FullName;
		TitleMenu title = BootToTitle(serverPort, device, timeoutSeconds);
		if (title == null || !RegisterNewUser(title, nickname, nickname, 1, 1)) return null;
		ClosePopups();
		title = BootToTitle(serverPort, device, timeoutSeconds);
		if (title == null) return null;
		title.OnClickGameStart();
		MainMenu menu = null;
		bool shown = EngineHost.RunUntil(() =>
		{
			TapThroughLoginBonus();
			menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
			return menu != null && Field<UnityEngine.UI.Text>(Field<MainMenuHeader>(menu, "m_MainMenuHeader"), "m_UserNameLbl").text == UserSession.UserNickname && !string.IsNullOrEmpty(UserSession.UserNickname);
		}, timeoutSeconds);
		return shown ? menu : null;
	}

	/// <summary>
	/// One frame's taps of a player who goes on past the day's login bonus: its reward popup closed
	/// once it takes input, then a touch on the bonus menu. Called in a RunUntil's condition.
	/// </summary>
	public static void TapThroughLoginBonus()
	{
		PopupRewardItem reward = UnityEngine.Object.FindObjectOfType<PopupRewardItem>();
		if (reward != null && reward.IsVisible && !reward.IsInteractive) reward.Close();
		Input.SetMouse(Vector3.zero, reward == null && UnityEngine.Object.FindObjectOfType<LoginBonusMenu>() != null ? 0 : -1);
	}

	/// <summary>
	/// The main menu's option button, then the option popup's entry (an OptionMenuItem value) pressed;
	/// returns the menu of type T that the entry opens, or null.
	/// </summary>
	public static T OpenFromOption<T>(MainMenu main, int entry, float timeoutSeconds = 20) where T : UnityEngine.Object
	{
		typeof(MainMenu).GetMethod("OnClickOption", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
		PopupOptionMain option = null;
		if (!EngineHost.RunUntil(() => (option = UnityEngine.Object.FindObjectOfType<PopupOptionMain>()) != null, timeoutSeconds) || !PressPopupButton(option, entry)) return null;
		T menu = null;
		EngineHost.RunUntil(() => (menu = UnityEngine.Object.FindObjectOfType<T>()) != null, timeoutSeconds);
		return menu;
	}

	/// <summary>
	/// Presses a popup's button as its button group does (PopupBase.OnButtonClick), once the popup
	/// takes input (not in its open tween, no screen fade). False when it did not within the time.
	/// </summary>
	public static bool PressPopupButton(PopupBase popup, int index, float timeoutSeconds = 10)
	{
		if (!EngineHost.RunUntil(() => popup != null && !popup.IsInteractive && !ScreenManager.FadeEnabled, timeoutSeconds)) return false;
		typeof(PopupBase).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { index });
		return true;
	}

	/// <summary>
	/// Closes every open popup as a forced close does (PopupBase.OnForcedClose: no close handler
	/// runs) and runs frames until they are destroyed, so the game's count of open popups is back
	/// at zero before EngineHost.Reset drops the objects (Reset sends no OnDestroy).
	/// </summary>
	public static void ClosePopups(float timeoutSeconds = 10)
	{
		PopupBase popup;
		EngineHost.RunUntil(() =>
		{
			popup = UnityEngine.Object.FindObjectOfType<PopupBase>();
			if (popup != null) popup.OnForcedClose();
			return popup == null;
		}, timeoutSeconds);
	}

	/// <summary>A serialized (private) field of a game object's component, as the inspector holds it.</summary>
	public static T Field<T>(object owner, string name)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (field != null) return (T)field.GetValue(owner);
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}
}
