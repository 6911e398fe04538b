/*
 * Loads a character's name-plate sprite as a Unity coroutine, with one fallback attempt.
 * LoaderHelper is a hand-written iterator whose MoveNext builds a packed key and a path from
 * CharaId, starts SpriteLoader.LoadSpriteByHandleKey on ResourceManagerInstance, and yields that
 * coroutine so the caller waits for it. The first load reports through a SpriteCallbackHolder,
 * which MoveNext keeps across the yield so it can see whether a sprite arrived. If none did, a
 * second load for a fixed default plate is started and yielded, with the caller's callback passed
 * straight in. The nested callback classes wrap a single Action and forward their three arguments
 * to it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using System;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The non-generic Current of SpriteLoadIterator4 hands out its coroutine field, so whoever
		/// drives this iterator yields whatever coroutine it last stored there.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.coroutine;
			}
		}

		/// <summary>
		/// Every ForwardInvoke method passes key, handle and sprite unchanged to Callback and adds
		/// no check of its own, so Callback must be assigned before any of them is bound as a
		/// delegate and invoked.
		/// </summary>
		private sealed class SpriteCallbackRelay
		{
			public SpriteCallbackRelay()
			{
			}

			/// <summary>
			/// The numbered forwarders have identical bodies, so binding any one of them as an
			/// Action&lt;ulong, ResourceHandle, Sprite&gt; has the same effect.
			/// </summary>
			internal void ForwardInvoke08(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke01(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke02(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke03(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke04(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke05(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke06(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke07(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke09(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke13(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke14(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke15(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke16(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke17(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke18(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke19(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke20(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke21(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke22(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke23(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke24(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke25(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke26(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke27(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke28(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke29(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke30(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke31(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke32(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke33(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke34(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke35(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke36(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke37(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke38(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke39(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke40(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke41(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke42(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke43(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke44(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke45(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke46(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke47(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke48(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke49(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke50(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke51(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke52(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke53(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke54(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke55(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke56(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			internal void ForwardInvoke57(ulong key, ResourceHandle handle, Sprite sprite)
			{
				this.Callback(key, handle, sprite);
			}

			/// <summary>
			/// The single target that all forwarders in this relay call.
			/// </summary>
			internal Action<ulong, ResourceHandle, Sprite> Callback;

			/// <summary>
			/// Back-reference to the owning iterator; no method in this class reads it.
			/// </summary>
			internal SpriteLoader.SpriteLoadIterator4 Owner;
		}
	}

	private sealed partial class LoaderHelper : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Packed handle key for the load in progress; state 0 sets it from CharaId, and state 1
		/// overwrites it when the fallback is used.
		/// </summary>
		internal ulong AssetKey;
		/// <summary>
		/// Must be set before the first MoveNext, because state 0 derives both the key and the
		/// asset path from it.
		/// </summary>
		internal uint CharaId;
		internal string AssetPath;
		/// <summary>
		/// The caller's callback. The first load reaches it only through resultHandler, while the
		/// fallback load receives it directly.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
		/// <summary>
		/// Holds the coroutine returned by StartCoroutine, so Unity, on receiving it from Current,
		/// suspends the outer coroutine until that load finishes.
		/// </summary>
		internal object CurrentValue;
		internal bool Disposed;
		/// <summary>
		/// Step to run on the next MoveNext: 0 starts the first load, 1 inspects its result, 2 ends
		/// after the fallback, and -1 means finished.
		/// </summary>
		internal int State;
		/// <summary>
		/// Created in state 0 and kept across the yield so that state 1 can read the LoadedSprite
		/// it recorded.
		/// </summary>
		private SpriteCallbackHolder resultHandler;
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		/// <summary>
		/// Rewinding is unsupported; a new LoaderHelper with State 0 is needed to run the load
		/// again.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupported01()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		public void ThrowUnsupported02()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Has the same effect as Dispose: any later MoveNext falls to the default case and returns
		/// false.
		/// </summary>
		public void MarkDisposed()
		{
			this.Disposed = true;
			this.State = -1;
		}

		/// <summary>
		/// Each call runs one step of the load sequence and returns true while there is a coroutine
		/// in CurrentValue for Unity to wait on.
		/// </summary>
		public bool MoveNext()
		{
			// State is dropped to -1 before the switch, so if a step throws, the iterator is left
			// finished rather than ready to repeat that step.
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				// The holder gets OnLoaded as its Callback, so a sprite from the first load can
				// still reach the caller.
				this.resultHandler = new SpriteCallbackHolder();
				this.resultHandler.Owner = this;
				this.resultHandler.Callback = this.OnLoaded;
				this.AssetKey = 0UL;
				this.AssetKey = ResourceHandle.PackKeyLayoutD(28u, 9u, this.CharaId, 6u, 3u);
				// The id is zero-padded to at least four digits: CharaId 7 gives
				// "chara_name/chara_name_0007", while 12345 stays "chara_name/chara_name_12345"
				// without truncation.
				this.AssetPath = "chara_name/chara_name_" + this.CharaId.ToString("0000");
				// Cleared before the load starts, so that state 1's null check reflects this load
				// alone.
				this.resultHandler.LoadedSprite = null;
				// The first load reports through resultHandler.RelaySprite2 instead of OnLoaded,
				// which is what lets state 1 look at the outcome.
				this.CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.resultHandler.RelaySprite2)));
				// If the iterator was disposed while this step ran, State stays -1, and the next
				// MoveNext returns false without checking the result.
				if (!this.Disposed)
				{
					this.State = 1;
				}
				// Returning true makes Unity yield CurrentValue and resume this iterator once that
				// load coroutine completes.
				return true;
			case 1u:
				// A null LoadedSprite after the first load is the signal to try the default plate.
				if (this.resultHandler.LoadedSprite == null)
				{
					// The fallback path is fixed, and the key below is packed from the default plate's id.
					this.AssetPath = "chara_name/chara_name_0101";
					this.AssetKey = ResourceHandle.PackKeyLayoutD(28u, 9u, 101u, 6u, 3u);
					// OnLoaded is passed directly here, so the fallback's result is not inspected,
					// and state 2 simply ends the sequence.
					this.CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.OnLoaded));
					if (!this.Disposed)
					{
						this.State = 2;
					}
					return true;
				}
				// A sprite arrived from the first load, so the sequence ends without a fallback.
				this.State = -1;
				return false;
			case 2u:
				this.State = -1;
				return false;
			// Covers -1 and any other value, so a finished or disposed iterator keeps returning
			// false.
			default:
				return false;
			}
		}

		/// <summary>
		/// Marks the iterator disposed and finished; a load coroutine that has already started is
		/// not stopped here.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			this.Disposed = true;
			this.State = -1;
		}

		/// <summary>
		/// ResetState, RestartState and ReactivateState clear Disposed but set State to -1, not 0,
		/// so a later MoveNext still returns false rather than starting the load over.
		/// </summary>
		public void ResetState()
		{
			this.Disposed = false;
			this.State = -1;
		}

		public void ThrowUnsupported03()
		{
			throw new NotSupportedException();
		}

		public void RestartState()
		{
			this.Disposed = false;
			this.State = -1;
		}

		public void ThrowUnsupported04()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupported05()
		{
			throw new NotSupportedException();
		}

		public void ReactivateState()
		{
			this.Disposed = false;
			this.State = -1;
		}

		[DebuggerHidden]
		public LoaderHelper()
		{
		}

		private sealed partial class SpriteCallbackHolder
		{
			/// <summary>
			/// Each HandleSpriteLoaded variant forwards only a non-null sprite to Callback and then
			/// stores the sprite, null included. For example, a failed load passing null calls
			/// nothing, leaves LoadedSprite null, and would cause state 1 of MoveNext to start the
			/// fallback.
			/// </summary>
			internal void HandleSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded01(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded02(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded03(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded04(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded05(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded06(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded07(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded08(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded09(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			public SpriteCallbackHolder()
			{
			}

			/// <summary>
			/// Back-reference to the LoaderHelper; state 0 assigns it, and no method of the holder
			/// reads it.
			/// </summary>
			internal LoaderHelper Owner;
		}
	}
}
