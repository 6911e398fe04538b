/*
 * Handles menu buttons and startup for the boot scene: scene changes with a fade, and deletion of
 * downloaded files, backup files or all saved data and preferences. Start loads the user session
 * and calls OnTitle only in the Release or InReview environment. RequestReviewStatus sets Release,
 * then asks the server whether the app is in review. The response handler sets the environment
 * from the reply and then calls OnTitle.
 */
using System.Collections;

using UnityEngine;

/**
 * アプリケーション起動に必要な前処理を行うスクリプト.
 */
public class Boot : MonoBehaviour
{
	public void OnMoveArmySelect()
	{
		// The fade board is shown and fading enabled before the scene load, the same order OnTitle
		// uses.
		ScreenManager.DispFadeBoad(true);
		ScreenManager.FadeEnabled = true;
		UnitySceneManager.LoadScene(SceneName.MainMenu,null,false);
	}

	public void OnMoveBattle()
	{
		SceneLoader.LoadSceneByName21("MenuBattle");
	}

	public void OnTitle()
	{
		ScreenManager.DispFadeBoad(true);
		ScreenManager.FadeEnabled = true;
		ApplicationHelper.LoadScene("Splash");
	}

	/// <summary>
	/// This only enables the fade and loads no scene.
	/// </summary>
	public void OnSkinShip()
	{
		ScreenManager.DispFadeBoad(true);
		ScreenManager.FadeEnabled = true;
	}

	public void OnUserResourceDelete()
	{
		string fullPath = NumberFormatter.GetDownloadDirectory();
		// The pref reset and the message happen only when the directory existed; otherwise nothing
		// happens.
		if (FileUtility.DirectoryExists(fullPath))
		{
			UnityEngine.Debug.Log("DLディレクトリ削除完了");
			FileUtility.DeleteDirectory(fullPath);
			
			PlayerPrefsStore.SetIntPref(CacheDownloadKind.ShortDownloading, 0);
			PopupManager.ShowPopupCommonConfirmMessage(string.Empty, "DLファイルを削除しました。\nタイトルで必ずデータ修復を行ってください。", null);
		}
	}

	public void OnBackUpDataDelete()
	{
		string fullPath = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
		if (FileUtility.FileExists(fullPath))
		{
			FileUtility.DeleteFile(fullPath);
		}
	}

	/// <summary>
	/// Each file is checked before deletion, so missing files are skipped, and PlayerPrefs are
	/// cleared even when no file existed.
	/// </summary>
	public void OnUserDataDelete()
	{
		string savePath = NumberFormatter.GetSaveFilePath(GameConfig.SaveFileName);
		if (FileUtility.FileExists(savePath))
		{
			FileUtility.DeleteFile(savePath);
		}

		string userSavePath = NumberFormatter.GetSaveFilePath(GameConfig.UserSaveFileName);
		if (FileUtility.FileExists(userSavePath))
		{
			FileUtility.DeleteFile(userSavePath);
		}

		string backupPath = NumberFormatter.GetBackupFilePath(GameConfig.BackupUserSaveFileName);
		if (FileUtility.FileExists(backupPath))
		{
			FileUtility.DeleteFile(backupPath);
		}

		string tokenPath = NumberFormatter.GetSaveFilePath(GameConfig.TokenSaveFileName);
		if (FileUtility.FileExists(tokenPath))
		{
			FileUtility.DeleteFile(tokenPath);
		}

		string dataConnectPath = NumberFormatter.GetSaveFilePath(GameConfig.DataConnectSaveFileName);
		if (FileUtility.FileExists(dataConnectPath))
		{
			FileUtility.DeleteFile(dataConnectPath);
		}

		string serverPath = NumberFormatter.GetSaveFilePath(GameConfig.ServerSaveFileName);
		if (FileUtility.FileExists(serverPath))
		{
			FileUtility.DeleteFile(serverPath);
		}

		PlayerPrefsStore.DeleteAllPrefs();
	}

	private void Start()
	{
		// 起動時に呼ばれる
		UserSession.Load();
		UserSession.GetInstance().Setup();
		
		// Any other environment stays on this scene with no transition.
		if (UserSession.CurrentEnvironment == Elnotec.ServerEnvironment.Release ||
		    UserSession.CurrentEnvironment == Elnotec.ServerEnvironment.InReview)
		{
			OnTitle();
		}
	}

	private void RequestReviewStatus()
	{
		// Set before the request, so Release remains if the request fails, since the error handler
		// changes nothing.
		UserSession.CurrentEnvironment = Elnotec.ServerEnvironment.Release;

		Hashtable param = new Hashtable(){
			{"userID",UserSession.CurrentSession},
			{"appVersion",GameConfig.GetVersionString()},
			{"deviceCode",GameConfig.SharedValue}

		};

		Api.Request("common/checkInReview", param, OnCheckInReviewResponse, OnRequestError);
	}

	private void OnCheckInReviewResponse(object response)
	{
		var reader = new SettingsReader(response);
		uint reviewStatus = reader.ReadValue<uint>("in_review_status");
		UserSession.SetReviewStatus(reviewStatus);
		// A status of 1 gives InReview; any other value, such as 0 or 2, gives Release.
		if(reviewStatus == 1)
		{
			UserSession.CurrentEnvironment = Elnotec.ServerEnvironment.InReview;
		}
		else
		{
			UserSession.CurrentEnvironment = Elnotec.ServerEnvironment.Release;
		}
		
		// トップシーンへ。
		OnTitle();
	}

	/// <summary>
	/// Ends at once, so a failed request leads to no scene change.
	/// </summary>
	private IEnumerator OnRequestError()
	{
		yield break;
	}
}
