/*
 * Loads emotion icon sprites through coroutines and passes each loaded sprite on to a callback
 * supplied by the caller. AssetLoadEnumerator8 is a hand-written iterator. On its first MoveNext
 * it builds a packed resource key and an asset path from AssetIndex, starts LoadSpriteByHandleKey
 * on the shared ResourceManagerInstance, and yields the started coroutine; its second MoveNext
 * ends the sequence. BannerCallback holds a callback and the last sprite delivered, and all of its
 * ForwardSpriteLoaded methods share one body. OnLoaded must be set before the first MoveNext,
 * because it is handed to the loader at that step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
public static partial class SpriteLoader
{
	private sealed partial class BannerLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class BannerCallback
		{
			/// <summary>
			/// Forwards a finished load. The callback runs only for a non-null sprite, but
			/// LoadedSprite is overwritten in every case, so a failed load replaces the previously
			/// stored sprite with null.
			/// </summary>
			internal void ForwardSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
			{
				// Sprite derives from UnityEngine.Object, whose overloaded != also treats a
				// destroyed sprite as null, so such a sprite is not forwarded either.
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				// Assigned after Callback runs, so code inside the callback still sees the
				// previous LoadedSprite rather than the new one.
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Same body as ForwardSpriteLoaded; each numbered variant behaves identically.
			/// </summary>
			internal void ForwardSpriteLoaded2(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded3(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded4(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded5(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded6(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded7(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded8(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded9(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded18(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded19(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded20(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded21(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded22(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded23(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded24(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded25(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded26(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded27(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded28(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded29(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded30(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded31(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded32(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded33(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteLoaded34(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Refers back to the enclosing iterator instance.
			/// </summary>
			internal BannerLoadIterator2 Owner;

			/// <summary>
			/// Receives the key, handle and sprite of a load and is invoked only with a non-null
			/// sprite.
			/// </summary>
			internal Action<ulong, ResourceHandle, Sprite> Callback;

			/// <summary>
			/// Last sprite reported by any forward method, including null after a failed load.
			/// </summary>
			internal Sprite LoadedSprite;
		}
	}

	private sealed partial class AssetLoadEnumerator8 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Packed key built in state 0; it is zeroed first and then replaced by the result of
		/// PackKeyLayoutD.
		/// </summary>
		internal ulong AssetHandle;

		/// <summary>
		/// Icon number, which feeds both the packed key and the two-digit path suffix.
		/// </summary>
		internal uint AssetIndex;

		internal string AssetPath;

		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		/// <summary>
		/// Value handed to whatever drives this enumerator; after state 0 it holds the return value
		/// of StartCoroutine.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Set by Dispose and checked in state 0, so a disposed enumerator does not advance to
		/// state 1.
		/// </summary>
		internal bool IsStopped;

		/// <summary>
		/// 0 before the first step, 1 after yielding, and -1 when finished or disposed.
		/// </summary>
		internal int StepState;

		object IEnumerator<object>.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		public bool MoveNext()
		{
			// The state is read and then set to -1 up front, so an exception thrown during a step
			// leaves the enumerator finished instead of repeating the step.
			uint currentState = (uint)this.StepState;
			this.StepState = -1;
			switch (currentState)
			{
			case 0U:
				this.AssetHandle = 0UL;
				// Every argument except AssetIndex is fixed, so each icon index maps to its own
				// key.
				this.AssetHandle = ResourceHandle.PackKeyLayoutD(36U, 0U, this.AssetIndex, 6U, 3U);
				// The "00" format pads to at least two digits: index 7 gives "emotion/emt_07", 12
				// gives "emotion/emt_12", and 123 gives "emotion/emt_123".
				this.AssetPath = "emotion/emt_" + this.AssetIndex.ToString("00");
				// The loader receives the path, the packed key and OnLoaded unchanged.
				this.CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetHandle, this.OnLoaded));
				if (!this.IsStopped)
				{
					this.StepState = 1;
				}
				// Returns true even when stopped, so the caller still receives this one yielded
				// value. StepState then stays -1 and the next call returns false.
				return true;
			case 1U:
				// Second call: the sequence ends here and yields nothing more.
				this.StepState = -1;
				break;
			}
			return false;
		}

		object IEnumerator.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		/// <summary>
		/// Marks the enumerator stopped and finished, so any later MoveNext falls through the
		/// switch and returns false.
		/// </summary>
		public void Dispose()
		{
			this.IsStopped = true;
			this.StepState = -1;
		}

		public void Reset()
		{
			// The state machine cannot be rewound; a new instance is needed to load again.
			throw new NotSupportedException();
		}
	}
}
