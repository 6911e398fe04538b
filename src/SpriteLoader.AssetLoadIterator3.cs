using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	/// <summary>
	/// Routine of LoadSpriteByEntry: the chapter background named KeySuffix; its key number is the digits after the last underscore.
	/// </summary>
	private sealed class AssetLoadIterator3 : RoutineBody
	{
		internal string KeySuffix;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		protected override IEnumerator Create()
		{
			return LoadChapterBackground(KeySuffix, OnLoaded);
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
