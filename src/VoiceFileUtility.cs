/*
 * Checks whether a voice manifest lists changed files, passes a manifest to the download scene,
 * and deletes downloaded voice files once the user confirms. Deletion runs as a coroutine: a
 * two-choice popup records the choice, its close handler starts the deletion, and the coroutine
 * waits on a flag that the deletion callback clears. The deletion steps share one static
 * downloader. Each removed name also drops the matching cache entries, and the cache is then
 * synced back to file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class VoiceFileUtility
{
	public const string VoiceRootPath = "sound/voice/";
	
	private static string DeletePopupTitle
	{
		get
		{
			return TextLocalizer.GetText(TextCategory.Menu, "voice_delete_popup_title", string.Empty);
		}
	}
	
	private static string DeleteAskMessage
	{
		get
		{
			return TextLocalizer.GetText(TextCategory.Menu, "voice_delete_ask", string.Empty);
		}
	}
	
	private static string DeleteCompleteMessage
	{
		get
		{
			return TextLocalizer.GetText(TextCategory.Menu, "voice_delete_complete", string.Empty);
		}
	}
	
	private static string NotFoundMessage
	{
		get
		{
			return TextLocalizer.GetText(TextCategory.Menu, "voice_not_found", string.Empty);
		}
	}
	
	/// <summary>
	/// Reports false straight away for a null manifest or an empty download list. Otherwise it
	/// reports true only if filtering the list, inside the downloader's check callback, leaves any
	/// entries.
	/// </summary>
	public static void CheckDownloadable(DownloadManifest manifest, Action<bool> callback)
	{
		if (manifest != null)
		{
			if (!CollectionUtil.IsNullOrEmpty(manifest.DownloadList))
			{
				ResourceDownloader downloader = new ResourceDownloader();
				downloader.StartCheckThenInvoke(delegate
				{
					List<object> lst = downloader.FilterChangedFiles(manifest.DownloadList);
					callback.Invoke(!CollectionUtil.IsNullOrEmpty(lst));
				});
			}
			else
			{
				callback.Invoke(false);
			}
		}
		else
		{
			callback.Invoke(false);
		}
	}
	
	public static void LoadDownloadScene(DownloadManifest manifest, SceneName nextScene, Dictionary<string, object> passHash)
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("downloadList", manifest);
		dict.Add("nextScene", nextScene);
		dict.Add("passHash", passHash);
		// Besides the manifest, next scene and pass-through hash, the scene gets the download type
		// value 5.
		dict.Add("dlType", 5);
		UnitySceneManager.LoadScene(SceneName.Download, dict, true);
	}
	
	/// <summary>
	/// Set for each deletion batch and read inside the cache callbacks. It is cleared when the
	/// batch finishes or finds nothing.
	/// </summary>
	private static ResourceDownloader cacheDownloader = null;
	
	public static IEnumerator DeleteVoicesCoroutine(string displayName, Action callback, params string[] fileNames)
	{
		bool waiting = true;
		bool deleted = false;
		bool confirmed = false;
		// The selection only stores the choice. The deletion starts in Closed, so it runs after
		// the popup has closed.
		PopupManager.ShowTwoSelect(DeletePopupTitle, string.Format(DeleteAskMessage, displayName), delegate(bool result, Action close)
		{
			confirmed = result;
			close();
		}).Closed += delegate(PopupBase popup)
		{
			ScreenManager.FadeEnabled = true;
			if (confirmed)
			{
				DeleteVoices(displayName, delegate(bool success)
				{
					deleted = success;
					waiting = false;
				}, fileNames);
			}
			else
			{
				waiting = false;
			}
		};
		// Resumes after a cancel or after the deletion callback. The completion message appears
		// only when something was actually deleted.
		yield return new WaitWhile(() => waiting);
		ScreenManager.FadeEnabled = false;
		if (deleted)
		{
			PopupManager.ShowPopupCommonConfirmMessage(DeletePopupTitle, string.Format(DeleteCompleteMessage, displayName), null);
		}
	}
	
	private static void DeleteVoices(string displayName, Action<bool> callback, params string[] fileNames)
	{
		// Counts one completion per name with files on disk (only those report through onDone),
		// plus one for this loop, released after it, so an early report cannot end the batch.
		int remaining = 1;
		Action onDone = delegate()
		{
			remaining--;
			if (remaining <= 0)
			{
				cacheDownloader = null;
				callback(true);
			}
		};
		bool flag = false;
		cacheDownloader = new ResourceDownloader();
		for (int i = 0; i < fileNames.Length; i++)
		{
			string fullPath = GetVoicePath(fileNames[i]);
			// A directory counts only if it contains a sound file. Otherwise the path is tried as
			// a single file.
			if (FileUtility.DirectoryExists(fullPath) && ContainsSoundFiles(fullPath))
			{
				remaining++;
				RemoveCacheEntries(fileNames[i], onDone);
				FileUtility.DeleteDirectory(fullPath);
				flag = true;
			}
			else if (FileUtility.FileExists(fullPath))
			{
				remaining++;
				RemoveCacheEntries(fileNames[i], onDone);
				FileUtility.DeleteFile(fullPath);
				flag = true;
			}
		}
		// Nothing was found, so the not-found popup shows and false is reported, which means the
		// coroutine shows no completion message.
		if (!flag)
		{
			PopupManager.ShowPopupCommonConfirmMessage(DeletePopupTitle, NotFoundMessage, null);
			cacheDownloader = null;
			callback(false);
		}
		else
		{
			// Releases the loop's own count. With two names found, remaining is 3, and the two
			// syncs plus this call bring it to 0, so the callback fires once.
			onDone();
		}
	}
	
	private static void RemoveCacheEntries(string fileName, Action onDone)
	{
		cacheDownloader.StartCheckThenInvoke(delegate
		{
			Dictionary<string, object> dictionary = cacheDownloader.GetCachedEntriesC();
			string[] array = new string[dictionary.Keys.Count];
			dictionary.Keys.CopyTo(array, 0);
			for (int i = 0; i < array.Length; i++)
			{
				// This is a substring match, so the name "a" also removes keys containing
				// "sound/voice/ab".
				if (array[i].Contains(VoiceRootPath + fileName))
				{
					dictionary.Remove(array[i]);
				}
			}
			cacheDownloader.SetCacheEntriesG(dictionary);
			// The success and error paths both call onDone, so a failed sync still lets the count
			// reach zero.
			cacheDownloader.SyncCacheToFile(null, onDone, delegate(object error)
			{
				onDone();
			});
		});
	}
	
	private static string GetVoicePath(string fileName)
	{
		// For the name "abc", the result is the download directory followed by "sound/voice/abc".
		return NumberFormatter.GetDownloadDirectory() + VoiceRootPath + fileName;
	}
	
	private static bool ContainsSoundFiles(string directoryPath)
	{
		ArrayList files = new ArrayList();
		FileUtility.GetFileList(directoryPath, "*", ref files, true);
		for (int i = 0; i < files.Count; i++)
		{
			string extension = Path.GetExtension(files[i].ToString());
			// Returns at the first match. The comparison is case-sensitive, so ".ACB" does not
			// count.
			if (extension == ".acb" || extension == ".acf" || extension == ".awb")
			{
				return true;
			}
		}
		return false;
	}
}
