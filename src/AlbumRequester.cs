/*
 * Keeps one static copy of the album list response. RunAPI requests it for the current user and
 * returns a wait that ends when either callback runs. GetCacheOrRunAPI skips the request when a
 * copy exists.
 */
using System.Collections;
using System;
using UnityEngine;

public class AlbumRequester {
	private static RecordListScreen s_Cache = null;

	public static CustomYieldInstruction RunAPI(Action<RecordListScreen> onSuccess = null, Action onFailed = null) {
		bool isBusy = true;
		var hash = new Hashtable ();
		hash ["userID"] = UserSession.CurrentSession;
		Api.Request (
			"album/albumList",
			hash,
			(response) => {
				s_Cache = new RecordListScreen(response);
				isBusy = false;
				if (onSuccess != null) onSuccess(s_Cache);
			},
			() => {
				// Clearing isBusy on failure as well lets a waiting coroutine resume, with the
				// cache unchanged.
				isBusy = false;
				if (onFailed != null) onFailed();
				return null;
			}
		);
		return new WaitWhile(() => isBusy);
	}

	public static RecordListScreen GetCache() {
		return s_Cache;
	}

	public static CustomYieldInstruction GetCacheOrRunAPI(Action<RecordListScreen> onSuccess = null, Action onFailed = null) {
		if (s_Cache != null) {
			if (onSuccess != null) onSuccess (s_Cache);
			return null;
		}
		return RunAPI (onSuccess, onFailed);
	}

	public static void DeleteCache() {
		s_Cache = null;
	}
}
