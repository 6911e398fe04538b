/*
 * Keeps static registries of open menus and of menu and scene history, and starts scene and menu
 * transitions on the instance returned by Access. Menus are loaded by name from Resources, spawned
 * through a callback and appended to activeMenus. Each destroy method finds a menu by id, takes it
 * out of the list and destroys its GameObject. Scene loads fill a state object, adjust screen and
 * back-key input, then start a coroutine that is handed the state's load method as its completion
 * action. Both histories keep the newest entry at index 0 and drop the oldest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
	/// <summary>
	/// Filled with a menu name, so "X" becomes "MenuPrefabs/X", a path under a Resources folder.
	/// </summary>
	private const string PREFAB_LOAD_FORMAT = "MenuPrefabs/{0}";
	public const int MENU_LOG_NUM = 5;
	public const int SCENE_LOG_NUM = 5;

	[HeaderAttribute("--親オブジェ")]
	[SerializeField]
	private Transform m_Root;
	/// <summary>
	/// Second parent root; LoadMenu chooses between two spawn callbacks by comparing the menu name
	/// with MenuNames[32].
	/// </summary>
	[SerializeField]
	private Transform m_Iphone5_Root;
	private static string[] MenuNames;
	/// <summary>
	/// Indexed by the integer value of a SceneName, so its order has to match the enum.
	/// </summary>
	private static string[] sceneNames;

	/// <summary>
	/// Every menu LoadMenu returns is appended here, and the destroy methods remove entries; calls
	/// throw while the list is null.
	/// </summary>
	private static List<BaseMenu> activeMenus;
	private static List<SceneId> menuHistory; // managed like a queue

	private static BaseScene currentScene;
	private static List<SceneName> sceneHistory; // managed like a queue
	private static SceneName currentSceneNo;

	public Coroutine s_LoadSceneCorou;
	public Coroutine s_BaseSceneCorou;

	/// <summary>
	/// FirstOrDefault returns only the first match, so a second menu with the same id stays open.
	/// The entry leaves the list before its GameObject is destroyed, and Unity destroys that object
	/// at the end of the frame.
	/// </summary>
	public static void DestroyMenu(SceneId menu_id)
	{
		var state = new MenuCloseState();
		state.MenuId = menu_id;
		BaseMenu menu = activeMenus.FirstOrDefault(state.MatchesMenuId8);
		if (menu != null)
		{
			activeMenus.Remove(menu);
			UnityEngine.Object.Destroy(menu.gameObject);
		}
	}
	/// <summary>
	/// Returns a copy, so a caller can loop over it while menus are being destroyed without
	/// changing the live list.
	/// </summary>
	public static List<BaseMenu> GetActiveMenus()
	{
		return new List<BaseMenu>(activeMenus);
	}
	/// <summary>
	/// New ids go in at index 0, and the trim runs once the count reaches 7. Six entries become
	/// seven, then the last is removed, so at most six are kept.
	/// </summary>
	private static void UpdateMenuHistory(SceneId menu_id)
	{
		menuHistory.Insert(0, menu_id);
		if (menuHistory.Count >= 7)
		{
			menuHistory.RemoveAt(menuHistory.Count - 1);
		}
	}
	public static bool IsOtherSceneNo(SceneName scene)
	{
		if (currentSceneNo == scene)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Same steps as DestroyMenu but uses the MatchesMenuId19 predicate.
	/// </summary>
	public static void DestroyMenuIfPresent(SceneId menu_id)
	{
		var state = new MenuCloseState();
		state.MenuId = menu_id;
		BaseMenu menu = activeMenus.FirstOrDefault(state.MatchesMenuId19);
		if (menu != null)
		{
			activeMenus.Remove(menu);
			UnityEngine.Object.Destroy(menu.gameObject);
		}
	}
	public static void DestroyMenuRange(SceneId[] menu_ids)
	{
		// The loop starts at 0, so every id in menu_ids is closed. An array of length 0 closes
		// nothing.
		for (int i = 0; i < menu_ids.Length; i++)
		{
			var menu_id = menu_ids[i];
			DestroyMenuOfType(menu_id);
		}
	}
	/// <summary>
	/// Same loop as DestroyMenuRange, but each id goes through DestroyMenuOfTypeAlt and its
	/// MatchesMenuId8 predicate.
	/// </summary>
	public static void DestroyMenuRangeAlt(SceneId[] menu_ids)
	{
		for (int i = 0; i < menu_ids.Length; i++)
		{
			var menu_id = menu_ids[i];
			DestroyMenuOfTypeAlt(menu_id);
		}
	}
	public static bool CheckSceneNo(SceneName scene)
	{
		if (currentSceneNo == scene)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// DestroyMenuObject does not touch the list, so ForEach can run over it. Clear then drops
	/// every reference in one step.
	/// </summary>
	public static void DestroyAllMenus()
	{
		activeMenus.ForEach(DestroyMenuObject);
		activeMenus.Clear();
	}
	public static void DestroyAllMenusAlt()
	{
		activeMenus.ForEach(DestroyMenuObjectB);
		activeMenus.Clear();
	}
	public static List<BaseMenu> GetMenuListCopy()
	{
		return new List<BaseMenu>(activeMenus);
	}
	/// <summary>
	/// Trims at a count of 5, so at most four scenes are kept.
	/// </summary>
	private static void UpdateSceneHistory(SceneName scene)
	{
		sceneHistory.Insert(0, scene);
		if (sceneHistory.Count >= 5)
		{
			sceneHistory.RemoveAt(sceneHistory.Count - 1);
		}
	}
	/// <summary>
	/// Returns before changing any input if no instance exists. Scrolling is enabled for every
	/// target except MainMenu. Back-key events are cleared and locked before the coroutine starts.
	/// </summary>
	public static void LoadScene10(SceneName scene, Dictionary<string, object> args = null, bool isAccessWaitOff = false)
	{
		var state = new SceneChangeState();
		state.Request = scene;
		state.Parameters = args;
		state.Owner = CommonBehaviour<UnitySceneManager>.Access();
		if (state.Owner == null)
		{
			return;
		}
		if (state.Request != SceneName.MainMenu)
		{
			ScreenManager.ScrollEnable(true);
		}
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(true);
		state.Owner.StartCoroutine(CreateMenuSwitchRoutine(isAccessWaitOff, new Action(state.StartSceneLoadWithRelease)));
	}
	/// <summary>
	/// Index 0, the newest entry, is rejected. With [A, B, C], index 1 gives B, while 0 or 3 gives
	/// None.
	/// </summary>
	public static SceneId GetMenuHistoryAt(int log_idx)
	{
		if (log_idx >= menuHistory.Count || log_idx < 1)
		{
			return SceneId.None;
		}
		return menuHistory[log_idx];
	}
	public static SceneName GetSceneHistoryAt(int log_idx)
	{
		if (log_idx >= sceneHistory.Count || log_idx < 1)
		{
			return SceneName.None;
		}
		return sceneHistory[log_idx];
	}
	private static void DestroyMenuObject(BaseMenu menuObj)
	{
		UnityEngine.Object.Destroy(menuObj.gameObject);
	}
	/// <summary>
	/// The tap guard is turned on only when the target is MainMenu or MenuCoopMain, and off for any
	/// other id.
	/// </summary>
	public static void LoadMenuWithScreen(SceneId menu_id, Dictionary<string, object> args = null, bool isAccessWaitOff = false)
	{
		var actions = new MenuActions();
		actions.MenuId = menu_id;
		actions.Parameters = args;
		var unitySceneManager = CommonBehaviour<UnitySceneManager>.Access();
		if (unitySceneManager == null)
		{
			return;
		}
		ScreenManager.SetTutorialTapGuardEnabledDeferred(actions.MenuId == SceneId.MainMenu || actions.MenuId == SceneId.MenuCoopMain);
		unitySceneManager.StartCoroutine(RunSceneTransitionRoutineB(isAccessWaitOff, new Action(actions.OpenMenu)));
	}
	/// <summary>
	/// Unlike GetSceneHistoryAt, this accepts 0 and so returns the newest entry.
	/// </summary>
	public static SceneName GetSceneLog(int log_idx)
	{
		if (log_idx >= sceneHistory.Count || log_idx < 0)
		{
			return SceneName.None;
		}
		return sceneHistory[log_idx];
	}
	public static string GetSceneNamge(SceneName scene)
	{
		if (scene == SceneName.None)
		{
			DebugLog.ReportErrorLine("none scene");
			return null;
		}
		// The enum's integer value indexes sceneNames directly. A value beyond the array's length
		// throws IndexOutOfRangeException.
		return sceneNames[(int)scene];
	}
	/// <summary>
	/// Compares against SceneName.Length, so scrolling is enabled for every request except that
	/// value.
	/// </summary>
	public static void LoadSceneAndClearBackKey(SceneName scene, Dictionary<string, object> args = null, bool isAccessWaitOff = false)
	{
		var state = new SceneChangeState();
		state.Request = scene;
		state.Parameters = args;
		state.Owner = CommonBehaviour<UnitySceneManager>.Access();
		if (state.Owner == null)
		{
			return;
		}
		if (state.Request != SceneName.Length)
		{
			ScreenManager.ScrollEnable(true);
		}
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(true);
		state.Owner.StartCoroutine(RunSceneTransitionRoutineA(isAccessWaitOff, new Action(state.StartSceneLoadWithCleanup)));
	}
	public static string GetPersonalBonusSceneName(SceneName scene)
	{
		if (scene == SceneName.None)
		{
			DebugLog.ReportErrorSummary("mst_personal_bonus");
			return null;
		}
		return sceneNames[(int)scene];
	}
	public static void DestroyMenus(params SceneId[] def_remove)
	{
		foreach (SceneId menu_id in def_remove)
		{
			DestroyMenu(menu_id);
		}
	}
	/// <summary>
	/// Builds the iterator without starting it. The caller has to pass it to StartCoroutine.
	/// </summary>
	private static IEnumerator CreateSceneLoadRoutine(SceneName scene, Dictionary<string, object> args)
	{
		var routine = new SceneLoadEnumerator2();
		routine.Request = scene;
		routine.Options = args;
		return routine;
	}
	public static List<BaseMenu> GetMenuListCopyB()
	{
		return new List<BaseMenu>(activeMenus);
	}
	public static void DestroyMenuOfType(SceneId menu_id)
	{
		var state = new MenuCloseState();
		state.MenuId = menu_id;
		BaseMenu menu = activeMenus.FirstOrDefault(state.MatchesMenuId2);
		if (menu != null)
		{
			activeMenus.Remove(menu);
			UnityEngine.Object.Destroy(menu.gameObject);
		}
	}
	/// <summary>
	/// isAccessWaitOff is stored as Animate, and onCompleted is stored as OnFinished.
	/// </summary>
	private static IEnumerator CreateMenuSwitchRoutine(bool isAccessWaitOff, Action onCompleted)
	{
		var routine = new MenuSwitchIterator();
		routine.Animate = isAccessWaitOff;
		routine.OnFinished = onCompleted;
		return routine;
	}
	public static List<BaseMenu> GetMenuListCopyC()
	{
		return new List<BaseMenu>(activeMenus);
	}
	public static string GetSceneNameChecked(SceneName scene)
	{
		if (scene == SceneName.None)
		{
			DebugLog.ReportErrorDetail("OK");
			return null;
		}
		return sceneNames[(int)scene];
	}
	public static SceneName GetPreviousSceneAt(int log_idx)
	{
		if (log_idx >= sceneHistory.Count || log_idx < 1)
		{
			return SceneName.None;
		}
		return sceneHistory[log_idx];
	}
	/// <summary>
	/// Unlike the other loaders, this queues the tap guard off and passes false to
	/// BackKeyEventLock.
	/// </summary>
	public static void LoadSceneWithInputUnlock(SceneName scene, Dictionary<string, object> args = null, bool isAccessWaitOff = false)
	{
		var state = new SceneChangeState();
		state.Request = scene;
		state.Parameters = args;
		state.Owner = CommonBehaviour<UnitySceneManager>.Access();
		if (state.Owner == null)
		{
			return;
		}
		if (state.Request != SceneName.Length)
		{
			ScreenManager.SetTutorialTapGuardEnabledQueued(false);
		}
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(false);
		state.Owner.StartCoroutine(RunSceneTransitionRoutineC(isAccessWaitOff, new Action(state.StartSceneLoadWithStage)));
	}
	/// <summary>
	/// If the prefab is missing, an error is logged, null is returned and nothing is added.
	/// Otherwise SpawnedMenu is reset to null, and whatever the chosen callback leaves in it is
	/// appended to activeMenus and returned.
	/// </summary>
	private static BaseMenu LoadMenu(string menu_name)
	{
		var state = new MenuCreateState();
		state.MenuPrefab = LoadPrefab<BaseMenu>(menu_name);
		if (state.MenuPrefab == null)
		{
			DebugLog.ReportErrorLine("menu prefab notfound");
			return null;
		}

		state.SpawnedMenu = null;
		if (menu_name == MenuNames[32])
		{
			CommonBehaviour<UnitySceneManager>.Access(new Action<UnitySceneManager>(state.SpawnIphone5Local70));
		}
		else
		{
			CommonBehaviour<UnitySceneManager>.Access(new Action<UnitySceneManager>(state.SpawnRootLocal06));
		}

		activeMenus.Add(state.SpawnedMenu);

		return state.SpawnedMenu;
	}
	/// <summary>
	/// Resources.Load returns null when nothing at the path can be loaded as T, and LoadMenu checks
	/// for that null.
	/// </summary>
	private static T LoadPrefab<T>(string menu_name) where T : BaseMenu
	{
		return Resources.Load<T>(string.Format(PREFAB_LOAD_FORMAT, menu_name));
	}
	public static SceneId GetMenuHistoryAtOne(int log_idx)
	{
		if (log_idx >= menuHistory.Count || log_idx < 1)
		{
			return SceneId.None;
		}
		return menuHistory[log_idx];
	}
	/// <summary>
	/// The result of Access is not checked, so this throws if no instance exists. target_obj is
	/// parented under m_Root.
	/// </summary>
	public static void AttachToMenuRoot(GameObject target_obj)
	{
		var unitySceneManager = CommonBehaviour<UnitySceneManager>.Access();
		NumberFormatter.AddChild(unitySceneManager.m_Root, target_obj.transform);
	}
	/// <summary>
	/// Uses MatchesMenuId8, the same predicate as DestroyMenu, while DestroyMenuOfType uses
	/// MatchesMenuId2.
	/// </summary>
	public static void DestroyMenuOfTypeAlt(SceneId menu_id)
	{
		var state = new MenuCloseState();
		state.MenuId = menu_id;
		BaseMenu menu = activeMenus.FirstOrDefault(state.MatchesMenuId8);
		if (menu != null)
		{
			activeMenus.Remove(menu);
			UnityEngine.Object.Destroy(menu.gameObject);
		}
	}
	/// <summary>
	/// Accepts index 0, the same as GetSceneLog.
	/// </summary>
	public static SceneName GetSceneHistoryAtZero(int log_idx)
	{
		if (log_idx >= sceneHistory.Count || log_idx < 0)
		{
			return SceneName.None;
		}
		return sceneHistory[log_idx];
	}
	public static void SetObjParentRoot(GameObject target_obj)
	{
		var unitySceneManager = CommonBehaviour<UnitySceneManager>.Access();
		NumberFormatter.AddChild(unitySceneManager.m_Root, target_obj.transform);
	}
	public static string GetSceneBgName(SceneName scene)
	{
		if (scene == SceneName.None)
		{
			DebugLog.ReportErrorDetail("bg/");
			return null;
		}
		return sceneNames[(int)scene];
	}
	public static void AttachToMenuRootAlt(GameObject target_obj)
	{
		var unitySceneManager = CommonBehaviour<UnitySceneManager>.Access();
		NumberFormatter.AddChild(unitySceneManager.m_Root, target_obj.transform);
	}
	/// <summary>
	/// Accepts index 0, whereas GetMenuHistoryAt and GetMenuHistoryAtOne start at 1.
	/// </summary>
	public static SceneId GetMenuHistoryAtZero(int log_idx)
	{
		if (log_idx >= menuHistory.Count || log_idx < 0)
		{
			return SceneId.None;
		}
		return menuHistory[log_idx];
	}
	/// <summary>
	/// Returns the opposite of CheckSceneNo for the same argument.
	/// </summary>
	public static bool IsSceneNoDifferent(SceneName scene)
	{
		if (currentSceneNo == scene)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Another copy of the live list, identical to GetActiveMenus.
	/// </summary>
	public static List<BaseMenu> GetMenuListCopyD()
	{
		return new List<BaseMenu>(activeMenus);
	}
}
