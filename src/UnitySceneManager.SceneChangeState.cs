/*
 * Opens menus and starts scene loads through small objects that each carry a target id and a
 * parameter dictionary. A MenuActions instance first records its MenuId in a menu history. It then
 * reactivates a matching menu from activeMenus, or creates one from MenuNames indexed by the id,
 * stores the id in Parameters and passes them to Init. A SceneChangeState instance calls OnExit on
 * the current scene and halts the previous load coroutine if its handle on Owner is set. It then
 * starts a new loading routine on Owner and keeps that handle for the next call. The variants
 * differ only in which helpers they call and, for menus, in the key under which the id is stored.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

using System.Linq;

public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
	private sealed partial class MenuActions
	{
		/// <summary>
		/// True when the menu's MenuType equals this instance's MenuId, so it can serve as a
		/// predicate for lookups over menus.
		/// </summary>
		internal bool MatchesMenuId(BaseMenu menu)
		{
			return menu.MenuType == MenuId;
		}

		internal void OpenMenu()
		{
			// History is updated before the lookup, so the request is recorded whether the menu is
			// reused or created.
			UnitySceneManager.UpdateMenuHistory(MenuId);
			BaseMenu baseMenu = System.Linq.Enumerable.FirstOrDefault<BaseMenu>(UnitySceneManager.activeMenus, new Func<BaseMenu, bool>(MatchesEntryId4));
			// Reactivating keeps the existing instance and its state; a new menu is built only
			// when no match is active.
			if (baseMenu != null)
			{
				baseMenu.gameObject.SetActive(true);
			}
			else
			{
				// MenuNames is indexed by the enum's integer value, so each MenuId needs an entry
				// at that position or the index throws.
				baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)MenuId]);
			}
			// A caller may leave Parameters null; a fresh dictionary is then created and kept on
			// this instance.
			Parameters = ((Parameters != null) ? Parameters : new System.Collections.Generic.Dictionary<string, object>());
			// The id goes where BaseMenu.Init reads it; an earlier id under that key is replaced.
			Parameters["menu_type"] = MenuId;
			// Init runs for both reused and new menus, so a reactivated menu is initialised again
			// with the current parameters.
			baseMenu.Init(Parameters);
		}

		/// <summary>
		/// Same test as MatchesMenuId.
		/// </summary>
		internal bool MatchesSelectedMenu(BaseMenu menu)
		{
			return menu.MenuType == MenuId;
		}

		internal void OpenServerMenu()
		{
			// Uses a different history helper than OpenMenu; the rest of the flow matches it.
			UnitySceneManager.PushMenuLogAt0Cap1(MenuId);
			BaseMenu baseMenu = System.Linq.Enumerable.FirstOrDefault<BaseMenu>(UnitySceneManager.activeMenus, new Func<BaseMenu, bool>(MatchesEntryId1));
			if (baseMenu != null)
			{
				baseMenu.gameObject.SetActive(true);
			}
			else
			{
				baseMenu = UnitySceneManager.LoadMenu(UnitySceneManager.MenuNames[(int)MenuId]);
			}
			Parameters = ((Parameters != null) ? Parameters : new System.Collections.Generic.Dictionary<string, object>());
			// Add throws if the key is already present, so a Parameters dictionary reused across
			// calls must not already hold this key.
			Parameters.Add("https://dev-cdn.app.example", MenuId);
			baseMenu.Init(Parameters);
		}

		internal void OpenFullMessageMenu()
		{
			// Unlike the other two openers, a missing menu is built by CreateMenuByNameAlt.
			UnitySceneManager.PushMenuLogAt1Cap7(MenuId);
			BaseMenu baseMenu = System.Linq.Enumerable.FirstOrDefault<BaseMenu>(UnitySceneManager.activeMenus, new Func<BaseMenu, bool>(MatchesEntryId1));
			if (baseMenu != null)
			{
				baseMenu.gameObject.SetActive(true);
			}
			else
			{
				baseMenu = UnitySceneManager.CreateMenuByNameAlt(UnitySceneManager.MenuNames[(int)MenuId]);
			}
			Parameters = ((Parameters != null) ? Parameters : new System.Collections.Generic.Dictionary<string, object>());
			// The same duplicate-key rule as in OpenServerMenu applies to this key.
			Parameters.Add("spFullMessage", MenuId);
			baseMenu.Init(Parameters);
		}
	}

	/// <summary>
	/// Holds one scene request, its parameters and the manager whose coroutine runner and load
	/// handle it uses. Owner must be set before any Start method is called, since each one
	/// dereferences it.
	/// </summary>
	private sealed class SceneChangeState
	{
		internal UnitySceneManager Owner;

		internal SceneName Request;

		internal System.Collections.Generic.Dictionary<string, object> Parameters;

		/// <summary>
		/// Leaves the current scene, stops the running load if one was recorded, then starts
		/// CreateSceneLoadRoutine and records its handle. With no current scene or no earlier load,
		/// the matching step is skipped.
		/// </summary>
		internal void StartSceneLoad()
		{
			if (UnitySceneManager.currentScene != null)
			{
				// OnExit runs before the old load is stopped and the new one starts, even when no
				// load is in progress.
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			// Storing the handle is what lets the next call detect and halt this load.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.CreateSceneLoadRoutine(Request, Parameters));
		}

		internal void StartSceneLoadAfterUnload()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				// ResetSceneCoroutines takes the place of the stop helper here; the routine is the
				// same as in StartSceneLoad.
				UnitySceneManager.ResetSceneCoroutines();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.CreateSceneLoadRoutine(Request, Parameters));
		}

		internal void StartSceneLoadWithCleanup()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			// Starts RunSceneRoutineA instead of CreateSceneLoadRoutine; StartSceneLoadWithPreload
			// does the same.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineA(Request, Parameters));
		}

		internal void StartSceneLoadWithReset()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			// Same steps as StartSceneLoadWithRestart: StopSceneCoroutines, then RunSceneRoutineC.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineC(Request, Parameters));
		}

		internal void StartSceneLoadWithPreload()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineA(Request, Parameters));
		}

		internal void StartSceneLoadWithFade()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				// StopAllSceneCoroutines is used here in place of StopSceneCoroutines.
				UnitySceneManager.StopAllSceneCoroutines();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineC(Request, Parameters));
		}

		internal void StartSceneLoadWithDelay()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			// Identical to StartSceneLoad.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.CreateSceneLoadRoutine(Request, Parameters));
		}

		internal void StartSceneLoadWithRestart()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineC(Request, Parameters));
		}

		internal void StartSceneLoadWithCache()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			// Starts RunSceneRoutineD; StartSceneLoadWithSetup and StartSceneLoadWithPause do the
			// same.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineD(Request, Parameters));
		}

		internal void StartSceneLoadWithStage()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopAllSceneCoroutines();
			}
			// StopAllSceneCoroutines, then RunSceneRoutineB.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineB(Request, Parameters));
		}

		internal void StartSceneLoadWithSetup()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineD(Request, Parameters));
		}

		internal void StartSceneLoadWithTeardown()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				// The only variant that calls StopSceneCoroutines2.
				UnitySceneManager.StopSceneCoroutines2();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.CreateSceneLoadRoutine(Request, Parameters));
		}

		internal void StartSceneLoadWithHold()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.ResetSceneCoroutines();
			}
			// Same steps as StartSceneLoadAfterUnload.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.CreateSceneLoadRoutine(Request, Parameters));
		}

		internal void StartSceneLoadWithPause()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopSceneCoroutines();
			}
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineD(Request, Parameters));
		}

		internal void StartSceneLoadWithSwap()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.ResetSceneCoroutines();
			}
			// ResetSceneCoroutines paired with RunSceneRoutineD.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineD(Request, Parameters));
		}

		internal void StartSceneLoadWithBlank()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.StopAllSceneCoroutines();
			}
			// StopAllSceneCoroutines paired with CreateSceneLoadRoutine.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.CreateSceneLoadRoutine(Request, Parameters));
		}

		internal void StartSceneLoadWithRelease()
		{
			if (UnitySceneManager.currentScene != null)
			{
				UnitySceneManager.currentScene.OnExit();
			}
			if (Owner.s_LoadSceneCorou != null)
			{
				UnitySceneManager.ResetSceneCoroutines();
			}
			// ResetSceneCoroutines paired with RunSceneRoutineB.
			Owner.s_LoadSceneCorou = Owner.StartCoroutine(UnitySceneManager.RunSceneRoutineB(Request, Parameters));
		}
	}
}
