using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteByEntry: the chapter background named KeySuffix; its key number is the digits after the last underscore.
	/// </summary>
	private sealed class AssetLoadIterator3 : IEnumerator
	{
		internal string KeySuffix;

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
				body = LoadChapterBackground(KeySuffix, OnLoaded);
			}
			return body.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private static IEnumerator LoadChapterBackground(string imageName, Action<ulong, ResourceHandle, Sprite> onLoaded)
	{
		ulong key = ResourceHandle.PackKeyLayoutD(35u, 13u, ParseKeyNumber(imageName), 6u, 3u);
		string path = "chapter_bg/" + imageName;
		yield return ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(path, key, onLoaded));
	}

	/// <summary>
	/// The digits after the last underscore of name, or 0 when there are none.
	/// </summary>
	private static uint ParseKeyNumber(string name)
	{
		uint number = 0u;
		uint.TryParse(name.Substring(name.LastIndexOf('_') + 1), out number);
		return number;
	}
}
