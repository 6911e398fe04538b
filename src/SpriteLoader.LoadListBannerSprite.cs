/*
 * Loads a list banner sprite as a coroutine, falling back to a fixed default banner path when the
 * first load yields no sprite.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
	public static IEnumerator LoadListBannerSprite(string AssetName, uint bannerType, Action<ulong, ResourceHandle, Sprite> OnLoaded)
	{
		ulong AssetHash = 0uL;
		// Parses the digits after the last underscore, so "list_0080201" gives 80201; a name with
		// no digits there throws.
		uint KeyNumber = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("_") + 1));
		AssetHash = ResourceHandle.PackKeyLayoutD(35u, 27u, KeyNumber, 6u, 3u);
		string AssetPath = "list_banner/" + AssetName;
		Sprite LoadedSprite = null;
		// OnLoaded fires only for a non-null sprite, and the captured result decides whether to
		// fall back.
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetHash, delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				OnLoaded(key, handle, sprite);
			}
			LoadedSprite = sprite;
		}));
		if (LoadedSprite == null)
		{
			string BattleDataKey = "list_banner/list_0080201";
			AssetHash = ResourceHandle.PackKeyLayoutD(35u, 27u, KeyNumber, 6u, 3u);
			yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(BattleDataKey, AssetHash, OnLoaded));
		}
	}
}
