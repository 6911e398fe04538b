/*
 * Downloads a list of items with a cap on how many run at once, then hands each finished download
 * to a caller-supplied handler, one at a time. Update drives everything each frame: it starts
 * retries and new downloads, moves one downloaded request into loading, and passes loaded requests
 * to the handler. Requests move through retryRequests or pendingItems, then active downloads, then
 * downloadedRequests, then preparedRequests, until the handler calls OnProcessed. Any time free
 * storage drops below the threshold, all new work stops and a retry popup is shown until space is
 * freed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DownloadOperator : MonoBehaviour
{
	public delegate void FinishCallback(bool success, int downloadId);

	public delegate void ProgressCallback(float progress);

	/// <summary>
	/// The handler must call onComplete when it finishes with an item, or call onRetry with data to
	/// run the handler again on that data.
	/// </summary>
	public delegate void DataRequestHandler(Dictionary<string, object> data, Action onComplete, Action<object> onRetry);

	private string downloadUrl;

	private int downloadId;

	private int activeCount;

	private int totalCount;

	private int nextRequestIndex;

	/// <summary>
	/// This is the caller's list object, not a copy, so items are removed from it as their
	/// downloads start.
	/// </summary>
	private List<object> pendingItems;

	private int completedCount;

	private List<DownloadRequest> retryRequests;

	/// <summary>
	/// Ensures only one downloaded request is being loaded or handled at a time.
	/// </summary>
	private bool isProcessing;

	private List<DownloadRequest> downloadedRequests;

	private List<DownloadRequest> preparedRequests;

	private FinishCallback onFinish;

	private ProgressCallback onProgress;

	private DataRequestHandler dataHandler;

	private bool trackPartialProgress;

	private float currentProgressSum;

	/// <summary>
	/// currentProgressSum can fall when a request is retried, but maxProgressSum keeps its peak, so
	/// reported progress never moves backward.
	/// </summary>
	private float maxProgressSum;

	private bool isStorageShort;

	private int maxConcurrent = 5;

	private static readonly int RequiredStorageMB = 300;

	private float progress;

	/// <summary>
	/// Puts the request back in the download retry queue and clears isProcessing so Update can load
	/// the next downloaded request.
	/// </summary>
	private void OnPrepareError(DownloadRequest request)
	{
		isProcessing = false;
		retryRequests.Add(request);
		activeCount--;
	}

	/// <summary>
	/// Retries fill free slots before new items do, and storage is checked before each start. For
	/// example, with maxConcurrent 5, activeCount 3 and one retry queued, the retry starts
	/// (activeCount becomes 4), and the second loop then starts at 4 and adds one new item.
	/// </summary>
	private void StartPendingDownloads()
	{
		if (activeCount >= maxConcurrent)
		{
			return;
		}
		// If the item list starts empty, totalCount is 0, so the first Update reports progress 1
		// and finishes.
		if (completedCount >= totalCount)
		{
			if (onProgress != null)
			{
				onProgress(1f);
			}
			Finish(success: true);
		}
		else
		{
			if (pendingItems.Count <= 0 && retryRequests.Count <= 0)
			{
				return;
			}
			for (int i = activeCount; i < maxConcurrent; i++)
			{
				if (retryRequests.Count <= 0)
				{
					break;
				}
				CheckStorage();
				if (isStorageShort)
				{
					break;
				}
				DownloadRequest retryRequest = retryRequests[0];
				RetryRequest(retryRequest);
				retryRequests.RemoveAt(0);
				activeCount++;
			}
			for (int j = activeCount; j < maxConcurrent; j++)
			{
				if (pendingItems.Count <= 0)
				{
					break;
				}
				CheckStorage();
				if (isStorageShort)
				{
					break;
				}
				DownloadRequest newRequest = new DownloadRequest(nextRequestIndex, downloadUrl, (Dictionary<string, object>)pendingItems[0], OnDownloaded, trackPartialProgress ? OnProgress : ((Action<float>)null), OnDownloadError);
				newRequest.StartNewDownload();
				pendingItems.RemoveAt(0);
				nextRequestIndex++;
				activeCount++;
			}
		}
	}

	private void OnDownloaded(DownloadRequest request)
	{
		downloadedRequests.Add(request);
	}

	/// <summary>
	/// Only sets up state. Downloads begin on the next Update, and activeCount and nextRequestIndex
	/// are not reset here.
	/// </summary>
	public void DownloadStart(string url, int id, FinishCallback finishCallback, ProgressCallback progressCallback, DataRequestHandler requestHandler, List<object> items, bool partialProgress = false, int concurrency = 5)
	{
		maxConcurrent = concurrency;
		downloadUrl = url;
		downloadId = id;
		onFinish = finishCallback;
		onProgress = progressCallback;
		dataHandler = requestHandler;
		pendingItems = items;
		totalCount = pendingItems.Count;
		completedCount = 0;
		currentProgressSum = 0f;
		maxProgressSum = currentProgressSum;
		trackPartialProgress = partialProgress;
		retryRequests = new List<DownloadRequest>();
		isProcessing = false;
		downloadedRequests = new List<DownloadRequest>();
		preparedRequests = new List<DownloadRequest>();
		isStorageShort = false;
		if (onProgress != null)
		{
			onProgress(maxProgressSum);
		}
	}

	private void RetryRequest(DownloadRequest request)
	{
		// Removes the failed attempt's progress so that the new attempt's progress is not counted
		// twice.
		currentProgressSum -= request.LastProgress;
		DownloadRequest newRequest = new DownloadRequest(request.Category, request.BaseUrl, request.Parameters, OnDownloaded, trackPartialProgress ? OnProgress : ((Action<float>)null), OnDownloadError);
		newRequest.StartNewDownload();
	}

	private void OnProcessed()
	{
		activeCount--;
		isProcessing = false;
		// This is the only place completedCount increases, so finishing depends on every item
		// reaching the handler's onComplete.
		completedCount++;
		ReportProgress();
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
	}

	private void ReportProgress()
	{
		if (onProgress != null)
		{
			progress = 0f;
			if (trackPartialProgress && totalCount != 0)
			{
				// For example, with totalCount 4 and maxProgressSum 1.5, the reported progress is
				// 0.375.
				progress = maxProgressSum / (float)totalCount;
			}
			else if (totalCount != 0)
			{
				progress = (float)completedCount / (float)totalCount;
			}
			onProgress(progress);
		}
	}

	private void RetryDataHandler(object data)
	{
		// Passes itself as onRetry, so the handler can retry the same item any number of times.
		dataHandler((Dictionary<string, object>)data, OnProcessed, RetryDataHandler);
	}

	private void OnRetryStorage(Action closePopup)
	{
		closePopup();
		CheckStorage();
	}

	private void Update()
	{
		if (isStorageShort)
		{
			ShowStorageShortPopup();
			return;
		}
		StartPendingDownloads();
		if (!isProcessing && downloadedRequests != null && downloadedRequests.Count > 0)
		{
			CheckStorage();
			if (isStorageShort)
			{
				return;
			}
			isProcessing = true;
			downloadedRequests[0].StartLoadingWithSound(OnPrepared, OnPrepareError);
			downloadedRequests[0] = null;
			downloadedRequests.RemoveAt(0);
		}
		if (isProcessing && preparedRequests != null && preparedRequests.Count > 0)
		{
			ProcessPrepared(preparedRequests[0]);
			preparedRequests[0] = null;
			preparedRequests.RemoveAt(0);
		}
	}

	private void OnProgress(float delta)
	{
		currentProgressSum += delta;
		if (maxProgressSum <= currentProgressSum)
		{
			maxProgressSum = currentProgressSum;
		}
		ReportProgress();
	}

	private void ShowStorageShortPopup()
	{
		if (PopupManager.OpenPopupCount <= 0 && DownloadMenu.IsShowing())
		{
			// Shown only when no other popup is open and the download menu is visible.
			// OnRetryStorage rechecks storage, and if space is still short, the next Update shows
			// the popup again.
			PopupManager.ShowMessage(TextLocalizer.GetText("common_alert", "注意"), TextLocalizer.GetText("dl_alart_storage", "空き容量が足りません。\n\nダウンロードを続けるには空き容量を増やしてから\nリトライをタップしてください。"), OnRetryStorage, TextLocalizer.GetText("error_connect_retry_title", "リトライ"));
		}
	}

	private void OnPrepared(DownloadRequest request)
	{
		preparedRequests.Add(request);
	}

	private void Finish(bool success)
	{
		onFinish(success, downloadId);
		// Removing the component stops Update, so no further work runs after the callback.
		UnityEngine.Object.Destroy(this);
	}

	private void ProcessPrepared(DownloadRequest request)
	{
		if (dataHandler != null)
		{
			dataHandler(request.Parameters, OnProcessed, RetryDataHandler);
		}
		else
		{
			OnProcessed();
		}
		// The handler receives only request.Parameters, so the downloaded content is cleared right
		// after the handler is called.
		request.ClearContent();
		request = null;
	}

	private void OnDownloadError(DownloadRequest request)
	{
		retryRequests.Add(request);
		activeCount--;
	}

	private void CheckStorage()
	{
		isStorageShort = ResourceManager.AvailableStorageMB < RequiredStorageMB;
	}
}
