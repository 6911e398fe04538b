using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteByPath: the background named FileName, through LoadBackgroundSprite.
	/// </summary>
	private sealed class BackgroundSpriteIterator : IEnumerator
	{
		internal string FileName;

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
				body = LoadBackgroundSprite(FileName, OnLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
