/*
 * Coroutine that downloads a texture through WWW, optionally prefixing the API base URL, and
 * retries once after an error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public partial class Api : SingletonMonoBehaviour<Api> {
    static public IEnumerator LoadTexture(string Url, bool AddBaseUrl, Action<Texture2D> OnLoaded) {
        if (AddBaseUrl)
            Url = Api.GetURL() + Url;

        WWW Request2 = null;
        bool Retried = false;
        while (true) {
            Request2 = new WWW(Url);
            // Yielding 0 waits one frame per poll until the request finishes.
            while (!Request2.isDone)
                yield return 0;

            if (!String.IsNullOrEmpty(Request2.error)) {
                Request2.Dispose();
                Request2 = null;
                // The first error retries; a second error breaks out without ever calling
                // OnLoaded.
                if (!Retried) {
                    Retried = true;
                    continue;
                }
            } else {
                // The callback runs only on success.
                OnLoaded(Request2.texture);
                Request2.Dispose();
                Request2 = null;
            }
            break;
        }
        Retried = false;
    }
}
