/*
 * Loads a character letter icon sprite as a coroutine and passes it to onSuccess with its packed
 * key and handle. When the icon for id is unavailable, it uses id 1: downloaded builds check the
 * file before loading, and other builds retry after a null sprite.
 */
using UnityEngine;
using System;
using System.Collections;

public static partial class SpriteLoader
{
	public static IEnumerator CardletterIconLoad(ulong revision, uint id, Action<ulong, ResourceHandle, Sprite> onSuccess)
	{
		revision = 0uL;
		// The caller's revision is replaced by a key packed from id.
		revision = ResourceHandle.PackKeyLayoutD(37u, 20u, id, 6u, 3u);
		// id 7 gives "chara_letter/chara_letter_0007".
		string text = "chara_letter/chara_letter_" + id.ToString("0000");
		if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
		{
			string pathBase = text;
			string middlePath = string.Empty;
			ResolveDownloadPaths(text, ref pathBase, ref middlePath);
			if (!ResourceManager.IsFileExists(pathBase, revision, middlePath))
			{
				id = 1u;
				revision = ResourceHandle.PackKeyLayoutD(37u, 20u, id, 6u, 3u);
				text = "chara_letter/chara_letter_" + id.ToString("0000");
			}
		}
		Sprite loadedSprite = null;
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(text, revision, delegate(ulong key, ResourceHandle handle, Sprite sprite)
		{
			// onSuccess runs only for a non-null sprite, but loadedSprite is still recorded for
			// the fallback check below.
			if (sprite != null)
			{
				onSuccess(key, handle, sprite);
			}
			loadedSprite = sprite;
		}));
		if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && loadedSprite == null)
		{
			id = 1u;
			revision = ResourceHandle.PackKeyLayoutD(37u, 20u, id, 6u, 3u);
			text = "chara_letter/chara_letter_" + id.ToString("0000");
			// The retry hands onSuccess straight to the loader, without the null filter.
			yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(text, revision, onSuccess));
		}
	}
}
