/*
 * Two one-shot coroutine enumerators load a raid sprite by index, one under "raid/" and one under
 * "raid_thum/". On the first MoveNext each packs a handle key from AssetIndex, builds a
 * zero-padded path, starts SpriteLoader.LoadSpriteByHandleKey on the resource manager with
 * OnLoaded, and yields the started coroutine object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class KeyedSpriteEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext()
		{
			int state = State;
			State = -1;
			// Only state 0 does work, so the enumerator yields once; State then ends as 1 or -1,
			// and either makes the next call return false.
			if (state == 0)
			{
				AssetHash = ResourceHandle.PackKeyLayoutD(15u, 1u, AssetIndex, 6u, 3u);
				// Index 42 gives "raid/raid_00042"; indices above 99999 print more than five
				// digits.
				AssetName = "raid/raid_" + AssetIndex.ToString("00000");
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetName, AssetHash, OnLoaded));
				if (!IsDone)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		internal ulong AssetHash;

		internal uint AssetIndex;

		internal string AssetName;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		internal bool IsDone;

		/// <summary>
		/// Only the value 0 triggers the load in MoveNext.
		/// </summary>
		internal int State;

		public void Dispose()
		{
			// Moves the state off 0, so any later MoveNext returns false without loading.
			IsDone = true;
			State = -1;
		}
	}

	private sealed partial class SpriteBatchEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong AssetKey;

		internal uint AssetIndex;

		internal string AssetPath;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object CurrentValue;

		internal bool IsDone;

		internal int State;

		public bool MoveNext()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				// Same key layout as KeyedSpriteEnumerator except the first argument, 11 instead
				// of 15.
				AssetKey = ResourceHandle.PackKeyLayoutD(11u, 1u, AssetIndex, 6u, 3u);
				AssetPath = "raid_thum/raid_" + AssetIndex.ToString("00000");
				CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, OnLoaded));
				if (!IsDone)
				{
					State = 1;
				}
				return true;
			}
			return false;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		public void Dispose()
		{
			IsDone = true;
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
