/*
 * Keeps scene and menu state in static collections: sceneHistory holds base scene names and
 * activeMenus holds the BaseMenu objects that have been created. The public transition methods
 * fetch the singleton with Access and start coroutines on it, passing a per-call state object's
 * method as the callback. SceneLoadEnumerator2 steps through a base scene load: it starts
 * BaseScene.LoadSceneCoroutine, waits until SceneCapture has the scene, then initialises it and
 * sets currentScene and currentSceneNo. The stop helpers halt the two coroutine handles that this
 * load stores on the instance.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Unityのシーン遷移を管理
/// </summary>
public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager> 
{
	/// <summary>
	/// 全ての処理を終了させる(ゲーム終了時に使用)
	/// </summary>
	private static void SuspendAllOperations() {
		// Stops whichever of the two stored coroutine handles is set; the fields keep their values
		// afterwards.
		var sceneManager = UnitySceneManager.Access();
		if (sceneManager.s_LoadSceneCorou != null) {
			sceneManager.StopCoroutine(sceneManager.s_LoadSceneCorou);
		}
		if (sceneManager.s_BaseSceneCorou != null) {
			sceneManager.StopCoroutine(sceneManager.s_BaseSceneCorou);
		}
	}

	/// <summary>
	/// ベースシーンのスタックを取得
	/// </summary>
	/// <returns>The scene stack.</returns>
	public static SceneName GetBaseScene(int depth) {
		// Index 0 is never returned: with history [A, B], depth 1 gives B, while depth 0 or 2
		// gives None.
		if (depth >= sceneHistory.Count || depth < 1) {
			return SceneName.None;
		}
		return sceneHistory [depth];
	}

	/// <summary>
	/// シーン ロード
	/// </summary>
	public static void TransitionMenu(SceneId sceneId, Dictionary<string, object> parameters = null, bool animate = false) {
		// The id and parameters are stored on this object so that OpenMenu, passed as a callback,
		// can read them when the coroutine reaches it.
		var actions = new MenuActions();
		actions.MenuId = sceneId;
		actions.Parameters = parameters;
		var sceneManager = UnitySceneManager.Access ();
		if (sceneManager == null) return;

		// The flag is true for every id except Battle, because MainMenu also passes the second
		// test.
		ScreenManager.SetTutorialTapGuardEnabledDeferred (actions.MenuId == SceneId.MainMenu || 
			actions.MenuId != SceneId.Battle);

		// The coroutine runs on the singleton, so Unity stops it if that object is disabled or
		// destroyed.
		sceneManager.StartCoroutine (RunSceneTransitionRoutineB (animate, actions.OpenMenu));
	}

	/// <summary>
	/// ベースになるシーンを切り替える
	/// </summary>
	public static void ChangeBaseScene(SceneName sceneName, Dictionary<string, object> parameters = null, bool animate = false) {
		var state = new SceneChangeState();
		state.Request = sceneName;
		state.Parameters = parameters;
		state.Owner = UnitySceneManager.Access ();
		if (state.Owner == null) return;

		// Scrolling is switched back on for every target except Battle.
		if (state.Request != SceneName.Battle) {
			ScreenManager.ScrollEnable(true);
		}

		// Pending back-key events are dropped and the key is locked before loading starts; this
		// method does not unlock it.
		InputManager.BackKeyEventClear();
		InputManager.BackKeyEventLock(true);

		state.Owner.StartCoroutine (RunSceneLoadRoutine (animate, state.StartSceneLoadWithPause));
	}

	/// <summary>
	/// メニューを生成する.
	/// </summary>
	/// <returns>The menu.</returns>
	private static BaseMenu CreateMenu(string path) {
		var prefab = LoadPrefab<BaseMenu>(path);
		// A missing prefab reports the error and returns null without adding anything to
		// activeMenus.
		if (prefab == null) {
			DebugLog.ReportErrorNote("dlType");
			return null;
		}

		BaseMenu newMenu = null;

		// iphone5 の縦。はみ出し防止用のルートに生成.
		if (path == MenuNames[(int)SceneId.PartyEdit]) {
			UnitySceneManager.Access((sceneManager) => {
				// Passing false to Instantiate keeps the prefab's local transform relative to the
				// new parent.
				newMenu = Instantiate(prefab, sceneManager.m_Iphone5_Root, false) as BaseMenu;
			});
		} else {
			UnitySceneManager.Access((sceneManager) => {
				newMenu = Instantiate(prefab, sceneManager.m_Root, false) as BaseMenu;
			});
		}

		// リストに保持.
		activeMenus.Add(newMenu);

		return newMenu;
	}

	/// <summary>
	/// Gets the menu lis.
	/// </summary>
	/// <returns>The menu lis.</returns>
	public static List<BaseMenu> GetMenuList() {
		// Returns a shallow copy, so callers can iterate it while menus are added or destroyed.
		return new List<BaseMenu>(activeMenus);
	}

	/// <summary>
	/// 指定したメニュースタックを取得
	/// </summary>
	public static SceneName GetSceneAt(int depth) {
		// Uses the same bounds as GetBaseScene, so depth 0 also returns None.
		if (depth >= sceneHistory.Count || depth < 1) {
			return SceneName.None;
		}
		return sceneHistory [depth];
	}

	/// <summary>
	/// シーンロード用のコルーチンを止める
	/// </summary>
	private static void StopSceneCoroutines() {
		var sceneManager = UnitySceneManager.Access();
		if (sceneManager.s_LoadSceneCorou != null) {
			sceneManager.StopCoroutine(sceneManager.s_LoadSceneCorou);
		}
		if (sceneManager.s_BaseSceneCorou != null) {
			sceneManager.StopCoroutine(sceneManager.s_BaseSceneCorou);
		}
	}

	/// <summary>
	/// シーンのロード
	/// </summary>
	public static void TransitionSubMenu(SceneId sceneId, Dictionary<string, object> parameters = null, bool animate = false) {
		var actions = new MenuActions();
		actions.MenuId = sceneId;
		actions.Parameters = parameters;
		var sceneManager = UnitySceneManager.Access ();
		if (sceneManager == null) return;

		ScreenManager.SetTutorialTapGuardEnabledQueued (actions.MenuId == SceneId.LoginBonus || 
			actions.MenuId == SceneId.PartyEdit);

		sceneManager.StartCoroutine (RunSceneTransitionRoutineA (animate, actions.OpenMenu));
	}

	/// <summary>
	/// メニューリストの複製を取得
	/// </summary>
	public static List<BaseMenu> CopyMenuList() {
		// Returns a new list with the same menu references as GetMenuList.
		return new List<BaseMenu>(activeMenus);
	}

	/// <summary>
	/// 指定したメニューを破棄
	/// </summary>
	public static void DeleteMenu(SceneId sceneId) {
		var closeState = new MenuCloseState();
		closeState.MenuId = sceneId;
		// Only the first menu whose id matches is removed. It leaves the list before it is
		// destroyed, so activeMenus never holds a destroyed object.
		var menu = activeMenus.FirstOrDefault(closeState.MatchesMenuId4);
		if (menu != null) {
			activeMenus.Remove(menu);
			Destroy(menu.gameObject);
		}
	}

	/// <summary>
	/// メニューをスタックにセット
	/// </summary>
	private static void PushBaseScene(SceneName sceneName) {
		// 常に 1 ページ目として扱う.
		sceneHistory.Insert(1, sceneName);
		// Runs after the insert, so the last entry is dropped only when the count passes 2.
		// With a history of [A, B], pushing C gives [A, C, B] and then [A, C].
		if (sceneHistory.Count > 2) {
			sceneHistory.RemoveAt(sceneHistory.Count - 1);
		}
	}

	/// <summary>
	/// シーンロード用のコルーチンを止める(ロード完了時)
	/// </summary>
	private static void StopSceneCoroutinesOnLoad() {
		var sceneManager = UnitySceneManager.Access();
		if (sceneManager.s_LoadSceneCorou != null) {
			sceneManager.StopCoroutine(sceneManager.s_LoadSceneCorou);
		}
		if (sceneManager.s_BaseSceneCorou != null) {
			sceneManager.StopCoroutine(sceneManager.s_BaseSceneCorou);
		}
	}

	private sealed partial class SceneLoadEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// State is 0 before the first step, 1 while the wait is pending, and -1 once finished or
		/// disposed.
		/// </summary>
		internal UnitySceneManager Owner;
		internal SceneName Request;
		internal Dictionary<string, object> Options;
		internal object Current;
		internal bool IsDone;
		internal int State;
		private SceneCapture Awaiter;

		private object GetCurrent() {
			return Current;
		}

		public void Reset69() {
			// Reset is not supported; a new enumerator must be created to run the load again.
			throw new NotSupportedException();
		}

		private object GetCurrentObject() {
			return Current;
		}

		public void Dispose56() {
			IsDone = true;
			State = -1;
		}

		/// <summary>
		/// Loads the base scene Request (BaseScene.LoadSceneCoroutine), waits until the new scene
		/// has registered itself, then initialises it with Options and makes it the current scene,
		/// as GoToBaseScene does.
		/// </summary>
		public bool MoveNext() {
			switch (State) {
			case 0:
				State = -1;
				if (Owner == null) {
					Owner = UnitySceneManager.Access();
				}
				Awaiter = new SceneCapture();
				// The handle is stored so the stop helpers can halt the load while it is still
				// running.
				Owner.s_BaseSceneCorou = Owner.StartCoroutine(BaseScene.LoadSceneCoroutine(Request, Awaiter.OnLoaded));
				// WaitWhile checks IsWaiting each frame until OnLoaded has supplied the scene.
				Current = new WaitWhile(Awaiter.IsWaiting);
				// If Dispose has already run, State stays -1 and the next MoveNext returns false.
				if (!IsDone) {
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				Owner.s_BaseSceneCorou = null;
				// A null Options is replaced by an empty dictionary, and any existing scene_type
				// entry is overwritten with Request.
				Options = Options ?? new Dictionary<string, object>();
				Options["scene_type"] = Request;
				Awaiter.Scene.Init(Options);
				currentScene = Awaiter.Scene;
				currentSceneNo = Request;
				// Both handles are cleared once the load is done, so later stop calls skip
				// finished coroutines.
				Owner.s_LoadSceneCorou = null;
				return false;
			default:
				return false;
			}
		}

		object IEnumerator.Current { get { return GetCurrent(); } }
		object IEnumerator<object>.Current { get { return GetCurrentObject(); } }
		void IEnumerator.Reset() { Reset69(); }
		void IDisposable.Dispose() { Dispose56(); }
	}

	/// <summary>Receives the scene that BaseScene.LoadSceneCoroutine hands on.</summary>
	private sealed class SceneCapture
	{
		internal BaseScene Scene;

		internal void OnLoaded(BaseScene scene) {
			Scene = scene;
		}

		internal bool IsWaiting() {
			// Stays true until OnLoaded receives a non-null scene.
			return Scene == null;
		}
	}
}
