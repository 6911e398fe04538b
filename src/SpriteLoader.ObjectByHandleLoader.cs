using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadObjectByHandle: the object at AssetName under ResourceId, through Load.
	/// </summary>
	private sealed class ObjectByHandleLoader : IEnumerator
	{
		internal string AssetName;

		internal ulong ResourceId;

		internal Action<ulong, UnityEngine.Object> Callback;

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
				body = Load(AssetName, ResourceId, Callback);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
