/*
 * Runs a coroutine that loads a small character sprite by id. It packs a resource key from the id
 * and builds the asset path from the id padded to four digits. The first step starts the load, and
 * the next step retries with id 101 if no sprite arrived. For downloaded sources, that fallback is
 * chosen before loading when the file is missing. A nested relay keeps the caller's callback and
 * the loaded sprite so later steps can check the result. AssetLoadSequence declares matching
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
public static partial class SpriteLoader {
	private sealed partial class AssetLoadSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong AssetId;

		internal uint Index;

		internal string AssetPath;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		internal object Current;

		internal bool IsDisposed;

		internal int State;
	}
	private sealed class SpriteLoadEnumerator3 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong PackedKey;

		internal uint CharaId;

		internal string AssetPath;

		internal Action<ulong, ResourceHandle, Sprite> Callback;

		internal object CurrentValue;

		internal bool IsDisposed;

		/// <summary>
		/// Holds 0 before the first step, 1 after the first load starts, 2 after the fallback load
		/// starts, and -1 when finished or disposed.
		/// </summary>
		internal int State;

		private SpriteCallbackRelay closure;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		[DebuggerHidden]
		public SpriteLoadEnumerator3()
		{
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public bool MoveNext()
		{
			uint num = (uint)State;
			// Because State is reset to -1 first, any branch that returns without assigning a new
			// state ends the sequence.
			State = -1;
			switch (num)
			{
			case 0u:
				closure = new SpriteCallbackRelay();
				closure.Owner = this;
				closure.Callback = Callback;
				PackedKey = 0uL;
				PackedKey = ResourceHandle.PackKeyLayoutD(12u, 21u, CharaId, 6u, 3u);
				// For example, CharaId 7 gives "chara_mini/chara_mini_0007".
				AssetPath = "chara_mini/chara_mini_" + CharaId.ToString("0000");
				// Only downloaded sources are checked for the file up front; other sources detect
				// failure afterwards through a null sprite in state 1.
				if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
				{
					string resolvedPath = AssetPath;
					string resolvedName = string.Empty;
					ResolveDownloadPaths(AssetPath, ref resolvedPath, ref resolvedName);
					if (!ResourceManager.IsFileExists(resolvedPath, PackedKey, resolvedName))
					{
						CharaId = 101u;
						PackedKey = ResourceHandle.PackKeyLayoutD(12u, 21u, CharaId, 6u, 3u);
						AssetPath = "chara_mini/chara_mini_" + CharaId.ToString("0000");
					}
				}
				// Cleared so that state 1 sees only this load's result.
				closure.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, PackedKey, closure.StoreAndRelaySprite6));
				// If Dispose ran while the coroutine was starting, State stays -1 and the next
				// MoveNext returns false.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && closure.LoadedSprite == null)
				{
					CharaId = 101u;
					PackedKey = ResourceHandle.PackKeyLayoutD(12u, 21u, CharaId, 6u, 3u);
					AssetPath = "chara_mini/chara_mini_" + CharaId.ToString("0000");
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, PackedKey, closure.RelaySprite7));
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private sealed class SpriteCallbackRelay
		{
			internal Action<ulong, ResourceHandle, Sprite> Callback;

			internal SpriteLoadEnumerator3 Owner;

			internal Sprite LoadedSprite;

			public SpriteCallbackRelay()
			{
			}

			/// <summary>
			/// Forwards only a non-null sprite but stores the result either way, so MoveNext can
			/// tell that the load failed.
			/// </summary>
			internal void StoreAndRelaySprite6(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite7(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Callback(key, null, sprite);
			}
		}
	}
}
