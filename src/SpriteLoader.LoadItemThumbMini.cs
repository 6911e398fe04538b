/*
 * Loads an item's mini thumbnail sprite, retrying once with id 999999 when the first load yields
 * no sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{

	public static IEnumerator LoadItemThumbMini(uint itemId, System.Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(30u, 12u, itemId, 6u, 3u);
		// Ids are zero-padded to six digits, so 42 gives "item_thum_mini_000042".
		string path = "item/mini/item_thum_mini_" + itemId.ToString("000000");
		Sprite loadedSprite = null;
		yield return ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(path, key, delegate(ulong loadedKey, ResourceHandle handle, Sprite sprite)
			{
				if (null != sprite)
				{
					onLoaded(loadedKey, handle, sprite);
				}
				// This is set even when the sprite is null, so the check below can decide whether
				// to retry.
				loadedSprite = sprite;
			}));
		
		if (null == loadedSprite)
		{
			itemId = 999999u;
			key = ResourceHandle.PackKeyLayoutD(30u, 12u, itemId, 6u, 3u);
			path = "item/mini/item_thum_mini_" + itemId.ToString("000000");
			// This passes onLoaded directly, without the null check used on the first attempt.
			yield return ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(path, key, onLoaded));
		}
	}
}
