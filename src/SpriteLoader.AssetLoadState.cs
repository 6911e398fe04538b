/*
 * Create hands sourceId, resourcePath and onLoaded to LoadBattleEffect. That coroutine packs a
 * resource key from the effect id and appends the prefab name unchanged to "battle_effect/". It
 * then waits on ResourceManagerInstance for LoadObjectByHandle, which reports the key and loaded
 * object.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadObjectWithKey: the battle effect prefab resourcePath of id sourceId.
	/// </summary>
	private sealed class AssetLoadState : RoutineBody
	{
		internal uint sourceId;

		internal string resourcePath;

		internal Action<ulong, UnityEngine.Object> onLoaded;

		protected override IEnumerator Create()
		{
			return LoadBattleEffect(sourceId, resourcePath, onLoaded);
		}
	}

	private static IEnumerator LoadBattleEffect(uint effectId, string prefabName, Action<ulong, UnityEngine.Object> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(38u, 2u, effectId, 3u, 2u);
		// Unlike the sprite routines, the path uses the given name and not the id, so the id only
		// affects the key.
		string path = "battle_effect/" + prefabName;
		yield return ResourceManagerInstance.StartCoroutine(LoadObjectByHandle(path, key, onLoaded));
	}
}
