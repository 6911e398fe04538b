/*
 * Downloads one asset, keeps its bytes in memory, then writes them to a local file. The
 * constructor reads "kind" and "path" from the parameter dictionary and splits the path into
 * Directory and FileName. StartNewDownload sends a server request under a fresh id. On success,
 * OnDownloaded stores the response bytes in Data and calls onDownloaded. One of the StartLoading
 * variants should be called only after that, because each load path notifies success without
 * writing anything when Data is still null. The load paths differ in which substrings they strip
 * from Directory, which paths trigger NumberFormatter.TransformData, and which flags they pass to
 * FileUtility.WriteFile.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class DownloadRequest {



	public Dictionary<string, object> Parameters;
	
	public enum DataFormat {
		TextData = 1,
		BinaryData = 2
	}
	
	public int Category;
	public string BaseUrl;
	
	private int kind;
	
	private string assetPath;
	
	public string Directory;
	
	public string FileName;
	
	private Action<DownloadRequest> onDownloaded;
	
	private Action<float> onProgress;
	
	private Action<DownloadRequest> onDownloadError;
	
	public string ContentText;
	
	public byte[] Data;
	
	private Action<DownloadRequest> onLoaded;
	
	private Action<DownloadRequest> onLoadError;
	
	/// <summary>
	/// Holds the last absolute progress value, so ReportProgress can send only the increase: a
	/// previous 0.25 and a current 1.0 report 0.75.
	/// </summary>
	public float LastProgress;

	/// <summary>
	/// Holds the ids of sent requests. NextRequestId skips any id still present here, and
	/// RemoveRequest is handed to Server.Request to delete an id.
	/// </summary>
	private Dictionary<uint, bool> activeRequests = new Dictionary<uint, bool>();
	
	private uint lastRequestId;

	public DownloadRequest(int category, string baseUrl, Dictionary<string, object> parameters, Action<DownloadRequest> onDownloaded, Action<float> onProgress, Action<DownloadRequest> onDownloadError)
	{
		this.Category = category;
		this.BaseUrl = baseUrl;
		this.Parameters = parameters;
		this.kind = ParamReader.GetValue<int>(parameters, "kind", 0);
		// If the parameters lack "path", assetPath is null, and Path.GetDirectoryName and
		// GetFileName then return null.
		this.assetPath = ParamReader.GetValue<string>(parameters, "path", null);
		this.Directory = Path.GetDirectoryName(assetPath);
		this.FileName = Path.GetFileName(assetPath);
		this.onDownloaded = onDownloaded;
		this.onProgress = onProgress;
		this.onDownloadError = onDownloadError;
		
		// Data stays null until OnDownloaded fills it.
		this.ContentText = string.Empty;
		this.Data = null; // byte[]
	}
	
	public void StartNewDownload() {
		uint requestId = NextRequestId(); // request id
		activeRequests[requestId] = false;
		SendRequest(requestId);
	}

	public void StartNewDownloadAlt() {
		uint requestId = NextRequestId(); // request id
		activeRequests[requestId] = false;
		SendRequest(requestId);
	}

	/// <summary>
	/// Increments the counter and then skips ids still in use: with 5 active and lastRequestId at
	/// 4, it returns 6.
	/// </summary>
	private uint NextRequestId() {
		lastRequestId ++;
		while(activeRequests.ContainsKey(lastRequestId)) {
			lastRequestId ++;
		}
		return lastRequestId;
	}
	
	private void RemoveRequest(uint requestId) {
		activeRequests.Remove(requestId);
	}
	
	/// <summary>
	/// This test and the four below check the current Directory, which a load step may already have
	/// rewritten, for either of two fixed substrings.
	/// </summary>
	public bool ContainsPromptText() {
		if (this.Directory.Contains("入力してください") || this.Directory.Contains("totalPower")) {
			return true;
		}
		return false;
	}
	
	public bool HasSoundOrMoviePath() {
		if (this.Directory.Contains("/sound") || this.Directory.Contains("/movie")) {
			return true;
		}
		return false;
	}
	
	public bool ContainsCreditText() {
		if (this.Directory.Contains("option_menu_button_credit") || this.Directory.Contains("store_product_id")) {
			return true;
		}
		return false;
	}
	
	public bool HasEndTime() {
		if (this.Directory.Contains("end_time") || this.Directory.Contains("menu_prebox_list_subtitle")) {
			return true;
		}
		return false;
	}
	
	public bool HasUserIdText() {
		if (this.Directory.Contains("card_eye_pos") || this.Directory.Contains("userID")) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Release download data
	/// </summary>
	public void ResetContent() {
		// Unlike the constructor, this leaves ContentText null rather than empty.
		this.ContentText = null;
		this.Data = null; // byte[]
	}
	
	/// <summary>
	/// Release download data
	/// </summary>
	public void ClearContentFinal() {
		this.ContentText = null;
		this.Data = null; // byte[]
	}
	
	/// <summary>
	/// Release download data
	/// </summary>
	public void ClearContent() {
		this.ContentText = null;
		this.Data = null; // byte[]
	}
	
	/// <summary>
	/// Removes every occurrence of each substring in turn, so each replacement works on the result
	/// of the one before.
	/// </summary>
	private string StripLoadPath(string path) {
		path = path.Replace("sale_item_count", string.Empty);
		path = path.Replace("playerID", string.Empty);
		path = path.Replace("userNickname", string.Empty);
		return path;
	}
	
	private string StripNoDelayPath(string path) {
		path = path.Replace("raid_boss_image", string.Empty);
		path = path.Replace("common/userRegist", string.Empty);
		path = path.Replace("color", string.Empty);
		return path;
	}
	
	/// <summary>
	/// Stores the callbacks before Load runs, because Load may call them immediately.
	/// </summary>
	public void StartLoading(Action<DownloadRequest> onLoaded, Action<DownloadRequest> onLoadError) {
		this.onLoaded = onLoaded;
		this.onLoadError = onLoadError;
		Load();
	}

	private void Load() {
		// Without downloaded bytes, this reports success without writing a file.
		if (Data == null) { // no file
			NotifyLoaded();
			return;
		}
		// Directory is overwritten in place, so the predicates and any later load see the stripped
		// value.
		Directory = StripLoadPath(Directory);
		NumberFormatter.EnsureDirectory(Directory);
		string path = NumberFormatter.GetLocalPath(FileName, Directory);
		
		// The transform runs only when the full local path contains either substring.
		if (path.Contains("yellow") || path.Contains("eventstory_non_text")) {
			this.Data = NumberFormatter.TransformData(this.Data);
		}
		
		// write to destination file
		FileUtility.WriteFile(path, WriteData, OnWriteError, NotifyLoaded, false, true, false);
		// Runs right after WriteFile returns, whether or not the write succeeded, and its body is
		// empty.
		OnWritten(path);
	}
	private void WriteData(FileHelper.IDataWriter writer) {
		// Data is cleared after writing, so a repeated load takes the no-file branch and only
		// notifies.
		writer.Write18(Data);
		writer = null;
		Data = null; // byte[]
	}
	private void OnWritten(string path) {
	}
	
	/// <summary>
	/// The error details are dropped; only this request is passed to onLoadError.
	/// </summary>
	private void OnWriteError(FileHelper.FileError error) {
		if (onLoadError != null) {
			onLoadError(this);
		}
	}
	
	public void StartLoadingNoDelayAlt(Action<DownloadRequest> onLoaded, Action<DownloadRequest> onLoadError) {
		this.onLoaded = onLoaded;
		this.onLoadError = onLoadError;
		LoadNoDelay();
	}
	
	public void StartLoadingNoDelay(Action<DownloadRequest> onLoaded, Action<DownloadRequest> onLoadError) {
		this.onLoaded = onLoaded;
		this.onLoadError = onLoadError;
		LoadNoDelay();
	}

	/// <summary>
	/// Works like Load but with its own strip list and trigger substrings, and passes true as the
	/// last WriteFile flag.
	/// </summary>
	private void LoadNoDelay() {
		if (Data == null) { // no file
			NotifyLoadedEmpty();
			return;
		}
		Directory = StripNoDelayPath(Directory);
		NumberFormatter.EnsureDirectory(Directory);
		string path = NumberFormatter.GetLocalPath(FileName, Directory);
		
		if (path.Contains("ReadFile") || path.Contains("limitFlg")) {
			this.Data = NumberFormatter.TransformData(this.Data);
		}
		
		// write to destination file
		FileUtility.WriteFile(path, WriteDataNoDelay, OnWriteErrorNoDelay, NotifyLoaded, false, true, true);
		OnWrittenNoDelay(path);
	}
	private void WriteDataNoDelay(FileHelper.IDataWriter writer) {
		writer.Write18(Data);
		writer = null;
		Data = null; // byte[]
	}
	private void OnWrittenNoDelay(string path) {
	}
	private void OnWriteErrorNoDelay(FileHelper.FileError error) {
		if (onLoadError != null) {
			onLoadError(this);
		}
	}
	
	public void StartLoadingWithSound(Action<DownloadRequest> onLoaded, Action<DownloadRequest> onLoadError) {
		this.onLoaded = onLoaded;
		this.onLoadError = onLoadError;
		LoadWithSound();
	}

	/// <summary>
	/// Shared by StartLoadingWithSound and StartLoadingSound; passes true as the first WriteFile
	/// flag.
	/// </summary>
	private void LoadWithSound() {
		if (Data == null) { // no file
			NotifyLoaded();
			return;
		}
		Directory = StripPlatformPath(Directory);
		NumberFormatter.EnsureDirectory(Directory);
		string path = NumberFormatter.GetLocalPath(FileName, Directory);

		if (path.Contains("/sound") || path.Contains("/movie")) {
			this.Data = NumberFormatter.TransformData(this.Data);
		}
		
		// write to destination file
		FileUtility.WriteFile(path, WriteDataWithSound, OnWriteErrorWithSound, NotifyLoaded, true, true, false);
		OnWrittenWithSound(path);
	}
	private void WriteDataWithSound(FileHelper.IDataWriter writer) {
		writer.Write18(Data);
		writer = null;
		Data = null; // byte[]
	}
	private void OnWrittenWithSound(string path) {
	}
	private void OnWriteErrorWithSound(FileHelper.FileError error) {
		if (onLoadError != null) {
			onLoadError(this);
		}
	}
	
	public void StartLoadingSound(Action<DownloadRequest> onLoaded, Action<DownloadRequest> onLoadError) {
		this.onLoaded = onLoaded;
		this.onLoadError = onLoadError;
		LoadWithSound();
	}
	
	private void NotifyLoaded() {
		if (onLoaded != null) {
			onLoaded(this);
		}
	}
	
	/// <summary>
	/// Behaves the same as NotifyLoaded.
	/// </summary>
	private void NotifyLoadedEmpty() {
		if (onLoaded != null) {
			onLoaded(this);
		}
	}
	
	private void ReportProgress(WWW request) {
		if (onProgress != null) {
			onProgress((float)(request.progress - LastProgress));
		}
		LastProgress = request.progress;
		request = null;
	}
	
	/// <summary>
	/// The request name joins the id and file name, so id 3 with "c.png" gives "download_3_c.png".
	/// BaseUrl and assetPath are joined with no separator, and caching is off.
	/// </summary>
	private void SendRequest(uint requestId) {
		string requestName = "download_" + requestId + "_" + FileName;
		bool useCache = false;
		Server.Request(BaseUrl + assetPath, null, RemoveRequest, OnDownloaded, null, OnDownloadError, false, requestId, useCache, requestName);
	}
	
	/// <summary>
	/// Progress is reported before Data takes the response bytes.
	/// </summary>
	private void OnDownloaded(WWW request) {
		ReportProgress(request);
		this.Data = request.bytes;
		if (onDownloaded != null) {
			onDownloaded(this);
		}
		request = null;
	}
	
	/// <summary>
	/// As an iterator, its body runs only when the caller advances it, and the error string is not
	/// passed on.
	/// </summary>
	private IEnumerator OnDownloadError(string error) {
		if (this.onDownloadError != null) {
			this.onDownloadError(this);
		}
		yield return null;
	}
	
	/// <summary>
	/// Each platform segment is removed wherever it appears: "assets/ios/img" becomes "assets/img".
	/// </summary>
	private string StripPlatformPath(string path) {
		path = path.Replace("/common", string.Empty);
		path = path.Replace("/and", string.Empty);
		path = path.Replace("/ios", string.Empty);
		return path;
	}
}
