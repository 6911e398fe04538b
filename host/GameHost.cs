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
		EngineHost.RegisterScene("Boot", typeof(Boot));
		EngineHost.RegisterScene("Title", typeof(TitleMenu));
		EngineHost.RegisterScene("MainMenu", typeof(MainMenuScene));
		EngineHost.RegisterScene("Story", typeof(StoryScene));
		EngineHost.RegisterScene("Battle", typeof(BattleManager));
		EngineHost.RegisterScene("Download", typeof(DownloadScene));
		EngineHost.RegisterScene("MainMenu_iPhone5", typeof(MainMenuScene_iphone5));
		EngineHost.RegisterScene("Tutorial", null);
		EngineHost.RegisterScene("Bubble", null);
		EngineHost.RegisterScene("GachaSupplyMenu", null);
		EngineHost.RegisterScene("Splash", typeof(Splash));
		EngineHost.RegisterScene("Blank", typeof(BlankScene));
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
	/// header). The scene files are not here, so the host creates them once from placeholder
	/// prefabs of their classes and keeps them across scene loads, as UnitySceneManager's own load
	/// coroutine (which runs through the Blank scene) needs.
	/// </summary>
	public static void CreateSceneManagers()
	{
		foreach (Type type in new[] { typeof(UnitySceneManager), typeof(ScreenManager), typeof(PopupManager), typeof(CommonUI), typeof(WebviewManager) })
		{
			UnityEngine.Object.DontDestroyOnLoad(UnityEngine.Object.Instantiate(Resources.Load(type.Name, type)));
		}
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
	}
}
