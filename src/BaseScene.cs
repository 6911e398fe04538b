using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using upw = UnitySceneManager;

/// <summary>scene base.</summary>
public abstract class BaseScene : UnityEngine.MonoBehaviour
{
	private static BaseScene loadedScene;

	private SceneName currentSceneType;

	/// <summary>Gets or sets the type of the scene.</summary>
	public SceneName CurrentSceneType { get { return currentSceneType; } private set { currentSceneType = value; } }

	/// <summary>Unity's Awake.</summary>
	protected virtual void Awake()
	{
		// Every screen registers itself on Awake; the switch routine picks it up from here.
		loadedScene = this;
	}

	/// <summary>Init this instance with the specified argument.</summary>
	/// <param name="arguments">arguments.</param>
	public virtual void Init(Dictionary<string, object> arguments)
	{
		if (arguments != null)
		{
			CurrentSceneType = ParamReader.GetValue<SceneName>(arguments, "scene_type", SceneName.None);
		}
	}

	/// <summary>On the exit.</summary>
	public virtual void OnExit()
	{
	}

	/// <summary>Loads the scene coroutine.</summary>
	/// <returns>The scene coroutine.</returns>
	/// <param name="targetSceneType">The scene to load.</param>
	/// <param name="onLoaded">On loaded.</param>
	public static IEnumerator LoadSceneCoroutine(SceneName targetSceneType, System.Action<BaseScene> onLoaded)
	{
		// A non-null value means a screen was registered but not yet handed off.
		if (loadedScene != null)
		{
			Debug.LogError("overlapping load coroutine");
			yield break;
		}

		// 旧シーン上のリソースを解放
		// ※進行中、非同期処理が止まらないよ！
		ResourceManager.AllReleaseForce();

		// ブランクシーンのロード中は前のシーンが_BaseSceneがまだあるから一瞬待つ
		var isReady = true;
		// isReady stays true until the blank scene reports it has loaded, so the wait below holds
		// until then.
		BlankScene.LoadScene(delegate {
			isReady = false;
		});
		yield return new WaitWhile(()=> isReady);

		// 新シーンロード
		SceneLoader.LoadSceneByName21(upw.GetSceneNamge(targetSceneType));
		// The new screen's Awake sets loadedScene, so this waits until that screen exists before
		// handing it on.
		yield return new WaitWhile(()=> loadedScene == null);

		(onLoaded ?? delegate {})(loadedScene);
		// Cleared after the callback so that null means no load is pending; the check at the start
		// relies on this.
		loadedScene = null;
	}
}
