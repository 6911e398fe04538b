/*
 * Create hands FrameIndex and OnLoaded to LoadCardThumb. That coroutine packs a resource key from
 * the card id and builds a nine-digit zero-padded thumbnail path. It then waits on
 * ResourceManagerInstance for LoadSpriteByHandleKey, whose result goes to onLoaded.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteByIdCached: the thumbnail of card FrameIndex.
	/// </summary>
	private sealed class AssetLoadEnumerator2 : RoutineBody
	{
		internal uint FrameIndex;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadCardThumb(FrameIndex, OnLoaded);
		}
	}

	private static IEnumerator LoadCardThumb(uint cardId, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(21u, 3u, cardId, 6u, 3u);
		// Example: card 1234 gives "card_thum/ca_thum_000001234"; ids wider than nine digits are
		// not cut.
		string path = "card_thum/ca_thum_" + cardId.ToString("000000000");
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(path, key, onLoaded));
	}
}
