using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadObjectWithPath: the story effect Path of id Index, through LoadAdvEffect.
	/// </summary>
	private sealed class AssetLoadEnumerator3 : RoutineBody
	{
		internal uint Index;

		internal string Path;

		internal Action<ulong, UnityEngine.Object> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadAdvEffect(Index, Path, OnLoaded);
		}
	}
}
