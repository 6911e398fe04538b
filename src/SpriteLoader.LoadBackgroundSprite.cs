/*
 * Loads a background sprite from "bg/" using a key built from the name's number parts, and falls
 * back to one fixed background if nothing loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader {
    public static IEnumerator LoadBackgroundSprite(string fileName, Action<ulong, ResourceHandle, Sprite> onLoaded) {
        ulong key = 0;
        string[] parts = fileName.Split('_');
        uint total = 0;
        // Part i is weighted by 10^i, and non-numeric parts count as 0, so "3_12" gives 3 + 12*10
        // = 123.
        for (int i = parts.Length - 1; i >= 0; --i) {
            uint value = 0;
            uint.TryParse(parts[i], out value);
            total += value * (uint)Mathf.Pow(10, i);
        }
        key = ResourceHandle.PackKeyLayoutD(32, 14, total, 6, 3);
        fileName = "bg/" + fileName;
        Sprite loaded = null;
        // The callback is forwarded only when a sprite arrives, and the captured result decides
        // whether the fallback runs.
        yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(fileName, key, (loadedKey, handle, sprite) => { if (sprite != null) { onLoaded(loadedKey, handle, sprite); } loaded = sprite; }));
        if (loaded == null) {
            fileName = "bg/adv_bg26_02";
            // The fallback key takes the last "_" segment, so "02" becomes 2.
            total = uint.Parse(fileName.Substring(fileName.LastIndexOf("_") + 1));
            key = ResourceHandle.PackKeyLayoutD(33, 15, total, 6, 3);
            yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(fileName, key, onLoaded));
        }
    }
}
