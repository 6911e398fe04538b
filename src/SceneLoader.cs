/*
 * Wraps Unity's SceneManager in static calls of three kinds: immediate loads by build index or
 * name, unload requests by name, and coroutine loads that hold a scene just before activation and
 * give the caller a callback to activate it. Every coroutine load runs LoadRoutine on one shared
 * MonoBehaviour, which GetRunner creates on first use and keeps across scene changes. The Runner
 * property asks for that host hidden from the hierarchy, while some entry points ask for
 * HideFlags.None. Whichever is called first fixes the flags, because later calls reuse the
 * existing object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader {
	/// <summary>
	/// Shared coroutine host, null until the first coroutine load. Unity's overloaded equality
	/// makes it compare equal to null again once its GameObject is destroyed, so GetRunner then
	/// builds a new one.
	/// </summary>
	private static MonoBehaviour runner;
	/// <summary>
	/// Has no members; it exists only because StartCoroutine needs a MonoBehaviour instance to run
	/// on.
	/// </summary>
	private class RunnerBehaviour : MonoBehaviour {
	}
	/// <summary>
	/// Synchronous load by build index that replaces the open scenes; Unity applies the switch on
	/// the next frame, not when this returns. Every LoadSceneByIndexN method has this same body.
	/// </summary>
	public static void LoadSceneByIndex(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	/// <summary>
	/// The returned Coroutine can be yielded on, but it finishes as soon as onLoaded returns, not
	/// when the scene activates. Activation waits until the action handed to onLoaded is invoked.
	/// The StartAdditiveLoadN methods repeat this.
	/// </summary>
	public static YieldInstruction StartAdditiveLoad(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	/// <summary>
	/// Starts an asynchronous unload and discards the returned AsyncOperation, so callers cannot
	/// wait for it to finish; the UnloadSceneByNameN methods share this body.
	/// </summary>
	public static void UnloadSceneByName(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	/// <summary>
	/// Name-based counterpart of LoadSceneByIndex, and every LoadSceneByNameN repeats it.
	/// </summary>
	public static void LoadSceneByName(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	/// <summary>
	/// Builds the host only when none exists: a new GameObject, kept across loads, given the
	/// requested flags and a RunnerBehaviour. On later calls the hideFlags argument is ignored.
	/// </summary>
	private static MonoBehaviour GetRunner(HideFlags hideFlags) {
if(SceneLoader.runner == null){
GameObject runnerObject = new GameObject();
// Keeps the runner alive through Single loads, so the cached reference stays valid for later
// coroutine loads instead of being rebuilt after every scene switch.
UnityEngine.Object.DontDestroyOnLoad(runnerObject);
runnerObject.hideFlags = hideFlags;
SceneLoader.runner = runnerObject.AddComponent<RunnerBehaviour>();}
return SceneLoader.runner;
}
	public static void LoadSceneByName2(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	/// <summary>
	/// Starts the load in the requested mode with activation held off, polls once per frame, then
	/// hands onLoaded a closure that releases activation. onLoaded must not be null, or the
	/// coroutine throws when the wait ends and the closure is never delivered.
	/// </summary>
	private static IEnumerator LoadRoutine(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
// While allowSceneActivation is false, Unity stops progress at 0.9, so the loop ends once loading
// is done and only activation is pending. For example, readings of 0.3 and 0.6 each wait one
// frame, and the 0.9 reading ends the loop. The closure captures operation, so invoking it later,
// even after the coroutine has ended, still activates this load; until it is invoked the scene
// stays pending.
AsyncOperation operation=SceneManager.LoadSceneAsync(sceneName,loadMode);operation.allowSceneActivation=false;while(operation.progress<0.9f)yield return null;onLoaded(()=>operation.allowSceneActivation=true);}
	public static void LoadSceneByIndex2(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static YieldInstruction StartAdditiveLoad2(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static void LoadSceneByIndex3(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	/// <summary>
	/// General form with an explicit mode; the StartLoadCoroutineN variants differ only in whether
	/// they use Runner or GetRunner(HideFlags.None).
	/// </summary>
	public static YieldInstruction StartLoadCoroutine(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void LoadSceneByIndex4(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void UnloadSceneByName2(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex5(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void UnloadSceneByName24(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex6(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	/// <summary>
	/// If this is the first coroutine load, the runner is created visible in the hierarchy;
	/// otherwise the existing runner is reused with its original flags.
	/// </summary>
	public static YieldInstruction StartLoadCoroutine3(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return GetRunner(HideFlags.None).StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void UnloadSceneByName4(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex7(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void UnloadSceneByName5(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine5(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static YieldInstruction StartLoadCoroutine6(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void LoadSceneByName3(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine8(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return GetRunner(HideFlags.None).StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void UnloadSceneByName6(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex8(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void LoadSceneByIndex9(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void UnloadSceneByName7(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	/// <summary>
	/// Once the activation callback runs, the loaded scene replaces all open scenes, while the
	/// runner survives because it was kept across loads. The StartSingleLoadN methods repeat this.
	/// </summary>
	public static YieldInstruction StartSingleLoad(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Single,onLoaded));}
	public static YieldInstruction StartAdditiveLoad3(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static YieldInstruction StartAdditiveLoad4(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static YieldInstruction StartAdditiveLoad5(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	/// <summary>
	/// All members are static, so an instance holds no state.
	/// </summary>
	public SceneLoader() {
	}
	public static void LoadSceneByName22(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine2(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void LoadSceneByName8(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByName5(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByIndex10(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void LoadSceneByName6(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine12(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void LoadSceneByIndex11(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static YieldInstruction StartSingleLoad2(string sceneName,Action<Action> onLoaded){
return GetRunner(HideFlags.None).StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Single,onLoaded));}
	public static YieldInstruction StartLoadCoroutine4(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static YieldInstruction StartAdditiveLoad6(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	/// <summary>
	/// Default accessor for most coroutine loads; its HideInHierarchy request takes effect only if
	/// this call creates the runner.
	/// </summary>
	private static MonoBehaviour Runner {
get { return GetRunner(HideFlags.HideInHierarchy);}}
	public static void UnloadSceneByName20(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByName23(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByIndex12(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void UnloadSceneByName21(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByName18(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByIndex13(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void LoadSceneByName19(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void UnloadSceneByName18(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByName20(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	/// <summary>
	/// Follows the same first-call flag rule as StartLoadCoroutine3.
	/// </summary>
	public static YieldInstruction StartAdditiveLoad11(string sceneName,Action<Action> onLoaded){
return GetRunner(HideFlags.None).StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static void LoadSceneByName13(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine11(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static YieldInstruction StartLoadCoroutine10(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void UnloadSceneByName13(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByName14(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void UnloadSceneByName10(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByName21(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void UnloadSceneByName11(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex14(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static YieldInstruction StartAdditiveLoad7(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static void LoadSceneByIndex15(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void UnloadSceneByName15(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void UnloadSceneByName12(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex16(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static YieldInstruction StartAdditiveLoad9(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static YieldInstruction StartAdditiveLoad10(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
	public static void LoadSceneByName11(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void UnloadSceneByName19(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByName12(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void UnloadSceneByName14(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine13(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return GetRunner(HideFlags.None).StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static YieldInstruction StartLoadCoroutine7(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void LoadSceneByName16(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByIndex17(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static void LoadSceneByName17(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByIndex18(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static YieldInstruction StartSingleLoad3(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Single,onLoaded));}
	public static void LoadSceneByName9(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static void LoadSceneByName15(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static YieldInstruction StartSingleLoad4(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Single,onLoaded));}
	public static void LoadSceneByName10(string sceneName){
SceneManager.LoadScene(sceneName);
	}
	public static YieldInstruction StartLoadCoroutine14(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static YieldInstruction StartLoadCoroutine9(string sceneName,LoadSceneMode loadMode,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,loadMode,onLoaded));}
	public static void UnloadSceneByName16(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void UnloadSceneByName17(string sceneName){
SceneManager.UnloadSceneAsync(sceneName);
	}
	public static void LoadSceneByIndex19(int sceneIndex){
SceneManager.LoadScene(sceneIndex);
	}
	public static YieldInstruction StartSingleLoad5(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Single,onLoaded));}
	/// <summary>
	/// The scene joins the already open ones only after the callback passed to onLoaded is invoked.
	/// </summary>
	public static YieldInstruction StartAdditiveLoad8(string sceneName,Action<Action> onLoaded){
return Runner.StartCoroutine(LoadRoutine(sceneName,LoadSceneMode.Additive,onLoaded));}
}
