/*
 * Create hands Variant and OnLoaded to LoadEnemySprite. That coroutine packs a key from the enemy
 * id, builds a six-digit zero-padded picture path, and waits on ResourceManagerInstance for
 * LoadSpriteByHandleKey to report the result.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteFromCollection: the battle picture of enemy Variant.
	/// </summary>
	private sealed class EnemySpriteLoader : RoutineBody
	{
		internal uint Variant;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadEnemySprite(Variant, OnLoaded);
		}
	}

	private static IEnumerator LoadEnemySprite(uint enemyId, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(15u, 2u, enemyId, 6u, 3u);
		// Example: enemy 305 gives "enemy/en_000305".
		string path = "enemy/en_" + enemyId.ToString("000000");
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(path, key, onLoaded));
	}
}
