using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteById: the chara letter icon of bundleIndex, through CardletterIconLoad.
	/// </summary>
	private sealed class SpriteLoadEnumerator : RoutineBody
	{
		internal uint bundleIndex;

		internal Action<ulong, ResourceHandle, Sprite> onLoaded;

		protected override IEnumerator Create()
		{
			return CardletterIconLoad(0uL, bundleIndex, onLoaded);
		}
	}
}
