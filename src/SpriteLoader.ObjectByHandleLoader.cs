using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadObjectByHandle: the object at AssetName under ResourceId, through Load.
	/// </summary>
	private sealed class ObjectByHandleLoader : RoutineBody
	{
		internal string AssetName;

		internal ulong ResourceId;

		internal Action<ulong, UnityEngine.Object> Callback;

		protected override IEnumerator Create()
		{
			return Load(AssetName, ResourceId, Callback);
		}
	}
}
