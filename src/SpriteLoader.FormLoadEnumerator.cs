/*
 * Turns load requests into callbacks to the requester. The relay stores a loaded handle, picks one
 * sprite from it and passes it on with the request id. The enumerator runs its single step on the
 * first MoveNext: it starts a coroutine that loads form resources under "download/" plus the key
 * suffix and yields that coroutine as Current. Its state object later forwards asset 0 of the
 * loaded handle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator5
	{
		private sealed partial class SpriteCallbackRelay
		{
			/// <summary>
			/// Bundle is set before the callback check, so it is updated even when no callback is
			/// registered.
			/// </summary>
			internal void NotifyPrimarySprite(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetAssetObject(0) as Sprite;
				if (SpriteCallback != null)
				{
					SpriteCallback(RequestId, Bundle, sprite);
				}
			}

			internal void NotifySecondarySprite(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetAssetObject(1) as Sprite;
				if (SpriteCallback != null)
				{
					SpriteCallback(RequestId, Bundle, sprite);
				}
			}

			/// <summary>
			/// Uses the slot lookup with slot 1, where the first two methods use the index lookup;
			/// NotifyTertiarySprite reads slot 0.
			/// </summary>
			internal void NotifyQuaternarySprite(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetAssetObjectBySlot(1) as Sprite;
				if (SpriteCallback != null)
				{
					SpriteCallback(RequestId, Bundle, sprite);
				}
			}

			internal void NotifyTertiarySprite(ResourceHandle handle)
			{
				Bundle = handle;
				Sprite sprite = Bundle.GetAssetObjectBySlot(0) as Sprite;
				if (SpriteCallback != null)
				{
					SpriteCallback(RequestId, Bundle, sprite);
				}
			}
		}
	}

	private sealed partial class FormLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal string KeySuffix;

		internal string ResourceKey;

		internal ulong RequestId;

		internal Action<ulong, UnityEngine.Object> Callback;

		internal object CurrentValue;

		internal bool IsDisposed;

		internal int State;

		private LoadCallbackState CallbackState;

		public bool MoveNext()
		{
			int step = State;
			// State is cleared first, so any later or re-entrant call returns false instead of
			// starting a second load.
			State = -1;

			if (step != 0)
				return false;

			CallbackState = new LoadCallbackState();
			CallbackState.Callback = Callback;
			CallbackState.ResourceId = RequestId;
			ResourceKey = "download/" + KeySuffix;
			CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(
				ResourceManager.LoadFormResources(ResourceKey, CallbackState.ResourceId, new Action<ResourceHandle>(CallbackState.ForwardAsset17)));

			// State 1 also fails the step check, so the enumeration ends on the next call after
			// one yield; after Dispose, State stays -1.
			if (!IsDisposed)
				State = 1;

			return true;
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Hands the object of the loaded handle to the caller under the request's id.
		/// </summary>
		private sealed class LoadCallbackState
		{
			internal Action<ulong, UnityEngine.Object> Callback;

			internal ulong ResourceId;

			internal void ForwardAsset17(ResourceHandle handle)
			{
				if (Callback != null)
				{
					Callback(ResourceId, handle.GetAssetObject(0) as UnityEngine.Object);
				}
			}
		}
	}
}
