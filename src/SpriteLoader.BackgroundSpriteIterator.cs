using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteByPath: the background named FileName, through LoadBackgroundSprite.
	/// </summary>
	private sealed class BackgroundSpriteIterator : RoutineBody
	{
		internal string FileName;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadBackgroundSprite(FileName, OnLoaded);
		}
	}
}
