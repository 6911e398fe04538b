/*
 * Two hand-written enumerator state machines run sprite loads as Unity coroutines. Each takes the
 * number after the last underscore of a key string, packs it with ResourceHandle.PackKeyLayoutD
 * into an asset handle, and yields the coroutine that ResourceManagerInstance starts for
 * LoadSpriteByHandleKey. EventSpriteLoader sends its first load through a LoadStateHolder that
 * records the sprite. If the holder still has none on the next step, it retries with a fixed
 * background path. DefMaxSpriteCoroutine makes one load from the support folder.
 */
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader {
	private sealed partial class EventSpriteLoader : IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		public bool MoveNext()
		{
			// State is cleared to -1 before dispatch, so a step that sets no new state ends the
			// enumerator on the next call.
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			case 0u:
				Holder = new LoadStateHolder();
				Holder.ForwardCallback = Callback;
				AssetHandle = 0uL;
				// For a key "x_12" the index is 12. A key with no underscore parses the whole
				// string, since LastIndexOf returns -1. A non-numeric suffix makes uint.Parse
				// throw.
				Index = uint.Parse(LookupKey.Substring(LookupKey.LastIndexOf("_") + 1));
				AssetHandle = ResourceHandle.PackKeyLayoutD(19u, 16u, Index, 6u, 3u);
				AssetPath = "event/raid/" + LookupKey;
				// Cleared so the next step sees null unless the callback delivers a sprite.
				Holder.LoadedSprite = null;
				Current = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardSpriteE));
				// Dispose sets IsActive, so after disposal the state stays -1 and the following
				// MoveNext returns false.
				if (!IsActive)
				{
					State = 1;
				}
				return true;
			case 1u:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "event/raid/background_01";
					// The handle is packed from the same index, so only the path differs from the
					// first attempt.
					AssetHandle = ResourceHandle.PackKeyLayoutD(19u, 16u, Index, 6u, 3u);
					Current = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardCallback));
					if (!IsActive)
					{
						State = 2;
					}
					return true;
				}
				return false;
			default:
				return false;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsActive = true;
			State = -1;
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return Current;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public EventSpriteLoader()
		{
		}

		private sealed class LoadStateHolder {
			internal System.Action<ulong, ResourceHandle, Sprite> ForwardCallback;

			internal Sprite LoadedSprite;

			internal void ForwardSpriteE(ulong key, ResourceHandle handle, Sprite sprite)
			{
				// Only non-null sprites reach the caller, but LoadedSprite is always overwritten,
				// so a null result triggers the fallback.
				if (sprite != null)
				{
					ForwardCallback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	private sealed partial class DefMaxSpriteCoroutine : IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		internal ulong AssetHandle;

		internal string LevelText;

		internal uint MaxLevel;

		internal string AssetPath;

		internal System.Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		internal bool IsDisposed;

		internal int State;

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new System.NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public DefMaxSpriteCoroutine()
		{
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		public bool MoveNext()
		{
			uint state = (uint)State;
			State = -1;
			switch (state)
			{
			case 0u:
				AssetHandle = 0uL;
				MaxLevel = uint.Parse(LevelText.Substring(LevelText.LastIndexOf("_") + 1));
				AssetHandle = ResourceHandle.PackKeyLayoutD(19u, 16u, MaxLevel, 6u, 3u);
				AssetPath = "event/support/" + LevelText;
				CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetHandle, OnLoaded));
				if (!IsDisposed)
				{
					State = 1;
				}
				// There is no case 1, so the next MoveNext falls to default and the coroutine ends
				// after this single load.
				return true;
			default:
				return false;
			}
		}
	}
}
