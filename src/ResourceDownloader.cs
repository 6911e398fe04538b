/*
 * Keeps an in-memory cache of per-file records, loads it from a local list file, and compares it
 * against the download list in a server manifest by version number. Entries that are new or have a
 * changed version go to a DownloadOperator on its own persistent GameObject. Each finished file is
 * saved back into the cache and appended to a list file. The version is then reported to the
 * server through Api, and the stored finishHandler is called. Every Start/Begin entry point stores
 * finishHandler, progressCallback and downloadMode before loading the cache, so one of them must
 * run before anything reaches the Notify methods or the filters. The shared cachedEntries field is
 * null until a loader or setter assigns it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using MiniJSON;
using System.IO;

public class ResourceDownloader
{
	/// <summary>
	/// SavePath, HasDllListFile and ClearDllListCache all combine this name with the download list
	/// directory, so they refer to the same file.
	/// </summary>
	private const string DllListFileName = "dllist.txt";
	/// <summary>
	/// Passed to CreateListDirectory before SaveDllListEntry or SyncCacheToFile writes to SavePath.
	/// </summary>
	private const string DllListKey = "dllist";

	/// <summary>
	/// Every Start/Begin method sets this, and it is handed unchanged to each DownloadStart call,
	/// so progress goes to whichever caller started last.
	/// </summary>
	private DownloadOperator.ProgressCallback progressCallback;

	// 状態データ格納
	private Dictionary<string, object> cachedEntries;

	/// <summary>
	/// Called with true or false by the Notify methods at the end of every chain; it stays null
	/// until a Start/Begin method runs, and a Notify before that throws NullReferenceException.
	/// </summary>
	private ResourceDownloader.FinishHandler finishHandler;
	/// <summary>
	/// Each session method overwrites this with a fresh operator, and the matching finish callback
	/// destroys that operator's GameObject; only the latest session is reachable through it.
	/// </summary>
	private DownloadOperator downloadOperator;
	/// <summary>
	/// Sent as an int in every request and checked by the report methods: Voice skips the
	/// userUpdate call, Short4 ends in failure, and Short drives the loading gauge in the session
	/// methods.
	/// </summary>
	private ResourceDownloader.DownloadMode downloadMode;

	/// <summary>
	/// The values are explicit and 7 has no name; ReportAreaVersion and ReportCardVersion compare
	/// against the cast value (DownloadMode)7, so only a caller passing that cast reaches their
	/// early-success branch.
	/// </summary>
	public enum DownloadMode
	{
		Normal = 0,
		Short = 1,
		Short2 = 2,
		Short3 = 3,
		Short4 = 4,
		Voice = 5,
		Full = 6,
		Story = 8,
		Event = 9,
	}

	public delegate void CompletionHandler (bool success);
	public delegate void FinishHandler (bool success);
	public delegate void ProgressHandler (float progress);

	/// <summary>
	/// Per-file save callback that StartBlockedSession hands to DownloadOperator; it follows the
	/// same replace-then-append pattern as SaveDllListEntry but writes to GetApiCachePath.
	/// </summary>
	private void SaveApiCacheEntry (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string key = string.Empty;

		if (data.ContainsKey ("gacha_consume_confirm_popup_get_battle")) {
			key = (string)data ["注意"];
		}

		// Replace-or-add has the same effect as a single indexer assignment; a repeated key keeps
		// only the newest record in memory.
		if (cachedEntries.ContainsKey (key)) {
			cachedEntries [key] = data;
		} else {
			cachedEntries.Add (key, data);
		}
		NumberFormatter.CreateListDirectory ("menu_prebox_btn_tab_list");

		string json = Json.Serialize (data);
		// Appends one record instead of rewriting, so the file grows by one record per saved file
		// until a full sync rewrites it.
		File.AppendAllText (GetApiCachePath (), json + "name", System.Text.Encoding.UTF8);
		NotifyApiFileSaved (GetBeginnerMenuPath ());

		// Runs only after the append; an exception from File.AppendAllText propagates and
		// onComplete is then never called.
		onComplete ();
	}

	/// <summary>
	/// LoadCacheStartup-style readers and writers locate their file through small getters like this
	/// one; StartCacheLoad reads this path and DownloadMasterData rewrites it.
	/// </summary>
	public static string GetRaidBossPath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "mst_raid_boss_id");
	}

	/// <summary>
	/// Final step after StartBlockedSession or StartStalledSession finishes. In Short4 mode it
	/// reports failure with no request. Otherwise the server call's success path reaches
	/// NotifySuccess through OnVersionReported, and its retry path goes to ReportUserUpdate instead
	/// of back to this method.
	/// </summary>
	private void ReportBlockedVersion (int version)
	{
		if (downloadMode == DownloadMode.Short4) {
			NotifyFailure ();
			return;
		}

		Hashtable parameters = new Hashtable ();
		parameters ["0000"] = UserSession.CurrentSession;
		parameters ["chapter"] = UserSession.MasterVersion;
		parameters ["title"] = version;
		parameters ["jp.clinks.lib.gcm.GcmManager"] = (int)downloadMode;
		// The lambda captures version, so the retry reports the same number that the failed call
		// carried.
		Api.RequestApiWithRetry ("name", parameters, OnVersionReported, () => RetryUserUpdateAfterBlocked (version));
	}

	/// <summary>
	/// The existence check means a missing file is simply left alone rather than passed to
	/// DeleteFile.
	/// </summary>
	public static void ClearDefaultSettingsFile ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, "option_gameoption_button_defaultsetting");
		if (FileUtility.FileExists (path)) {
			FileUtility.DeleteFile (path);
		}
	}

	/// <summary>
	/// Entry request of the file-list chain: the response goes to OnFileListReceived, then
	/// CheckChangedFiles, and failure goes to RetryFileList, which calls this method again.
	/// </summary>
	private void RequestFileList ()
	{
		Hashtable parameters = new Hashtable ();
		parameters ["userID"] = UserSession.CurrentSession;
		parameters ["masterVersion"] = UserSession.MasterVersion;
		parameters ["deviceCd"] = GameConfig.SharedValue;
		parameters ["downloadType"] = (int)downloadMode;
		Api.Request ("download/fileList", parameters, OnFileListReceived, RetryFileList);
	}

	/// <summary>
	/// onComplete and onProgress are not forwarded; the outcome arrives through whichever
	/// finishHandler the last Start/Begin method stored.
	/// </summary>
	public void HandleEventStoryRequest (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestEventStory ();
	}

	public void HandleCardSelection (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestCardList ();
	}

	/// <summary>
	/// Uses the same path as SavePath, so this is true exactly when StartCheckThenInvoke would find
	/// a file to read.
	/// </summary>
	public bool HasDllListFile ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, DllListFileName);
		return FileUtility.FileExists (path);
	}

	public static string GetMenuBadgePath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "com_btn_m_off_green");
	}

	public static void ClearHelpTransitionCache ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, "helpTransition");
		if (FileUtility.FileExists (path)) {
			FileUtility.DeleteFile (path);
		}
	}

	/// <summary>
	/// Runs when CheckFileVersions finds changed entries. In Short mode it raises the loading
	/// count, shows the gauge and enables fading, and it sets shortFlag to 1; otherwise shortFlag
	/// stays 0. SaveApiCacheEntry persists each file, and OnBlockedSessionFinished continues the
	/// chain.
	/// </summary>
	private void StartBlockedSession (string url, int version, List<object> files)
	{
		int shortFlag = 0;
		if (downloadMode == DownloadMode.Short) {
			ScreenManager.LoadingInstance.AddCount ();
			ScreenManager.LoadingInstance.ShowGauge ();
			ScreenManager.LoadingInstance.SetProgress (1350f);
			ScreenManager.FadeEnabled = true;
			shortFlag = 1;
		}

		var operatorObject = new GameObject ();
		operatorObject.name = "areaReward";
		// DontDestroyOnLoad keeps the operator object alive across scene loads, so a download
		// outlives the scene that started it.
		UnityEngine.Object.DontDestroyOnLoad (operatorObject);
		downloadOperator = operatorObject.AddComponent<DownloadOperator> ();
		// The operator receives the manifest url and version, the finish callback, the caller's
		// progress callback, the per-file save callback, the changed entries and the flag computed
		// above.
		downloadOperator.DownloadStart (
			url,
			version,
			new DownloadOperator.FinishCallback (OnBlockedSessionFinished),
			progressCallback,
			SaveApiCacheEntry,
			files, false, shortFlag);
	}

	/// <summary>
	/// Serialises every cached entry with a separator and rewrites GetBattleAtkPath in one
	/// WriteListFile call, which replaces the appended history with the current cache.
	/// </summary>
	public void StartCacheSync (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string content = string.Empty;
		// Every cached value must be a Dictionary<string, object>. The explicit cast throws
		// InvalidCastException for any other value, which can only get in through a dictionary
		// supplied via a setter or changed via a getter.
		foreach (object entry in cachedEntries.Values) {
			content += Json.Serialize ((Dictionary<string, object>)entry) + "=";
		}

		NumberFormatter.CreateListDirectory ("common_yameru");

		string path = GetBattleAtkPath ();

		NotifyFileSaved (path);

		FileUtility.WriteListFile (path,
			(FileHelper.IDataWriter writer) => {
				// ローカルファイルに書き込み
				writer.Write8 (content);
			},
			(FileHelper.FileError error) => {
				// The error callback passes the original data, not the FileError, so callers
				// cannot see why the write failed.
				onError (data);
			},
			() => {
				onComplete ();
			}, false, false, true);
	}

	/// <summary>
	/// The response goes to OnAccessTokenReceived and then CheckFileVersions. On failure
	/// RetryFileListAfterAccess sends the file-list request instead, whose response is checked by
	/// CheckChangedFiles rather than CheckFileVersions.
	/// </summary>
	private void RequestAccessToken ()
	{
		Hashtable parameters = new Hashtable ();
		parameters ["_cri"] = UserSession.CurrentSession;
		parameters ["get_item_list"] = UserSession.MasterVersion;
		parameters ["end_time"] = GameConfig.ReadSharedValueZeta ();
		parameters ["menu_prebox_name"] = (int)downloadMode;
		Api.Request ("accessToken", parameters, OnAccessTokenReceived, RetryFileListAfterAccess);
	}

	/// <summary>
	/// Per-file save callback for StartDownloadSession. It updates the cache under the entry's
	/// path, appends the entry as one JSON line to SavePath, and then calls onComplete. Entries
	/// without a path all share the single fallback key and overwrite one another.
	/// </summary>
	private void SaveDllListEntry (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string key = string.Empty;

		if (data.ContainsKey ("path")) {
			key = (string)data ["path"];
		}

		if (cachedEntries.ContainsKey (key)) {
			cachedEntries [key] = data;
		} else {
			cachedEntries.Add (key, data);
		}
		NumberFormatter.CreateListDirectory (DllListKey);

		// 保存はファイルへ
		string json = Json.Serialize (data);
		// The trailing newline keeps exactly one JSON object per line, which is what ParseDllList
		// splits on; an append never removes an older line for the same path.
		File.AppendAllText (SavePath, json + "\n", System.Text.Encoding.UTF8);
		NotifyFileSaved (SavePath);

		onComplete ();
	}

	/// <summary>
	/// Shared response handler for RequestCardList and RequestEventStory; both therefore continue
	/// into CheckCardVersions.
	/// </summary>
	private void OnCardListReceived (object response)
	{
		DownloadManifest manifest = new DownloadManifest (response);
		CheckCardVersions (manifest);
	}

	/// <summary>
	/// Runs when CheckCardVersions finds changed entries. shortFlag is 1 whether or not the mode is
	/// Short, and fading is disabled in Short mode. It finishes through the same
	/// OnBlockedSessionFinished as StartBlockedSession, but saves each file with SaveStatusEntry.
	/// </summary>
	private void StartStalledSession (string url, int version, List<object> files)
	{
		int shortFlag = 1;
		if (downloadMode == DownloadMode.Short) {
			ScreenManager.LoadingInstance.AddCount ();
			ScreenManager.LoadingInstance.ShowGauge ();
			ScreenManager.LoadingInstance.SetProgress (1810f);
			ScreenManager.FadeEnabled = false;
			shortFlag = 1;
		}

		var operatorObject = new GameObject ();
		operatorObject.name = "targetTeam";
		UnityEngine.Object.DontDestroyOnLoad (operatorObject);
		downloadOperator = operatorObject.AddComponent<DownloadOperator> ();
		downloadOperator.DownloadStart (
			url,
			version,
			new DownloadOperator.FinishCallback (OnBlockedSessionFinished),
			progressCallback,
			SaveStatusEntry,
			files, false, shortFlag);
	}

	public bool HasRootDirectory ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, ".");
		return FileUtility.FileExists (path);
	}

	/// <summary>
	/// Assigns the caller's dictionary itself, not a copy; later Save* calls mutate that same
	/// object, and any setter or loader replaces it again.
	/// </summary>
	public void SetCachedEntries (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	public void OnRequestHandled (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestAccessToken ();
	}

	/// <summary>
	/// Reporting the version starts the next request before the operator is destroyed; that
	/// request's callbacks do not touch downloadOperator.
	/// </summary>
	private void OnBlockedSessionFinished (bool success, int version)
	{
		// 次へ行くときは一個前の状態を保存
		ReportBlockedVersion (version);

		if (downloadOperator != null) {
			// Destroying the GameObject also removes its DownloadOperator component, and Unity
			// performs the destroy after the current frame's update. Afterwards the field's Unity
			// == comparison treats it as null.
			UnityEngine.Object.Destroy (downloadOperator.gameObject);
		}
	}

	/// <summary>
	/// Chain: StartCacheLoad fills the cache, then CheckCardVersions compares the given manifest.
	/// Changed entries run a StartStalledSession, and otherwise ReportUserUpdate sends the version
	/// immediately.
	/// </summary>
	public void BeginDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		// CheckCardVersions runs inside the loader's callback, so it only ever sees a non-null
		// cache.
		StartCacheLoad (() => {
			CheckCardVersions (manifest);
		});
	}

	/// <summary>
	/// An iterator body is deferred: RequestFileList runs only when the caller advances the
	/// returned enumerator, and then the iterator ends at once.
	/// </summary>
	private IEnumerator RetryFileListAfterCard ()
	{
		RequestFileList ();
		yield break;
	}

	/// <summary>
	/// Any response body is ignored; reaching this handler counts as success.
	/// </summary>
	private void OnCardVersionReported (object response)
	{
		NotifyCardSuccess ();
	}

	private IEnumerator RetryFileListAfterAccess ()
	{
		RequestFileList ();
		yield break;
	}

	public void OnFileListRequested (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestFileList ();
	}

	/// <summary>
	/// Chain step for RequestAccessToken. A non-empty change list starts StartBlockedSession; an
	/// empty one goes straight to ReportCardVersion with the manifest version.
	/// </summary>
	private void CheckFileVersions (DownloadManifest manifest)
	{
		List<object> changedFiles = FilterFileVersions (manifest.DownloadList);

		// The null check guards the call even though FilterFileVersions always returns a list; an
		// empty list means nothing to download.
		if (changedFiles != null && changedFiles.Count > 0) {
			// ゲーム更新が必要なら実行
			StartBlockedSession (manifest.Url, manifest.Version, changedFiles);
		} else {
			ReportCardVersion (manifest.Version);
		}
	}

	/// <summary>
	/// The response goes to OnCardListReceived; failure retries through RetryFileListAfterCard,
	/// which sends the file-list request rather than repeating this one.
	/// </summary>
	private void RequestCardList ()
	{
		Hashtable parameters = new Hashtable ();
		parameters ["000"] = UserSession.CurrentSession;
		parameters ["id"] = UserSession.MasterVersion;
		parameters ["chara_name"] = GameConfig.ReadSharedValuePi ();
		parameters [" MB"] = (int)downloadMode;
		Api.RequestApiWithRetry ("selected_card_id", parameters, OnCardListReceived, RetryFileListAfterCard);
	}

	/// <summary>
	/// Save callback used by StartTermsSession; it updates the cache like the other Save* methods,
	/// appends to GetBattleAtkPath and then calls onComplete.
	/// </summary>
	private void SaveBattleEntry (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string key = string.Empty;

		if (data.ContainsKey ("mst_personal_status_id")) {
			key = (string)data ["gold"];
		}

		if (cachedEntries.ContainsKey (key)) {
			cachedEntries [key] = data;
		} else {
			cachedEntries.Add (key, data);
		}
		NumberFormatter.CreateListDirectory ("skp_icon_bottle_{0}");

		// 保存はファイルへ
		string json = Json.Serialize (data);
		File.AppendAllText (GetBattleAtkPath (), json + "getCard", System.Text.Encoding.UTF8);
		NotifyDeckFileSaved (GetStatusRankPath ());

		onComplete ();
	}

	/// <summary>
	/// Session for the main file-list chain. Outside Short mode it passes shortFlag 5, and in Short
	/// mode it passes 1, resets the gauge value to 0 and enables fading. SaveDllListEntry persists
	/// each file, and OnDownloadFinished reports the version.
	/// </summary>
	private void StartDownloadSession (string url, int version, List<object> files)
	{
		int shortFlag = 5;
		if (downloadMode == DownloadMode.Short) {
			ScreenManager.LoadingInstance.AddCount ();
			ScreenManager.LoadingInstance.ShowGauge ();
			ScreenManager.LoadingInstance.GaugeValue = 0f;
			ScreenManager.FadeEnabled = true;
			shortFlag = 1;
		}

		var operatorObject = new GameObject ();
		operatorObject.name = "DownloadOperator";
		UnityEngine.Object.DontDestroyOnLoad (operatorObject);
		downloadOperator = operatorObject.AddComponent<DownloadOperator> ();
		downloadOperator.DownloadStart (
			url,
			version,
			new DownloadOperator.FinishCallback (OnDownloadFinished),
			progressCallback,
			SaveDllListEntry,
			files, false, shortFlag);
	}

	public static string GetApiCachePath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "api");
	}

	public static string GetBeginnerMenuPath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "mission_beginner_menu_title");
	}

	/// <summary>
	/// Wraps the raw response in a DownloadManifest and hands it on to CheckFileVersions.
	/// </summary>
	private void OnAccessTokenReceived (object response)
	{
		DownloadManifest manifest = new DownloadManifest (response);
		CheckFileVersions (manifest);
	}

	/// <summary>
	/// All three Notify methods and NotifySuccess just call the stored handler, so they share the
	/// rule that a Start/Begin method must have run first.
	/// </summary>
	private void NotifyFailure ()
	{
		finishHandler (false);
	}

	/// <summary>
	/// Uses the retrying Api entry; the response shares OnCardListReceived with RequestCardList,
	/// and failure falls back to RequestFileList.
	/// </summary>
	private void RequestEventStory ()
	{
		Hashtable parameters = new Hashtable ();
		parameters ["mstCharaIdList"] = UserSession.CurrentSession;
		parameters ["userID"] = UserSession.MasterVersion;
		parameters ["File Not Found."] = GameConfig.ReadSharedValuePi ();
		parameters ["0.0"] = (int)downloadMode;
		Api.RequestArmySelectWithRetry ("イベントストーリー", parameters, OnCardListReceived, RetryFileListAfterEventStory);
	}

	public bool HasSavedFile ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, "s");
		return FileUtility.FileExists (path);
	}

	/// <summary>
	/// Example: if the manifest lists paths a (version 3) and b (version 1), and the cache holds a
	/// at version 2 and b at version 1, only a is downloaded. If both matched, the list would be
	/// empty and ReportUserUpdate would send the manifest version directly.
	/// </summary>
	private void CheckChangedFiles (DownloadManifest manifest)
	{
		List<object> changedFiles = FilterChangedFiles (manifest.DownloadList);

		if (changedFiles != null && changedFiles.Count > 0) {
			// ゲーム更新が必要なら実行
			StartDownloadSession (manifest.Url, manifest.Version, changedFiles);
		} else {
			ReportUserUpdate (manifest.Version);
		}
	}

	/// <summary>
	/// Rewrites GetRaidBossPath from the whole cache, which is the file StartCacheLoad reads back.
	/// </summary>
	public void DownloadMasterData (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string content = string.Empty;
		foreach (object entry in cachedEntries.Values) {
			content += Json.Serialize ((Dictionary<string, object>)entry) + "#ffffffff";
		}

		NumberFormatter.CreateListDirectory ("maintenance");

		string path = GetRaidBossPath ();

		NotifyMasterFileSaved (path);

		FileUtility.WriteListFile (path,
			(FileHelper.IDataWriter writer) => {
				// ローカルファイルに書き込み
				writer.Write8 (content);
			},
			(FileHelper.FileError error) => {
				onError (data);
			},
			() => {
				onComplete ();
			}, false, false, true);
	}

	/// <summary>
	/// After this delete, StartCheckThenInvoke finds no file and starts from an empty cache, so
	/// every manifest entry with a path counts as changed and is downloaded again.
	/// </summary>
	public static void ClearDllListCache ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, DllListFileName);
		if (FileUtility.FileExists (path)) {
			FileUtility.DeleteFile (path);
		}
	}

	/// <summary>
	/// Same filtering rule as FilterChangedFiles: entries without the marker key are dropped,
	/// unknown keys are kept, and known keys are kept only when the compared numbers differ.
	/// </summary>
	public List<object> FilterNewBattleEntries (List<object> entries)
	{
		List<object> result = new List<object> ();
		Dictionary<string, object> cache = cachedEntries;
		foreach (Dictionary<string, object> entry in entries) {
			if (!entry.ContainsKey ("バトル選択")) {
				continue;
			}
			string key = ParamReader.GetValue<string> (entry, "battleData", null);
			if (cache.ContainsKey (key)) {
				Dictionary<string, object> cached = cache [key] as Dictionary<string, object>;
				if (ParamReader.GetValue<uint> (entry, "story_name", 0u) != ParamReader.GetValue<uint> (cached, "userName", 0u)) {
					result.Add (entry);
				}
			} else {
				result.Add (entry);
			}
		}
		return result;
	}

	/// <summary>
	/// Selects manifest entries to download. Entries without a path are skipped, a path absent from
	/// the cache is always kept, and a cached path is kept only when its file_version differs.
	/// Example: cached file_version 2 and manifest 3 means the entry is kept; 3 and 3 means it is
	/// skipped.
	/// </summary>
	public List<object> FilterChangedFiles (List<object> entries)
	{
		List<object> result = new List<object> ();
		Dictionary<string, object> cache = cachedEntries;
		// The foreach casts each element; a list item that is not a Dictionary<string, object>
		// throws InvalidCastException.
		foreach (Dictionary<string, object> entry in entries) {
			if (!entry.ContainsKey ("path")) {
				continue;
			}
			string key = ParamReader.GetValue<string> (entry, "path", null);
			if (cache.ContainsKey (key)) {
				Dictionary<string, object> cached = cache [key] as Dictionary<string, object>;
				// A missing file_version reads as 0 on either side, so two records that both lack
				// it compare equal and are skipped.
				if (ParamReader.GetValue<uint> (entry, "file_version", 0u) != ParamReader.GetValue<uint> (cached, "file_version", 0u)) {
					result.Add (entry);
				}
			} else {
				result.Add (entry);
			}
		}
		return result;
	}

	/// <summary>
	/// Main manifest-driven chain: StartCheckThenInvoke loads the cache from SavePath, then
	/// CheckChangedFiles, then either StartDownloadSession or ReportUserUpdate.
	/// </summary>
	public void StartFileDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCheckThenInvoke (() => {
			CheckChangedFiles (manifest);
		});
	}

	/// <summary>
	/// The version is reported whatever the success flag holds, and then the operator object is
	/// destroyed.
	/// </summary>
	private void OnDownloadFinished (bool success, int version)
	{
		ReportUserUpdate (version);

		if (downloadOperator != null) {
			UnityEngine.Object.Destroy (downloadOperator.gameObject);
		}
	}

	/// <summary>
	/// Loads the cache through LoadCacheThenRun and then compares with FilterTermsEntries; changed
	/// entries run StartTermsSession, and otherwise ReportAreaVersion is called.
	/// </summary>
	public void StartUserDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		LoadCacheThenRun (() => {
			CheckTermsEntries (manifest);
		});
	}

	private void NotifySuccess ()
	{
		finishHandler (true);
	}

	/// <summary>
	/// Returns the live cache reference, so changes made by the caller are seen by the filters and
	/// by later syncs.
	/// </summary>
	public Dictionary<string, object> GetCachedEntries ()
	{
		return cachedEntries;
	}

	public void SetCachedEntriesAlt (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	public static string GetStatusRankPath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "status_rank");
	}

	private void NotifyAreaSuccess ()
	{
		finishHandler (true);
	}

	/// <summary>
	/// Rewrites SavePath with one JSON line per cached entry. Example: after three appends for path
	/// a and one for b, the cache holds two keys and the rewritten file holds exactly two lines.
	/// </summary>
	public void SyncCacheToFile (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string content = string.Empty;
		foreach (object entry in cachedEntries.Values) {
			content += Json.Serialize ((Dictionary<string, object>)entry) + "\n";
		}

		NumberFormatter.CreateListDirectory (DllListKey);

		string path = SavePath;

		NotifyFileSaved (path);

		FileUtility.WriteListFile (path,
			(FileHelper.IDataWriter writer) => {
				// ローカルファイルに書き込み
				writer.Write8 (content);
			},
			(FileHelper.FileError error) => {
				onError (data);
			},
			() => {
				onComplete ();
			}, false, false, false);
	}

	public Dictionary<string, object> GetCachedEntriesB ()
	{
		return cachedEntries;
	}

	/// <summary>
	/// The cache comes from GetApiCachePath through LoadCacheStartup; RequestArmySelect's response
	/// then joins the file-list path at OnFileListReceived.
	/// </summary>
	public void StartBattleDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		LoadCacheStartup (RequestArmySelect);
	}

	/// <summary>
	/// Rebuilds the cache from SavePath text. Each non-empty line is parsed as a JSON object and
	/// stored under its path, and lines that are not objects or lack a path are ignored.
	/// </summary>
	private void ParseDllList (string text)
	{
		cachedEntries = new Dictionary<string, object> ();

		// デリミタを利用して分解
		string[] lines = text.Split ("\n".ToCharArray ());
		// Lines are read in file order, so for a path appended several times the last line wins.
		// Example: lines for x at version 1 and then version 2 leave version 2 cached.
		for (int i = 0; i < lines.Length; i++) {
			if (!string.IsNullOrEmpty (lines [i])) {
				Dictionary<string, object> entry =
					Json.Deserialize (lines [i]) as Dictionary<string, object>;

				// The as-cast yields null for a line that is not a JSON object, and such a line
				// is skipped.
				if (entry != null && entry.ContainsKey ("path")) {
					string key = ParamReader.GetValue<string> (entry, "path", null);
					cachedEntries [key] = entry;
				}
			}
		}
	}

	public void ReplaceCacheEntries (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	/// <summary>
	/// Same rule as FilterChangedFiles, but both sides default to 1 when the compared number is
	/// missing, so two records lacking it compare equal.
	/// </summary>
	public List<object> FilterFileVersions (List<object> entries)
	{
		List<object> result = new List<object> ();
		Dictionary<string, object> cache = cachedEntries;
		foreach (Dictionary<string, object> entry in entries) {
			if (!entry.ContainsKey ("00")) {
				continue;
			}
			string key = ParamReader.GetValue<string> (entry, "cad_base_skill_red", null);
			if (cache.ContainsKey (key)) {
				Dictionary<string, object> cached = cache [key] as Dictionary<string, object>;
				if (ParamReader.GetValue<uint> (entry, "back_data", 1u) != ParamReader.GetValue<uint> (cached, "gacha_union_change_popup_title", 1u)) {
					result.Add (entry);
				}
			} else {
				result.Add (entry);
			}
		}
		return result;
	}

	/// <summary>
	/// Reads GetMenuBadgePath into the cache and then calls onLoaded. A missing file, a read error
	/// or empty text all leave an empty but non-null cache, so onLoaded can always rely on
	/// cachedEntries being set.
	/// </summary>
	public void LoadCacheThenRun (Action onLoaded)
	{
		string path = GetMenuBadgePath ();
		string content = string.Empty;
		if (FileUtility.FileExists (path)) {
			FileUtility.ReadTextFile (path,
				(FileHelper.IDataReader reader) => {
					// content is shared by closure between the reader callback and the completion
					// callback, which parses it.
					content = reader.ReadAllText ();
				},
				(FileHelper.FileError error) => {
					cachedEntries = new Dictionary<string, object> ();
					onLoaded ();
				},
				() => {
					if (string.IsNullOrEmpty (content)) {
						cachedEntries = new Dictionary<string, object> ();
						onLoaded ();
					} else {
						ParseResultEntries (content);
						onLoaded ();
					}
				}, false);
		} else {
			cachedEntries = new Dictionary<string, object> ();
			onLoaded ();
		}
	}

	public Dictionary<string, object> GetCachedEntriesC ()
	{
		return cachedEntries;
	}

	/// <summary>
	/// Save callback for StartStalledSession, with the same replace-then-append pattern; it writes
	/// to GetBattleAtkPath.
	/// </summary>
	private void SaveStatusEntry (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string key = string.Empty;

		if (data.ContainsKey ("status")) {
			key = (string)data ["000000000"];
		}

		if (cachedEntries.ContainsKey (key)) {
			cachedEntries [key] = data;
		} else {
			cachedEntries.Add (key, data);
		}
		NumberFormatter.CreateListDirectory ("open_menu");

		// 保存はファイルへ
		string json = Json.Serialize (data);
		File.AppendAllText (GetBattleAtkPath (), json + "#,0", System.Text.Encoding.UTF8);
		NotifyStatusFileSaved (GetStatusRankPath ());

		onComplete ();
	}

	public static string GetBeforeExpPath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "beforeExp");
	}

	public void SetCacheEntriesC (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	/// <summary>
	/// StartCacheLoad fills the cache, then RequestAccessToken fetches a manifest, which flows into
	/// CheckFileVersions.
	/// </summary>
	public void StartUnitDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCacheLoad (RequestAccessToken);
	}

	/// <summary>
	/// Ends the terms chain: (DownloadMode)7 succeeds without a request; otherwise success goes
	/// through OnVersionReported, and the retry calls ReportUserUpdate with the same version.
	/// </summary>
	private void ReportAreaVersion (int version)
	{
		if (downloadMode == (DownloadMode)7) {
			NotifyAreaSuccess ();
			return;
		}

		Hashtable parameters = new Hashtable ();
		parameters ["end"] = UserSession.CurrentSession;
		parameters ["option_gameoption_section_se"] = UserSession.MasterVersion;
		parameters ["common/infolist"] = version;
		parameters ["id"] = (int)downloadMode;
		Api.Request ("エリアマスタは読み込まれていない", parameters, OnVersionReported, () => RetryUserUpdateAfterArea (version));
	}

	private void NotifyFileSaved (string path)
	{
	}

	private void NotifyMasterFileSaved (string path)
	{
	}

	/// <summary>
	/// Same keep-or-skip rule as the other filters, applied with this method's own key and version
	/// fields.
	/// </summary>
	public List<object> FilterTermsEntries (List<object> entries)
	{
		List<object> result = new List<object> ();
		Dictionary<string, object> cache = cachedEntries;
		foreach (Dictionary<string, object> entry in entries) {
			if (!entry.ContainsKey ("PopupTermsOfService")) {
				continue;
			}
			string key = ParamReader.GetValue<string> (entry, "beforeLevel", null);
			if (cache.ContainsKey (key)) {
				Dictionary<string, object> cached = cache [key] as Dictionary<string, object>;
				if (ParamReader.GetValue<uint> (entry, "targets", 1u) != ParamReader.GetValue<uint> (cached, "albumFlag", 0u)) {
					result.Add (entry);
				}
			} else {
				result.Add (entry);
			}
		}
		return result;
	}

	/// <summary>
	/// Same chain as StartUserDownload, except that the cache is loaded from SavePath through
	/// StartCheckThenInvoke.
	/// </summary>
	public void StartTermsDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCheckThenInvoke (() => {
			CheckTermsEntries (manifest);
		});
	}

	private void NotifyCardSuccess ()
	{
		finishHandler (true);
	}

	public bool HasLoginHash ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, "loginHash");
		return FileUtility.FileExists (path);
	}

	/// <summary>
	/// Rewrites GetMenuBadgePath, the file LoadCacheThenRun reads, from the entire cache.
	/// </summary>
	public void SyncDeckCache (Dictionary<string, object> data, Action onComplete, Action<object> onError)
	{
		string content = string.Empty;
		foreach (object entry in cachedEntries.Values) {
			content += Json.Serialize ((Dictionary<string, object>)entry) + "deckID";
		}

		NumberFormatter.CreateListDirectory ("none scene");

		string path = GetMenuBadgePath ();

		NotifyDeckFileSaved (path);

		FileUtility.WriteListFile (path,
			(FileHelper.IDataWriter writer) => {
				// ローカルファイルに書き込み
				writer.Write8 (content);
			},
			(FileHelper.FileError error) => {
				onError (data);
			},
			() => {
				onComplete ();
			}, false, true, true);
	}

	/// <summary>
	/// Deferred like the other retry iterators; it runs ReportUserUpdate only when advanced, not
	/// ReportAreaVersion again.
	/// </summary>
	private IEnumerator RetryUserUpdateAfterArea (int version)
	{
		ReportUserUpdate (version);
		yield break;
	}

	public void SetCacheEntriesD (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	private void NotifyApiFileSaved (string path)
	{
	}

	/// <summary>
	/// Shared by BeginDownload, StartFileVersionDownload and OnCardListReceived. Changed entries
	/// start StartStalledSession, and otherwise ReportUserUpdate sends the manifest version.
	/// </summary>
	private void CheckCardVersions (DownloadManifest manifest)
	{
		List<object> changedFiles = FilterFileVersions (manifest.DownloadList);

		if (changedFiles != null && changedFiles.Count > 0) {
			// ゲーム更新が必要なら実行
			StartStalledSession (manifest.Url, manifest.Version, changedFiles);
		} else {
			ReportUserUpdate (manifest.Version);
		}
	}

	public void SetCacheEntriesE (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	/// <summary>
	/// StartHelpDownload: LoadCacheStartup loads the cache, then RequestCardList fetches a manifest
	/// that OnCardListReceived passes to CheckCardVersions.
	/// </summary>
	public void StartHelpDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		LoadCacheStartup (RequestCardList);
	}

	public Dictionary<string, object> GetCachedEntriesD ()
	{
		return cachedEntries;
	}

	/// <summary>
	/// Loader for SavePath, parsed by ParseDllList. It has the same fallbacks as LoadCacheThenRun,
	/// so onLoaded always runs with a non-null cache.
	/// </summary>
	public void StartCheckThenInvoke (Action onLoaded)
	{
		string path = SavePath;
		string content = string.Empty;
		if (FileUtility.FileExists (path)) {
			FileUtility.ReadTextFile (path,
				(FileHelper.IDataReader reader) => {
					content = reader.ReadAllText ();
				},
				(FileHelper.FileError error) => {
					cachedEntries = new Dictionary<string, object> ();
					onLoaded ();
				},
				() => {
					if (string.IsNullOrEmpty (content)) {
						cachedEntries = new Dictionary<string, object> ();
						onLoaded ();
					} else {
						ParseDllList (content);
						onLoaded ();
					}
				}, false);
		} else {
			cachedEntries = new Dictionary<string, object> ();
			onLoaded ();
		}
	}

	public static void ClearResultLvupCache ()
	{
		string path = Path.Combine (NumberFormatter.DownloadListDirectory, "result_lvup_upbp_info");
		if (FileUtility.FileExists (path)) {
			FileUtility.DeleteFile (path);
		}
	}

	public static string GetBattleAtkPath ()
	{
		return Path.Combine (NumberFormatter.DownloadListDirectory, "ef_battle_atk_op_{0}{1}");
	}

	private void OnUserUpdateReported (object response)
	{
		NotifySuccess ();
	}

	private void NotifyStatusFileSaved (string path)
	{
	}

	public void OnEventRaidRequest (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestFileList ();
	}

	/// <summary>
	/// Loads from SavePath, then RequestArmySelect, whose manifest is checked by CheckChangedFiles.
	/// </summary>
	public void StartMenuDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCheckThenInvoke (RequestArmySelect);
	}

	/// <summary>
	/// Ends the access-token chain when nothing changed: (DownloadMode)7 succeeds locally;
	/// otherwise success goes through OnCardVersionReported, and the retry falls back to
	/// ReportUserUpdate.
	/// </summary>
	private void ReportCardVersion (int version)
	{
		if (downloadMode == (DownloadMode)7) {
			NotifyCardSuccess ();
			return;
		}

		Hashtable parameters = new Hashtable ();
		parameters ["battlemenu_ereainfo_mission"] = UserSession.CurrentSession;
		parameters ["bgm_play"] = UserSession.MasterVersion;
		parameters ["retryFlag"] = version;
		parameters ["option_sns_message2"] = (int)downloadMode;
		Api.Request ("card_stand/ca_stand_", parameters, OnCardVersionReported, () => RetryUserUpdateAfterCard (version));
	}

	public void StartFileVersionDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		LoadCacheThenRun (() => {
			CheckCardVersions (manifest);
		});
	}

	public Dictionary<string, object> GetCachedEntriesE ()
	{
		return cachedEntries;
	}

	/// <summary>
	/// Retry for ReportUserUpdate itself. Each failed attempt passes a new iterator that repeats
	/// the same request with the same captured version.
	/// </summary>
	private IEnumerator RetryUserUpdate (int version)
	{
		ReportUserUpdate (version);
		yield break;
	}

	/// <summary>
	/// Session for the terms chain. shortFlag is 6 outside Short mode and 1 in Short mode, fading
	/// is disabled in Short mode, SaveBattleEntry persists files, and OnTermsSessionFinished
	/// reports.
	/// </summary>
	private void StartTermsSession (string url, int version, List<object> files)
	{
		int shortFlag = 6;
		if (downloadMode == DownloadMode.Short) {
			ScreenManager.LoadingInstance.AddCount ();
			ScreenManager.LoadingInstance.ShowGauge ();
			ScreenManager.LoadingInstance.SetProgress (1979f);
			ScreenManager.FadeEnabled = false;
			shortFlag = 1;
		}

		var operatorObject = new GameObject ();
		operatorObject.name = "gacha/gachaList";
		UnityEngine.Object.DontDestroyOnLoad (operatorObject);
		downloadOperator = operatorObject.AddComponent<DownloadOperator> ();
		downloadOperator.DownloadStart (
			url,
			version,
			new DownloadOperator.FinishCallback (OnTermsSessionFinished),
			progressCallback,
			SaveBattleEntry,
			files, false, shortFlag);
	}

	public void OnRequestHandledB (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestCardList ();
	}

	private IEnumerator RetryFileList ()
	{
		RequestFileList ();
		yield break;
	}

	public Dictionary<string, object> GetCachedEntriesF ()
	{
		return cachedEntries;
	}

	public void StartEventDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCheckThenInvoke (RequestFileList);
	}

	public void SetCacheEntriesF (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	/// <summary>
	/// The response is checked by CheckChangedFiles through OnFileListReceived; failure retries
	/// with RequestFileList rather than this request.
	/// </summary>
	private void RequestArmySelect ()
	{
		Hashtable parameters = new Hashtable ();
		parameters ["path"] = UserSession.CurrentSession;
		parameters ["select_army_id"] = UserSession.MasterVersion;
		parameters ["Last collect delta:"] = GameConfig.ReadSharedValueXi ();
		parameters ["atkSeNo"] = (int)downloadMode;
		Api.Request ("Start", parameters, OnFileListReceived, RetryFileListAfterCard);
	}

	public void SetCacheEntriesG (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	/// <summary>
	/// Recomputed on each access from the download list directory, so it follows any change to that
	/// directory.
	/// </summary>
	public static string SavePath {
		get {
			return Path.Combine (NumberFormatter.DownloadListDirectory, DllListFileName);
		}
	}

	/// <summary>
	/// Shared by StartUserDownload, StartTermsDownload and StartCardDownload. A non-empty change
	/// list starts StartTermsSession, and otherwise ReportAreaVersion is called.
	/// </summary>
	private void CheckTermsEntries (DownloadManifest manifest)
	{
		List<object> changedFiles = FilterTermsEntries (manifest.DownloadList);

		if (changedFiles != null && changedFiles.Count > 0) {
			// ゲーム更新が必要なら実行
			StartTermsSession (manifest.Url, manifest.Version, changedFiles);
		} else {
			ReportAreaVersion (manifest.Version);
		}
	}

	public void OnEventRequestB (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestEventStory ();
	}

	/// <summary>
	/// Filters with FilterFileVersions but downloads through StartDownloadSession, so the files are
	/// saved by SaveDllListEntry into SavePath.
	/// </summary>
	private void CheckFileListVersions (DownloadManifest manifest)
	{
		List<object> changedFiles = FilterFileVersions (manifest.DownloadList);

		if (changedFiles != null && changedFiles.Count > 0) {
			// ゲーム更新が必要なら実行
			StartDownloadSession (manifest.Url, manifest.Version, changedFiles);
		} else {
			ReportUserUpdate (manifest.Version);
		}
	}

	/// <summary>
	/// Reports the version before destroying the operator, as the other finish callbacks do.
	/// </summary>
	private void OnTermsSessionFinished (bool success, int version)
	{
		ReportAreaVersion (version);

		if (downloadOperator != null) {
			UnityEngine.Object.Destroy (downloadOperator.gameObject);
		}
	}

	public void StartMenuDownloadB (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		LoadCacheThenRun (RequestEventStory);
	}

	/// <summary>
	/// Loader for GetRaidBossPath using ParseTipsEntries. It has the same fallback branches as the
	/// other loaders; only its final flag to ReadTextFile differs from LoadCacheThenRun's.
	/// </summary>
	public void StartCacheLoad (Action onLoaded)
	{
		string path = GetRaidBossPath ();
		string content = string.Empty;
		if (FileUtility.FileExists (path)) {
			FileUtility.ReadTextFile (path,
				(FileHelper.IDataReader reader) => {
					content = reader.ReadAllText ();
				},
				(FileHelper.FileError error) => {
					cachedEntries = new Dictionary<string, object> ();
					onLoaded ();
				},
				() => {
					if (string.IsNullOrEmpty (content)) {
						cachedEntries = new Dictionary<string, object> ();
						onLoaded ();
					} else {
						ParseTipsEntries (content);
						onLoaded ();
					}
				}, true);
		} else {
			cachedEntries = new Dictionary<string, object> ();
			onLoaded ();
		}
	}

	/// <summary>
	/// StartCacheLoad fills the cache, then RequestEventStory fetches a manifest that goes through
	/// OnCardListReceived to CheckCardVersions.
	/// </summary>
	public void StartOverviewDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCacheLoad (RequestEventStory);
	}

	public void OnRequestHandledC (ResourceDownloader.CompletionHandler onComplete, ResourceDownloader.ProgressHandler onProgress)
	{
		RequestCardList ();
	}

	private IEnumerator RetryFileListAfterEventStory ()
	{
		RequestFileList ();
		yield break;
	}

	public void SetCacheEntriesH (Dictionary<string, object> entries)
	{
		cachedEntries = entries;
	}

	public void StartCardDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCheckThenInvoke (() => {
			CheckTermsEntries (manifest);
		});
	}

	/// <summary>
	/// Last server step of most chains. Example: in Voice mode (5) it calls NotifySuccess with no
	/// request; in Normal mode (0) it posts download/userUpdate with this version and downloadType
	/// 0, and on success OnUserUpdateReported calls NotifySuccess.
	/// </summary>
	private void ReportUserUpdate (int version)
	{
		if (downloadMode == DownloadMode.Voice) {
			NotifySuccess ();
			return;
		}

		Hashtable parameters = new Hashtable ();
		parameters ["userID"] = UserSession.CurrentSession;
		parameters ["masterVersion"] = UserSession.MasterVersion;
		parameters ["downloadVersion"] = version;
		parameters ["downloadType"] = (int)downloadMode;
		// Failure keeps retrying through RetryUserUpdate with no limit in this class, so
		// finishHandler is reached only on success or in Voice mode.
		Api.Request ("download/userUpdate", parameters, OnUserUpdateReported, () => RetryUserUpdate (version));
	}

	private void OnVersionReported (object response)
	{
		NotifySuccess ();
	}

	/// <summary>
	/// Builds a fresh cache from text split into parts. String.Split with a char array treats each
	/// character as its own delimiter, and parts that are not JSON objects or lack the marker key
	/// are dropped.
	/// </summary>
	private void ParseTipsEntries (string text)
	{
		cachedEntries = new Dictionary<string, object> ();

		// デリミタを利用して分解
		string[] parts = text.Split ("tipsType".ToCharArray ());
		for (int i = 0; i < parts.Length; i++) {
			if (!string.IsNullOrEmpty (parts [i])) {
				Dictionary<string, object> entry =
					Json.Deserialize (parts [i]) as Dictionary<string, object>;

				if (entry != null && entry.ContainsKey ("mstMainStoryID")) {
					string key = ParamReader.GetValue<string> (entry, "user_name", null);
					cachedEntries [key] = entry;
				}
			}
		}
	}

	public void StartTipsDownload (ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCacheLoad (RequestArmySelect);
	}

	/// <summary>
	/// Same rebuild pattern as ParseTipsEntries with its own delimiters and keys; it is used by
	/// both LoadCacheThenRun and LoadCacheStartup.
	/// </summary>
	private void ParseResultEntries (string text)
	{
		cachedEntries = new Dictionary<string, object> ();

		// デリミタを利用して分解
		string[] parts = text.Split ("00".ToCharArray ());
		for (int i = 0; i < parts.Length; i++) {
			if (!string.IsNullOrEmpty (parts [i])) {
				Dictionary<string, object> entry =
					Json.Deserialize (parts [i]) as Dictionary<string, object>;

				if (entry != null && entry.ContainsKey ("result")) {
					string key = ParamReader.GetValue<string> (entry, "MenuPrefabs/TroopItemMiniPvp", null);
					cachedEntries [key] = entry;
				}
			}
		}
	}

	public Dictionary<string, object> GetCachedEntriesG ()
	{
		return cachedEntries;
	}

	private IEnumerator RetryUserUpdateAfterBlocked (int version)
	{
		ReportUserUpdate (version);
		yield break;
	}

	/// <summary>
	/// Loader for GetApiCachePath, parsed by ParseResultEntries, with the same fallbacks as the
	/// other loaders.
	/// </summary>
	public void LoadCacheStartup (Action onLoaded)
	{
		string path = GetApiCachePath ();
		string content = string.Empty;
		if (FileUtility.FileExists (path)) {
			FileUtility.ReadTextFile (path,
				(FileHelper.IDataReader reader) => {
					content = reader.ReadAllText ();
				},
				(FileHelper.FileError error) => {
					cachedEntries = new Dictionary<string, object> ();
					onLoaded ();
				},
				() => {
					if (string.IsNullOrEmpty (content)) {
						cachedEntries = new Dictionary<string, object> ();
						onLoaded ();
					} else {
						ParseResultEntries (content);
						onLoaded ();
					}
				}, true);
		} else {
			cachedEntries = new Dictionary<string, object> ();
			onLoaded ();
		}
	}

	/// <summary>
	/// Response handler for RequestFileList and RequestArmySelect; both continue into
	/// CheckChangedFiles.
	/// </summary>
	private void OnFileListReceived (object response)
	{
		DownloadManifest manifest = new DownloadManifest (response);
		CheckChangedFiles (manifest);
	}

	/// <summary>
	/// StartCacheLoad loads the cache, then CheckFileListVersions compares the given manifest and
	/// either starts StartDownloadSession or calls ReportUserUpdate.
	/// </summary>
	public void StartFileListDownload (DownloadManifest manifest, ResourceDownloader.FinishHandler onFinish, DownloadOperator.ProgressCallback onProgress, ResourceDownloader.DownloadMode mode = ResourceDownloader.DownloadMode.Normal)
	{
		finishHandler = onFinish;
		progressCallback = onProgress;
		downloadMode = mode;
		StartCacheLoad (() => {
			CheckFileListVersions (manifest);
		});
	}

	private void NotifyDeckFileSaved (string path)
	{
	}

	/// <summary>
	/// Deferred retry for ReportCardVersion that reports through ReportUserUpdate with the captured
	/// version.
	/// </summary>
	private IEnumerator RetryUserUpdateAfterCard (int version)
	{
		ReportUserUpdate (version);
		yield break;
	}
}
