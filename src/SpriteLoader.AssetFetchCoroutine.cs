/*
 * Loads one sprite for a key that ends in "_<number>". On its first step the coroutine parses that
 * number, packs it into a handle id and prefixes the key with "event/rule/". It then starts
 * LoadSpriteByHandleKey on ResourceManagerInstance and yields that coroutine, with a CallbackRelay
 * passing the loaded sprite to OnLoaded. The second step ends the sequence. The nested
 * SpriteLoadContext relays a sprite to its own callback only when the sprite is not null.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator9 : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class SpriteLoadContext
		{
			/// <summary>
			/// Each Relay method here has the same body. A non-null sprite is passed to OnLoaded,
			/// and LoadedSprite is set afterward in every case, so a null result clears
			/// LoadedSprite without a callback.
			/// </summary>
			internal void RelayLoadedSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayCachedSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayDownloadedSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayFallbackSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayPreloadedSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayDefaultSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayRetrySprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayStreamedSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayBundledSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
			
			internal void RelayRemoteSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}
	private sealed class AssetFetchCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal string AssetKey;
		
		internal ulong AssetId;
		
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
		
		internal object CurrentYield;
		
		/// <summary>
		/// Set by Dispose. When it is true, the first step leaves State at -1, so the following
		/// MoveNext returns false.
		/// </summary>
		internal bool IsHeld;
		
		internal int State;
		
		private CallbackRelay relay;
		
		public bool MoveNext()
		{
			// State is set to -1 before branching, so any value other than 0 or 1 ends the
			// coroutine.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				relay = new CallbackRelay();
				relay.OnLoaded = OnLoaded;
				// Parses the text after the last underscore, so "icon_42" gives 42. With no
				// underscore, LastIndexOf returns -1 and the whole key is parsed. A non-numeric
				// suffix throws FormatException.
				AssetId = ulong.Parse(AssetKey.Substring(AssetKey.LastIndexOf("_") + 1));
				// The cast to uint keeps only the low 32 bits of the parsed number.
				AssetId = ResourceHandle.PackKeyLayoutD(20u, 17u, (uint)AssetId, 6u, 3u);
				// The prefix is added after parsing, so the underscore search sees only the
				// caller's key.
				AssetKey = "event/rule/" + AssetKey;
				// Unity resumes this coroutine once the yielded load finishes. The relay forwards
				// the sprite without a null check.
				CurrentYield = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetKey, AssetId, relay.ForwardDecodedSprite));
				if (!IsHeld)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}
		
		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentYield;
			}
		}
		
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentYield;
			}
		}
		
		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			// Resetting is not supported; start a new instance to load again.
			throw new NotSupportedException();
		}
		
		[System.Diagnostics.DebuggerHidden]
		public AssetFetchCoroutine()
		{
		}
		
		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			IsHeld = true;
			State = -1;
		}
		
		private sealed class CallbackRelay
		{
			internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
			
			internal void ForwardDecodedSprite(ulong key, ResourceHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}
			
			public CallbackRelay()
			{
			}
		}
	}
}
