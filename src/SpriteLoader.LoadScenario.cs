/*
 * Loads scenario text by prefixing the key with "scenario/" and waiting on LoadUserCardData, run
 * through ResourceManagerInstance, before passing the text to the callback.
 */
using System;
using System.Collections;
using UnityEngine;
public static partial class SpriteLoader
{
    public static IEnumerator LoadScenario(string DataLoadKey, ulong DataHandle, Action<string> DataOnLoaded)
    {
        // The passed-in handle value is replaced before use.
        DataHandle = ResourceHandle.PackKeyLayoutD(6u, 31u, 1u, 5u, 5u);
        DataLoadKey = "scenario/" + DataLoadKey;
        yield return ResourceManagerInstance.StartCoroutine(LoadUserCardData(DataLoadKey, DataHandle, delegate(ResourceHandle resourceHandle, string text)
        {
            // Only the text reaches the caller; the resource handle is dropped.
            DataOnLoaded(text);
        }));
    }
}
