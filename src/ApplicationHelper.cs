/*
 * Exposes Unity's Application and SceneManager members through one static class with no state of
 * its own. Each property and method forwards straight to the matching Unity call, so behavior,
 * timing and failure cases are those of the engine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
 
public static class ApplicationHelper
{

	#region properties

	public static string AbsoluteUrl
	{
		get { return Application.absoluteURL; }
	}

	/// <summary>
	/// The setter writes the engine-wide value, so it affects every background load that follows,
	/// not just one caller's.
	/// </summary>
	public static ThreadPriority BackgroundLoadingPriority
	{
		get { return Application.backgroundLoadingPriority; }
		set { Application.backgroundLoadingPriority = value; }
	}

	public static string DataPath
	{
		get { return Application.dataPath; }
	}

	public static bool IsGenuine
	{
		get { return Application.genuine; }
	}

	public static bool IsGenuineCheckAvailable
	{
		get { return Application.genuineCheckAvailable; }
	}

	public static NetworkReachability InternetReachability
	{
		get { return Application.internetReachability; }
	}

	public static bool IsEditor
	{
		get { return Application.isEditor; }
	}

	public static bool IsPlaying
	{
		get { return Application.isPlaying; }
	}

	public static bool IsWebPlayer
	{
		get { return Application.isWebPlayer; }
	}

	public static int SceneCountInBuildSettings
	{
		get { return SceneManager.sceneCountInBuildSettings; }
	}

	/// <summary>
	/// GetActiveScene is queried on every read, so this and ActiveSceneName follow whichever scene
	/// is active at that moment rather than a cached value.
	/// </summary>
	public static int ActiveSceneBuildIndex
	{
		get { return SceneManager.GetActiveScene().buildIndex; }
	}

	public static string ActiveSceneName
	{
		get { return SceneManager.GetActiveScene().name; }
	}

	public static string PersistentDataPath
	{
		get { return Application.persistentDataPath; }
	}

	public static RuntimePlatform Platform
	{
		get { return Application.platform; }
	}

	public static bool RunInBackground
	{
		get { return Application.runInBackground; }
	}

	public static string SourceValue
	{
		get { return Application.srcValue; }
	}

	public static int StreamedBytes
	{
		get { return Application.streamedBytes; }
	}

	public static string StreamingAssetsPath
	{
		get { return Application.streamingAssetsPath; }
	}

	public static SystemLanguage SystemLanguage
	{
		get { return Application.systemLanguage; }
	}

	/// <summary>
	/// Writes the global engine setting; the value persists for all later frames until set again.
	/// </summary>
	public static int TargetFrameRate
	{
		get { return Application.targetFrameRate; }
		set { Application.targetFrameRate = value; }
	}

	public static string TemporaryCachePath
	{
		get { return Application.temporaryCachePath; }
	}

	public static string UnityVersion
	{
		get { return Application.unityVersion; }
	}

	#endregion

	#region methods
 
	
	public static void CancelQuit()
	{
		Application.CancelQuit();
	}
	
	public static bool IsLevelLoadable (int levelIndex)
	{
		return Application.CanStreamedLevelBeLoaded(levelIndex) ;
	}
	
	/// <summary>
	/// The default superSize of 0 is passed through unchanged, leaving the multiplier choice to
	/// Unity.
	/// </summary>
	public static void CaptureScreenshot (string filename, int superSize = 0)
	{
		 Application.CaptureScreenshot(filename, superSize );
	}
	
	/// <summary>
	/// The params array is forwarded as one array, so callers may pass any number of arguments.
	/// </summary>
	public static void CallExternal (string functionName, params object[] args)
	{
		Application.ExternalCall(functionName, args);
	}
	
	public static float GetStreamProgressForLevel (int levelIndex)
	{
		return Application.GetStreamProgressForLevel(levelIndex);
	}
	
	public static bool HasProLicense ()
	{
		return Application.HasProLicense();
	}
	
	public static bool HasUserAuthorization (UserAuthorization mode)
	{
		return Application.HasUserAuthorization(mode);
	}

	/// <summary>
	/// Loads in single mode, which replaces the currently loaded scenes; the Additive variants
	/// below keep them loaded.
	/// </summary>
	public static void LoadScene (int index )
	{
		SceneManager.LoadScene(index);
	}

	public static void LoadScene (string name )
	{
		SceneManager.LoadScene(name);
	}
	
	public static void LoadSceneAdditive (int index )
	{
		SceneManager.LoadScene( index, LoadSceneMode.Additive ) ;
	}

	public static void LoadSceneAdditive (string name )
	{
		SceneManager.LoadScene( name, LoadSceneMode.Additive ) ;
	}
	
	/// <summary>
	/// The returned AsyncOperation can be polled or yielded on to know when the additive load has
	/// finished.
	/// </summary>
	public static AsyncOperation LoadSceneAdditiveAsync (int index )
	{
		return SceneManager.LoadSceneAsync( index, LoadSceneMode.Additive ) ;
	}

	public static AsyncOperation LoadSceneAdditiveAsync (string levelName )
	{
		return SceneManager.LoadSceneAsync( levelName, LoadSceneMode.Additive ) ;
	}
	
	/// <summary>
	/// Single-mode async load: existing scenes are replaced once the returned operation completes.
	/// </summary>
	public static AsyncOperation LoadSceneAsync (int index )
	{
		return SceneManager.LoadSceneAsync( index ) ;
	}

	public static AsyncOperation LoadSceneAsync (string levelName )
	{
		return SceneManager.LoadSceneAsync( levelName ) ;
	}

	public static void OpenUrl (string url)
	{
		Application.OpenURL(url);
	}

	public static void Quit ()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// C# event semantics apply: adding the same handler twice subscribes it twice, and removal
	/// needs the same delegate instance.
	/// </summary>
	public static void AddLogCallback (Application.LogCallback handler)
	{
		Application.logMessageReceived += handler;
	}
	
	public static void RemoveLogCallback( Application.LogCallback hander )
	{
		Application.logMessageReceived -= hander;
	}
	
	/// <summary>
	/// The threaded event can fire off the main thread, so handlers added here must not touch
	/// main-thread-only Unity objects.
	/// </summary>
	public static void AddThreadedLogCallback( Application.LogCallback hander )
	{
		Application.logMessageReceivedThreaded += hander;
	}
	
	public static void RemoveThreadedLogCallback( Application.LogCallback hander )
	{
		Application.logMessageReceivedThreaded -= hander;
	}
	
	/// <summary>
	/// The result is an AsyncOperation; HasUserAuthorization reflects the user's answer only after
	/// it completes.
	/// </summary>
	public static AsyncOperation RequestUserAuthorization (UserAuthorization mode)
	{
		return Application.RequestUserAuthorization(mode);
	}
	
	#endregion	
}
