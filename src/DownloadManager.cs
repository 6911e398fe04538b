/*
 * Runs the login, resource download and user registration flows as chains of callbacks. Public
 * entry points read stored integer preferences to decide whether a download must run before login.
 * Every download ends in a coroutine that reloads master data and localized text and then calls
 * the next step. The login response copies stored preferences into UserSession and then picks one
 * target scene. For registration, the static callback must be stored by ShowUserRegistPopup before
 * the server replies, because the reply hands it the filled preferences and the OnUserRegistered
 * continuation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownloadManager
{
	/// <summary>
	/// Written only by ShowUserRegistPopup and read by HandleUserRegistResponse; it is static, so a
	/// second popup opened before the first reply replaces the callback.
	/// </summary>
	private static System.Action<PreferenceStore, System.Action> registCallback = null;

	/// <summary>
	/// Sets the GaugeValue property; the unit and short downloads report progress through this one.
	/// </summary>
	private static void SetLoadingProgress(float progress)
	{
		ScreenManager.LoadingInstance.GaugeValue = progress;
	}

	/// <summary>
	/// Calls SetProgress instead; only the battle download reports progress through this one.
	/// </summary>
	private static void SetLoadingGaugeProgress(float progress)
	{
		ScreenManager.LoadingInstance.SetProgress(progress);
	}

	/// <summary>
	/// A missing ShortDownloading key reads as 0, so a short download runs before login;
	/// ReloadDataRoutine then stores 1, so later calls go straight to SendUserLogin.
	/// </summary>
	public static void StartLoginFlow()
	{
		if (PlayerPrefsStore.GetIntPref(CacheDownloadKind.ShortDownloading, 0) == 0)
		{
			StartShortResourceDownload(SendUserLogin);
			return;
		}
		SendUserLogin();
	}

	/// <summary>
	/// Here a missing UnitDownloading key defaults to 1, which skips the download. When it is 0,
	/// the download ends with the plain SendUserLogin, not the checked request.
	/// </summary>
	public static void StartLoginFlowWithCheck()
	{
		if (PlayerPrefsStore.GetIntPref(CacheDownloadKind.UnitDownloading, 1) == 0)
		{
			StartUnitResourceDownload(SendUserLogin);
			return;
		}
		SendCheckedLogin();
	}

	public static void RunShortDownloadPublic(System.Action onFinished)
	{
		StartShortResourceDownload(onFinished);
	}

	public static void RunDownloadFlow(System.Action onFinished)
	{
		StartBattleResourceDownload(onFinished);
	}

	/// <summary>
	/// Same behaviour as RunShortDownloadPublic.
	/// </summary>
	public static void RunDownloadPublic(System.Action onFinished)
	{
		StartShortResourceDownload(onFinished);
	}

	private static void StartBattleResourceDownload(System.Action onFinished)
	{
		ResourceDownloader downloader = new ResourceDownloader();
		// The success flag is ignored, so the reload and onFinished run even when the download
		// fails.
		downloader.StartBattleDownload(delegate(bool success)
		{
			Debug.Log("story_id");
			// The coroutine is started on the ResourceManager singleton because a static class has
			// no MonoBehaviour to run it on.
			SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(CreateReloadRoutine(onFinished));
		}, SetLoadingGaugeProgress, ResourceDownloader.DownloadMode.Normal);
	}

	private static void StartUnitResourceDownload(System.Action onFinished)
	{
		ResourceDownloader downloader = new ResourceDownloader();
		downloader.StartUnitDownload(delegate(bool success)
		{
			Debug.Log("card_frame_name/");
			SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(CreateReloadRoutine(onFinished));
		}, SetLoadingProgress, ResourceDownloader.DownloadMode.Normal);
	}

	private static void StartShortResourceDownload(System.Action onFinished)
	{
		ResourceDownloader downloader = new ResourceDownloader();
		downloader.StartEventDownload(delegate(bool success)
		{
			Debug.Log("dlMgr DownloadStartWithListApi");
			SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(ReloadDataRoutine(onFinished));
		}, SetLoadingProgress, ResourceDownloader.DownloadMode.Short);
	}

	/// <summary>
	/// Only forwards to ReloadDataRoutine; the battle and unit downloads use it while the short
	/// download calls ReloadDataRoutine directly.
	/// </summary>
	private static IEnumerator CreateReloadRoutine(System.Action onFinished)
	{
		return ReloadDataRoutine(onFinished);
	}

	/// <summary>
	/// The order matters: data and text are released before they are reloaded, and each WaitUntil
	/// holds onFinished until its load reports complete. ShortDownloading is set to 1 whichever
	/// download led here.
	/// </summary>
	private static IEnumerator ReloadDataRoutine(System.Action onFinished)
	{
		ScreenManager.LoadingSubCount();
		ScreenManager.LoadingInstance.HideGauge();
		ScreenManager.FadeEnabled = false;
		PlayerPrefsStore.SetIntPref(CacheDownloadKind.ShortDownloading, 1);
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(false);
		MasterLoadManager.DataAllRelease();
		MasterLoadManager.DataAllLoad();
		yield return new WaitUntil(MasterLoadManager.IsDataLoadComplete);
		TextLocalizer.ReleaseTexts();
		TextLocalizer.LoadTexts();
		yield return new WaitUntil(TextLocalizer.IsTextLoadComplete);
		if (onFinished != null)
		{
			onFinished();
		}
	}

	/// <summary>
	/// Sends the same values as SendUserLogin under different keys, with the last Request argument
	/// false.
	/// </summary>
	private static void SendCheckedLogin()
	{
		Hashtable hashtable = new Hashtable();
		hashtable[(object)"skillEff"] = (object)UserSession.GetPreferences().Revision;
		hashtable[(object)"point"] = (object)GameConfig.GetPopupCharaFilterKey();
		hashtable[(object)"correlation_union_format"] = (object)UserSession.MasterVersion;
		hashtable[(object)"mstGachaDisplayID"] = (object)string.Empty;
		hashtable[(object)"rewardDataList"] = (object)SystemInfoAccess.OperatingSystem;
		Api.Request(",", hashtable, HandleLoginResponse, null, false);
	}

	private static void SendUserLogin()
	{
		Hashtable hashtable = new Hashtable();
		hashtable[(object)"userID"] = (object)UserSession.GetPreferences().Revision;
		hashtable[(object)"appVersion"] = (object)GameConfig.GetVersionString();
		hashtable[(object)"masterVersion"] = (object)UserSession.MasterVersion;
		hashtable[(object)"devicePushToken"] = (object)string.Empty;
		hashtable[(object)"deviceVersion"] = (object)SystemInfoAccess.OperatingSystem;
		Api.Request("common/userLogin", hashtable, HandleLoginResponse, null, true);
	}

	/// <summary>
	/// Scenes are chosen in a fixed order: pending full download, pending tutorial, comeback
	/// battle, beginner mission not yet flagged, chara download, then the login bonus flag. The
	/// first match returns.
	/// </summary>
	private static void HandleLoginResponse(object response)
	{
		PreferenceStore preferences = UserSession.GetPreferences();
		UserSession.CurrentSession = preferences.Revision;
		UserSession.UserName = preferences.Query;
		UserSession.Nickname = preferences.Tag;
		UserSession.DownloadVersion = preferences.Priority;
		SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
		SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
		// This check runs before the response is parsed, so a pending full download overrides
		// everything the server returned.
		if (PlayerPrefsStore.GetIntPref(CacheDownloadKind.ResourcesDownloading, 0) == 1)
		{
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadScene(SceneName.Download, new Dictionary<string, object> { { "dlType", (int)ResourceDownloader.DownloadMode.Full } }, true);
			});
			return;
		}
		SettingsReader reader = new SettingsReader(response);
		uint loginBonusFlag = reader.ReadValue<uint>("isLoginBonusFlg");
		uint comeBackBattleId = reader.ReadValue<uint>("battleComeBackID");
		int tutorialProgress = reader.ReadValue<int>("tutorialProgress");
		List<bool> dialogProgress = reader.ParseFlagsLine("dialogTurtorialProgress");
		bool beginnerMissionFlag = reader.IsHidden("beginnerMissionFlg");
		bool needsCharaDownload = reader.IsHidden("");
		TutorialManager.Init(tutorialProgress, dialogProgress.ToArray(), beginnerMissionFlag);
		if (TutorialManager.IsTutorialPending)
		{
			TutorialManager.TutorialProcessRun(new object[]
			{
				"true"
			});
			return;
		}
		// A nonzero id fetches game data and resumes that battle instead of opening a menu.
		if (comeBackBattleId > 0u)
		{
			RequestUserGameData(comeBackBattleId);
			return;
		}
		if (!beginnerMissionFlag)
		{
			Dictionary<string, object> menuParams = new Dictionary<string, object>();
			menuParams.Add("open_menu", SceneId.MissionBeginner);
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, menuParams, false);
			});
			return;
		}
		if (needsCharaDownload)
		{
			Dictionary<string, object> downloadParams = new Dictionary<string, object>();
			downloadParams.Add("open_menu", SceneId.MissionBeginner);
			// dlType 4 is passed as a plain number, not through the DownloadMode enum used in the
			// full-download branch.
			downloadParams["dlType"] = 4;
			downloadParams["tipsType"] = DownloadMenu.ContentMode.Chara;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadScene(SceneName.Download, downloadParams, false);
			});
			return;
		}
		// Flag 0 opens the main menu and 1 opens the login bonus menu; any other value neither
		// fades nor changes the scene.
		switch (loginBonusFlag)
		{
		case 0u:
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
			});
			return;
		case 1u:
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, false);
			});
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// The getUserGameData reply is not read; the callback only passes the saved battleMode on to
	/// RequestBattleData, which returns to OpenBattleScene.
	/// </summary>
	private static void RequestUserGameData(uint battleMode)
	{
		Hashtable hashtable = new Hashtable();
		hashtable[(object)"userID"] = (object)UserSession.CurrentSession;
		Api.Request("common/getUserGameData", hashtable, delegate(object data)
		{
			FriendTypeText.RequestBattleData(battleMode, OpenBattleScene, null);
		}, null, true);
	}

	private static void OpenBattleScene(uint battleMode, object battleData)
	{
		string dataKey = string.Empty;
		// The mode picks the parameter key the battle scene reads its data from, for example PvP
		// gives "pvpBattleData".
		switch ((GameConfig.BattleMode)(int)battleMode)
		{
		case GameConfig.BattleMode.Normal:
			dataKey = "battleData";
			break;
		case GameConfig.BattleMode.PvP:
			dataKey = "pvpBattleData";
			break;
		case GameConfig.BattleMode.Coop:
			dataKey = "coopBattleData";
			break;
		}
		Dictionary<string, object> sceneParams = new Dictionary<string, object>();
		sceneParams.Add(dataKey, battleData);
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadScene(SceneName.Battle, sceneParams, true);
		});
	}

	/// <summary>
	/// The popup calls SendUserRegist with the entered user name, nickname and birthday.
	/// </summary>
	public static void ShowUserRegistPopup(System.Action<PreferenceStore, System.Action> callback)
	{
		registCallback = callback;
		PopupManager.ShowPopupUserRegist(TextKeys.UserRegist, SendUserRegist);
	}

	private static void SendUserRegist(string userName, string nickname, string birthday)
	{
		Hashtable hashtable = new Hashtable();
		hashtable[(object)"userNickname"] = (object)nickname;
		hashtable[(object)"userName"] = (object)userName;
		hashtable[(object)"appVersion"] = (object)GameConfig.GetVersionString();
		hashtable[(object)"deviceCode"] = (object)NumberFormatter.GetDeviceCode();
		hashtable[(object)"deviceName"] = (object)SystemInfoAccess.DeviceName;
		hashtable[(object)"deviceVersion"] = (object)SystemInfoAccess.OperatingSystem;
		hashtable[(object)"birthday"] = (object)birthday;
		Api.Request("common/userRegist", hashtable, HandleUserRegistResponse, EmptyRoutine, true);
	}

	/// <summary>
	/// Passed as the fourth argument of Api.Request; it yields nothing.
	/// </summary>
	private static IEnumerator EmptyRoutine()
	{
		return null;
	}

	/// <summary>
	/// The session is cleared first, then the reply is copied into both the stored preferences and
	/// the live UserSession fields, so the next login request reads the new Revision.
	/// </summary>
	private static void HandleUserRegistResponse(object response)
	{
		UserSession.Clear();
		UserDataResponse userData = new UserDataResponse(response);
		PreferenceStore preferences = UserSession.GetPreferences();
		preferences.Revision = userData.UserId;
		preferences.Tag = userData.Nickname;
		preferences.Query = userData.UserName;
		preferences.Priority = userData.DownloadVersion;
		preferences.Key = userData.LoginHash;
		preferences.Prefix = userData.Password;
		preferences.Source = userData.PlayerId;
		UserSession.CurrentSession = userData.UserId;
		UserSession.UserName = userData.UserName;
		UserSession.Nickname = userData.Nickname;
		UserSession.DownloadVersion = userData.DownloadVersion;
		if (registCallback != null)
		{
			// Without a stored callback, the flow stops here and OnUserRegistered never runs.
			registCallback(preferences, OnUserRegistered);
		}
	}

	/// <summary>
	/// Continues the new-user chain: the download popup leads to StartTutorialDownload, a short
	/// download with a data reload, then StartFirstTutorial.
	/// </summary>
	private static void OnUserRegistered()
	{
		SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
		SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
		PopupManager.PopupDLStart(StartTutorialDownload);
		AppsFlyerTracker.ConfigureTracking12();
		AppsFlyerTracker.TrackEvent04(AppsFlyerTracker.AppsFlyerEventType.af_accountmake, string.Empty);
	}

	private static void StartTutorialDownload()
	{
		StartShortResourceDownload(StartFirstTutorial);
	}

	private static void StartFirstTutorial()
	{
		// Starts the tutorial at a fixed step with no dialog progress and the beginner mission
		// flag false.
		TutorialManager.Init(102001, null, false);
		TutorialManager.TutorialProcessRun(new object[]
		{
			true
		});
	}
}
