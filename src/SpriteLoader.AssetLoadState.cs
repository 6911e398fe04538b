using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadObjectWithKey: the battle effect prefab resourcePath of id sourceId.
	/// </summary>
	private sealed class AssetLoadState : IEnumerator
	{
		internal uint sourceId;

		internal string resourcePath;

		internal Action<ulong, UnityEngine.Object> onLoaded;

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
				body = LoadBattleEffect(sourceId, resourcePath, onLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private static IEnumerator LoadBattleEffect(uint effectId, string prefabName, Action<ulong, UnityEngine.Object> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(38u, 2u, effectId, 3u, 2u);
		string path = "battle_effect/" + prefabName;
		yield return ResourceManagerInstance.StartCoroutine(LoadObjectByHandle(path, key, onLoaded));
	}
}
