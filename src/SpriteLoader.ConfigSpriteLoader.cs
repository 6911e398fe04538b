/*
 * Create hands Variant and OnLoaded to LoadEnemyThumb. That coroutine packs a key from the enemy
 * id, builds a six-digit zero-padded thumbnail path, and waits on ResourceManagerInstance for
 * LoadSpriteByHandleKey to report the result.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteFromGroup: the battle thumbnail of enemy Variant.
	/// </summary>
	private sealed class ConfigSpriteLoader : RoutineBody
	{
		internal uint Variant;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadEnemyThumb(Variant, OnLoaded);
		}
	}

	private static IEnumerator LoadEnemyThumb(uint enemyId, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(16u, 2u, enemyId, 6u, 3u);
		// Example: enemy 305 gives "en_thum/en_btl_thum_000305".
		string path = "en_thum/en_btl_thum_" + enemyId.ToString("000000");
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(path, key, onLoaded));
	}
}
