/*
 * Coroutines that poll a WWW request each frame until it finishes, pass its texture to the
 * callback only when there is no error, and dispose the request either way; the URL overload can
 * prepend GetURL() and retries a failed download.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public partial class Api : SingletonMonoBehaviour<Api> {
	public static IEnumerator Load(WWW text, System.Action<Texture2D> action)
	{
	
		while (!  text.isDone)
			yield return null;
		if (string.IsNullOrEmpty(text.error)) {
			action(text.texture);
			text.Dispose();
			text = null;
		} else {
			text.Dispose();
			text = null;
		}
	}
	public static IEnumerator Load(string url, System.Action<Texture2D> action, bool prefix = false)
	{
		if(prefix){
			url = GetURL() + url;
		}
		WWW text = null;
		bool retried = false;
		while (true) {
			text = new WWW(url);
			while (!  text.isDone)
				yield return null;
			if (string.IsNullOrEmpty(text.error)) {
				action(text.texture);
				text.Dispose();
				text = null;
				break;
			}
			text.Dispose();
			text = null;
			// One retry only, so at most two requests; if both fail, the callback is never
			// invoked.
			if (retried)
				break;
			retried = true;
		}
	}
}
