/*
 * Create hands Index and OnLoaded to LoadStageBackground. That coroutine packs a key from the
 * stage id, builds a six-digit zero-padded background path, and waits on ResourceManagerInstance
 * for LoadSpriteByHandleKey to report key, handle and sprite.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteByOrdinal: the battle stage background Index.
	/// </summary>
	private sealed class BackgroundSpriteLoadIterator : RoutineBody
	{
		internal uint Index;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadStageBackground(Index, OnLoaded);
		}
	}

	private static IEnumerator LoadStageBackground(uint stageId, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(18u, 2u, stageId, 6u, 3u);
		// Example: stage 7 gives "stage_bg/stage_bg_000007".
		string path = "stage_bg/stage_bg_" + stageId.ToString("000000");
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(path, key, onLoaded));
	}
}
