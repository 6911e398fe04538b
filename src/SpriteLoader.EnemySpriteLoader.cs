using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteFromCollection: the battle picture of enemy Variant.
	/// </summary>
	private sealed class EnemySpriteLoader : IEnumerator
	{
		internal uint Variant;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		private IEnumerator body;

		public object Current
		{
			get
			{
				return body == null ? null : body.Current;
			}
		}

		public bool MoveNext()
		{
			if (body == null)
			{
				body = LoadEnemySprite(Variant, OnLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private static IEnumerator LoadEnemySprite(uint enemyId, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(15u, 2u, enemyId, 6u, 3u);
		string path = "enemy/en_" + enemyId.ToString("000000");
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(path, key, onLoaded));
	}
}
