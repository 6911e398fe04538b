using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadObjectWithPath: the story effect Path of id Index, through LoadAdvEffect.
	/// </summary>
	private sealed class AssetLoadEnumerator3 : IEnumerator
	{
		internal uint Index;

		internal string Path;

		internal Action<ulong, UnityEngine.Object> OnLoaded;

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
				body = LoadAdvEffect(Index, Path, OnLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
