using System.Collections;
using System;
using UnityEngine;

/// <summary>
/// Asks the server for the main story list (armies, their chapters and stages) and keeps it in
/// UserSession.StoryData until DeleteCache.
/// </summary>
public class StoryListRequester {
	private static bool s_HasCache = false;

	public static CustomYieldInstruction RunAPI(int storyType, Action onSuccess = null, Action onFailed = null) {
		bool isBusy = true;
		var hash = new Hashtable ();
		hash ["userID"] = UserSession.CurrentSession;
		hash ["storyType"] = storyType;
		Api.Request (
			"story/storyList",
			hash,
			(response) => {
				SettingsReader reader = new SettingsReader(response);
				UserSession.StoryData.MainStories = reader.ReadObjectList<ChapterCatalog>("mainStory");
				s_HasCache = true;
				isBusy = false;
				if (onSuccess != null) onSuccess();
			},
			() => {
				isBusy = false;
				if (onFailed != null) onFailed();
				return null;
			}
		);
		return new WaitWhile(() => isBusy);
	}

	/// <summary>
	/// With a list already held, calls onSuccess at once and returns null, so a coroutine goes
	/// on without a request.
	/// </summary>
	public static CustomYieldInstruction GetCacheOrRunAPI(int storyType, Action onSuccess = null, Action onFailed = null) {
		if (s_HasCache) {
			if (onSuccess != null) onSuccess ();
			return null;
		}
		return RunAPI (storyType, onSuccess, onFailed);
	}

	public static void DeleteCache() {
		s_HasCache = false;
	}
}
