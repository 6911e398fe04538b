using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteById: the chara letter icon of bundleIndex, through CardletterIconLoad.
	/// </summary>
	private sealed class SpriteLoadEnumerator : IEnumerator
	{
		internal uint bundleIndex;

		internal Action<ulong, ResourceHandle, Sprite> onLoaded;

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
				body = CardletterIconLoad(0uL, bundleIndex, onLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
