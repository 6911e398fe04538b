using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene that runs a resource download, then hands control to a follow-up menu, a scene or the
/// login flow.
/// </summary>
public class DownloadScene : BaseScene
{
	[SerializeField]
	[Header("--DL\u753b\u9762")]
	private DownloadMenu m_DownloadMenu;

	private Dictionary<string, object> passHash;

	private SceneName nextScene;

	private SceneId nextMenu;

	private ResourceDownloader.DownloadMode modeDl;

	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(true);
		SoundManager.PlayBGM(GameConfig.SceneId.MainMenu);
		passHash = ParamReader.GetValue<Dictionary<string, object>>(args, "passHash", null);
		nextScene = ParamReader.GetValue<SceneName>(args, "nextScene", SceneName.None);
		nextMenu = ParamReader.GetValue<SceneId>(args, "nextMenu", SceneId.None);
		// The download mode arrives as the int argument "dlType" and is cast to the enum; when it
		// is absent it defaults to 0.
		modeDl = (ResourceDownloader.DownloadMode)ParamReader.GetValue<int>(args, "dlType", 0);
		DownloadMenu.ContentMode recoveryTipsType = ParamReader.GetValue<DownloadMenu.ContentMode>(args, "tipsType", DownloadMenu.ContentMode.Random);
		// Only in Full and Short4 modes, the preference is set to 1 before the download starts;
		// PlayStart clears it back to 0 for the same two modes.
		if (modeDl == ResourceDownloader.DownloadMode.Full || modeDl == ResourceDownloader.DownloadMode.Short4)
		{
			PlayerPrefsStore.SetIntPref(CacheDownloadKind.ResourcesDownloading, 1);
		}
		DownloadManifest downloadList = ParamReader.GetValue<DownloadManifest>(args, "downloadList", null);
		// Without a "downloadList" argument, the menu uses its other Init overload. In both cases
		// the first callback runs PlayStart and the second runs FadeInStart.
		if (downloadList == null)
		{
			m_DownloadMenu.Init(delegate
			{
				PlayStart();
			}, delegate
			{
				FadeInStart();
			}, recoveryTipsType);
		}
		else
		{
			m_DownloadMenu.Init(downloadList, delegate
			{
				PlayStart();
			}, delegate
			{
				FadeInStart();
			}, recoveryTipsType);
		}
		m_DownloadMenu.SetDispEnable(true);
	}

	/// <summary>
	/// When a PopupManager instance exists, StartDL runs from the popup's callback; otherwise it
	/// starts right after the fade-in call.
	/// </summary>
	private void FadeInStart()
	{
		ScreenManager.FadeIn((Action)null);
		if (CommonBehaviour<PopupManager>.IsHaveInstance())
		{
			PopupManager.PopupDLStart(delegate
			{
				m_DownloadMenu.StartDL(modeDl);
			});
		}
		else
		{
			m_DownloadMenu.StartDL(modeDl);
		}
	}

	private void PlayStart()
	{
		// A pending tutorial is advanced only after Short2 or Short3 downloads.
		if (TutorialManager.IsTutorialPending)
		{
			if (modeDl == ResourceDownloader.DownloadMode.Short2 || modeDl == ResourceDownloader.DownloadMode.Short3)
			{
				TutorialManager.TutorialProcessRun();
			}
		}
		if (modeDl == ResourceDownloader.DownloadMode.Full || modeDl == ResourceDownloader.DownloadMode.Short4)
		{
			PlayerPrefsStore.SetIntPref(CacheDownloadKind.ResourcesDownloading, 0);
		}
		// With neither target set, the login flow starts. nextMenu wins over nextScene when both
		// are set, and either is loaded with passHash after the fade-out.
		if (nextMenu == SceneId.None && nextScene == SceneName.None)
		{
			DownloadManager.StartLoginFlow();
		}
		else if (nextMenu != SceneId.None)
		{
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(nextMenu, passHash, true);
			});
		}
		else
		{
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadScene(nextScene, passHash, true);
			});
		}
	}
}
