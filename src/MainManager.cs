/*
 * Starts save coroutines and sets up the persistent game-manager object. Every public method
 * except Awake takes a PreferenceStore and a callback and starts a coroutine on this component,
 * using either UserSession.SaveRegisteredStore or UserSession.SaveConnectFiles; the preload-named
 * methods use the second. Awake runs one-time setup only for the instance whose base.Awake sets
 * the shared MainManager instance.
 */
using UnityEngine;

/// <summary>
/// ゲームの起動を管理するクラス
/// </summary>
public class MainManager : SingletonMonoBehaviour<MainManager>
{
	/// <summary>
	/// The coroutine runs on this MonoBehaviour, so it stops if this GameObject is deactivated or
	/// destroyed; returnFunc is handed to UserSession unchanged.
	/// </summary>
	public void StartLoadRequest (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartLoadRequestAlt (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartResourceLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartAssetLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartPreloadRequest (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		// Uses UserSession.SaveConnectFiles rather than SaveRegisteredStore, as do the other preload entry
		// points.
		StartCoroutine (UserSession.SaveConnectFiles (preferenceStore, returnFunc));
	}

	public void StartLoadRequestThird (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartCacheLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartPreloadAsset (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		// Same SaveConnectFiles path as StartPreloadRequest.
		StartCoroutine (UserSession.SaveConnectFiles (preferenceStore, returnFunc));
	}

	public void StartPreloadCache (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveConnectFiles (preferenceStore, returnFunc));
	}

	public void StartBatchLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartSequenceLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartStreamLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartPreloadStream (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveConnectFiles (preferenceStore, returnFunc));
	}

	private void Awake ()
	{
		// The flag is read before base.Awake so the check below can tell whether this call is the
		// one that set the shared instance. Example: the first MainManager sees false then true
		// and runs setup; a later one already sees true and skips it.
		bool L_0000 = SingletonMonoBehaviour<MainManager>.SharedInstanceSet; 
		base.Awake();
		if (L_0000 == false && SingletonMonoBehaviour<MainManager>.SharedInstanceSet)
		{
			// Keeps this object across scene loads, so the managers added below persist with it.
			Object.DontDestroyOnLoad(this);
			
			//[ログ出力 : ON]
			Debug.logger.logEnabled = true;
			
			// Multi-touch is disabled before the InputManager component is possibly added below.
			InputManager.MultiTouchEnabled = false;
			
			//マネージャクラスをアタッチ
			if (!SingletonMonoBehaviour<InputManager>.SharedInstanceSet)
			{ 
				gameObject.AddComponent<InputManager>(); 
			}
			
			if (!SingletonMonoBehaviour<ResourceManager>.SharedInstanceSet)
			{ 
				gameObject.AddComponent<ResourceManager>(); 
			}
			
			if (!SingletonMonoBehaviour<NativeAttachManager>.SharedInstanceSet)
			{ 
				gameObject.AddComponent<NativeAttachManager>(); 
			}
			
			if (!SingletonMonoBehaviour<LocalPushManager>.SharedInstanceSet)
			{ 
				gameObject.AddComponent<LocalPushManager>(); 
			}
		}
	}

	public void StartBundleLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	/// <summary>
	/// Despite its name, this starts the same SaveRegisteredStore coroutine as the load entry
	/// points.
	/// </summary>
	public void DataSaveCallback (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}

	public void StartConfigLoad (PreferenceStore preferenceStore, System.Action returnFunc)
	{
		StartCoroutine (UserSession.SaveRegisteredStore (preferenceStore, returnFunc));
	}
}
