using System.Collections;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;

public partial class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
	public static IEnumerator GoToBaseScene(SceneName sceneName, Dictionary<string, object> options = null)
	{
		BaseScene scene = null;
		UnitySceneManager manager = Access();
		manager.s_BaseSceneCorou = manager.StartCoroutine(BaseScene.LoadSceneCoroutine(sceneName, delegate(BaseScene loadedScene)
		{
			scene = loadedScene;
		}));
		// Waits until the load callback supplies a scene; if it never arrives, this coroutine
		// never finishes.
		yield return new WaitWhile(delegate
		{
			return scene == null;
		});
		manager.s_BaseSceneCorou = null;
		options = options ?? new Dictionary<string, object>();
		// "scene_type" is set to the scene being loaded, replacing any earlier value; a caller's
		// own dictionary gets it too.
		options["scene_type"] = sceneName;
		scene.Init(options);
		currentScene = scene;
		currentSceneNo = sceneName;
		manager.s_LoadSceneCorou = null;
	}
}
