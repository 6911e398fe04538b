/*
 * Loads a JSON asset from the json/ path, parses its text with MiniJSON and passes the result, the
 * handle and a fixed packed key to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	public static IEnumerator LoadJson(string AssetName, Action<ulong, ResourceHandle, object> Callback)
	{
		ulong Key = 0UL;
		Key = ResourceHandle.PackKeyLayoutD(14u, 2u, 1u, 5u, 1u);
		AssetName = "json/" + AssetName;
		// Yielding on the started coroutine keeps LoadJson running until the inner load coroutine
		// has finished.
		yield return SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadUserCardData(AssetName, Key, delegate(ResourceHandle handle, string json)
		{
			object obj_Callback = MiniJSON.Json.Deserialize(json);
			Callback(Key, handle, obj_Callback);
		}));
		yield break;
	}
}
