/*
 * Loads event sprites through Unity coroutines. Each load first tries a key-specific asset and, if
 * no sprite results, falls back to a second, fixed asset. EventSpriteLoader holds several
 * hand-written iterator step methods that share the fields State, Holder, Index and Current. Each
 * step method parses a numeric index from LookupKey, packs it into a ResourceHandle key and starts
 * SpriteLoader.LoadSpriteByHandleKey on the ResourceManagerInstance. SpriteCallbackForwarder
 * relays loaded sprites to a stored callback. Callers must set LookupKey, Callback and State (0)
 * before the first step call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;


public static partial class SpriteLoader
{
	private sealed partial class ContentLoadIterator : IEnumerator, IDisposable, IEnumerator<System.Object>
	{
		private sealed partial class SpriteCallbackForwarder
		{
			/// <summary>
			/// Receives only non-null sprites. It must be assigned before any OnSpriteLoaded method
			/// gets a sprite, because invoking a null delegate throws NullReferenceException.
			/// </summary>
			internal Action<UInt64,ResourceHandle,Sprite> Callback;

			/// <summary>
			/// Holds the last sprite passed in, including null, so a failed load replaces an
			/// earlier sprite here.
			/// </summary>
			internal Sprite ForwardedSprite;

			/// <summary>
			/// Every OnSpriteLoaded method below has this same body. Callback runs before
			/// ForwardedSprite is written, so code inside Callback that reads ForwardedSprite still
			/// sees the previous value. If Callback throws, the field is not updated.
			/// </summary>
			internal void OnSpriteLoaded1(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				// Sprite is a UnityEngine.Object, so this overloaded comparison is also true for a
				// destroyed sprite, not only for a null reference.
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded2(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded3(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded4(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded5(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded6(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded7(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded8(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded9(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded10(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded11(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded12(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded13(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded14(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded15(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded16(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded17(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded18(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded19(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded20(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded21(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded22(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded23(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded24(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded25(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded26(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded27(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded28(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded29(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded30(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded31(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded32(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
			internal void OnSpriteLoaded33(UInt64 key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				ForwardedSprite = sprite;
			}
		}
	}

	private sealed partial class EventSpriteLoader : IEnumerator, IDisposable, IEnumerator<System.Object>
	{
		/// <summary>
		/// Packed resource key for the current attempt. Step 0 writes 0 or 1 here first, and the
		/// packed value replaces it a few lines later.
		/// </summary>
		internal UInt64 AssetHandle;

		/// <summary>
		/// Source text for both the parsed Index and the first asset path. It must be non-null
		/// before step 0 runs, because LastIndexOf is called on it directly.
		/// </summary>
		internal String LookupKey;

		/// <summary>
		/// Parsed once in step 0 and reused by the fallback load, so both attempts share the same
		/// number.
		/// </summary>
		internal UInt32 Index;

		internal String AssetPath;

		/// <summary>
		/// Copied into Holder.ForwardCallback in step 0. The fallback load hands it to the loader
		/// directly, without going through the holder.
		/// </summary>
		internal Action<UInt64,ResourceHandle,Sprite> Callback;

		/// <summary>
		/// Holds the Coroutine returned by StartCoroutine. An outer Unity coroutine that yields
		/// this value waits until the load finishes.
		/// </summary>
		internal System.Object Current;

		/// <summary>
		/// Each step method advances State only while this is false. When it is true, State stays
		/// at -1 after the first load starts, so the next call goes to the default branch.
		/// </summary>
		internal Boolean IsActive;

		/// <summary>
		/// 0 starts a run and 1 leads to the fallback check. -1 means the run is finished or a step
		/// is in progress. Values 4 and 6 are written but have no case of their own.
		/// </summary>
		internal Int32 State;

		/// <summary>
		/// Created fresh in every step 0, so results from an earlier run cannot influence the
		/// fallback check.
		/// </summary>
		private SpriteLoader.EventSpriteLoader.LoadStateHolder Holder;

		/// <summary>
		/// Two-stage load keyed by the correlation marker. The first call starts the primary load,
		/// and a later call with State 1 starts the fallback if no sprite arrived. Every path
		/// returns true.
		/// </summary>
		public Boolean MoveNextCorrelationId()
		{
			UInt32 step = (UInt32)State;
			// State is cleared before any work happens, so an exception thrown by Parse or by the
			// loader leaves the iterator at -1 instead of repeating step 0.
			State = -1;
			switch (step)
			{
			case 0u:
				Holder = new SpriteLoader.EventSpriteLoader.LoadStateHolder();
				Holder.ForwardCallback = Callback;
				AssetHandle = 1uL;
				// The digits after the last marker are parsed, or the whole key when the marker is
				// absent. UInt32.Parse throws on empty input, non-digit text or values above
				// 4294967295.
				int markerAt = LookupKey.LastIndexOf("mst_correlation_id");
				Index = UInt32.Parse(markerAt < 0 ? LookupKey : LookupKey.Substring(markerAt + "mst_correlation_id".Length));
				// Index is the only input here that varies per call. The other four arguments are
				// fixed for this loader.
				AssetHandle = ResourceHandle.PackKeyLayoutC(4294967212u, 53u, Index, 2u, 2u);
				AssetPath = "name" + LookupKey;
				// LoadedSprite is cleared just before the load starts, so the check in the next
				// step sees only what is set after that point.
				Holder.LoadedSprite = null;
				// The primary load reports through the holder's ForwardSpriteE, not straight to
				// Callback.
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardSpriteE));
				if (!IsActive)
				{
					State = 1;
				}
				return true;
			// Stage 1 exits the switch and continues to the fallback check below it.
			case 1u:
				break;
			case 2u:
				State = -1;
				return true;
			// This branch catches -1, 4 and any other unknown state and does no work.
			default:
				return true;
			}
			// The fallback runs only when the primary load left LoadedSprite null. Otherwise the
			// run ends.
			if (Holder.LoadedSprite == null)
			{
				AssetPath = ":{0}/{1}";
				AssetHandle = ResourceHandle.PackKeyLayoutB(4294967212u, 4294967267u, Index, 6u, 7u);
				// The fallback passes ForwardCallback directly, so its result reaches Callback
				// without touching Holder.LoadedSprite.
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardCallback));
				if (!IsActive)
				{
					State = 4;
				}
				return true;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Same two-stage shape as MoveNextCorrelationId, with a different marker and path prefix.
		/// The primary key uses PackKeyLayoutB and the fallback uses PackKeyLayoutA. Every path
		/// returns true.
		/// </summary>
		public Boolean MoveNextStoryTitle()
		{
			UInt32 step = (UInt32)State;
			State = -1;
			switch (step)
			{
			case 0u:
				Holder = new SpriteLoader.EventSpriteLoader.LoadStateHolder();
				Holder.ForwardCallback = Callback;
				AssetHandle = 0uL;
				// The digits after the last marker are parsed, or the whole key when the marker is absent.
				int markerAt = LookupKey.LastIndexOf("休日だというのに、今朝は随分お早いお目覚めですね");
				Index = UInt32.Parse(markerAt < 0 ? LookupKey : LookupKey.Substring(markerAt + "休日だというのに、今朝は随分お早いお目覚めですね".Length));
				AssetHandle = ResourceHandle.PackKeyLayoutB(4294967191u, 45u, Index, 1u, 0u);
				AssetPath = "leftBtnName" + LookupKey;
				Holder.LoadedSprite = null;
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardSpriteE));
				if (!IsActive)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
			if (Holder.LoadedSprite == null)
			{
				// A fixed fallback path that does not depend on LookupKey. Only the packed Index
				// distinguishes one key from another.
				AssetPath = "story_menu_select_title";
				AssetHandle = ResourceHandle.PackKeyLayoutA(4294967187u, 100u, Index, 3u, 7u);
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardCallback));
				if (!IsActive)
				{
					State = 4;
				}
				return true;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// CurrentValue1 through CurrentValue5 all return the same Current field.
		/// </summary>
		private System.Object CurrentValue1()
		{
			return Current;
		}

		private System.Object CurrentValue2()
		{
			return Current;
		}

		private System.Object CurrentValue3()
		{
			return Current;
		}

		/// <summary>
		/// Throws NotSupportedException, so the iterator cannot be rewound. A new run needs State
		/// set back to 0.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike the other step methods, this one returns false when it finishes, when it is in
		/// state 2 and in the default branch. An enumerator-driven caller therefore stops once no
		/// fallback is needed.
		/// </summary>
		public Boolean MoveNextRefuseCounts()
		{
			UInt32 step = (UInt32)State;
			State = -1;
			switch (step)
			{
			case 0u:
				Holder = new SpriteLoader.EventSpriteLoader.LoadStateHolder();
				Holder.ForwardCallback = Callback;
				AssetHandle = 1uL;
				// Example: "common_item_count_ko17" gives markerAt 0 and a marker length of 20, so
				// the parsed text is "17" and Index is 17.
				int markerAt = LookupKey.LastIndexOf("common_item_count_ko");
				Index = UInt32.Parse(markerAt < 0 ? LookupKey : LookupKey.Substring(markerAt + "common_item_count_ko".Length));
				AssetHandle = ResourceHandle.PackKeyLayoutC(29u, 29u, Index, 2u, 4u);
				AssetPath = "not applicable" + LookupKey;
				Holder.LoadedSprite = null;
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardSpriteE));
				if (!IsActive)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				// Returns false here, while the matching branch in the other step methods returns
				// true.
				return false;
			default:
				return false;
			}
			if (Holder.LoadedSprite == null)
			{
				AssetPath = "refuseCounts";
				AssetHandle = ResourceHandle.PackKeyLayoutC(5u, 4294967203u, Index, 8u, 0u);
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardCallback));
				if (!IsActive)
				{
					State = 4;
				}
				return true;
			}
			State = -1;
			return false;
		}

		private System.Object CurrentValue4()
		{
			return Current;
		}

		/// <summary>
		/// Takes the index from the text after the last '&gt;' character, with no named marker.
		/// Otherwise it matches the other step methods, and every path returns true.
		/// </summary>
		public Boolean MoveNextUserId()
		{
			UInt32 step = (UInt32)State;
			State = -1;
			switch (step)
			{
			case 0u:
				Holder = new SpriteLoader.EventSpriteLoader.LoadStateHolder();
				Holder.ForwardCallback = Callback;
				AssetHandle = 1uL;
				// Example: "abc>42" has '>' at position 3, so the substring starts at 4 and gives
				// "42". With no '>', LastIndexOf returns -1 and the sum 0 selects the whole key.
				Index = UInt32.Parse(LookupKey.Substring(LookupKey.LastIndexOf(">") + 1));
				AssetHandle = ResourceHandle.PackKeyLayoutD(31u, 4294967263u, Index, 7u, 4u);
				AssetPath = "userID" + LookupKey;
				Holder.LoadedSprite = null;
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardSpriteE));
				if (!IsActive)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
			if (Holder.LoadedSprite == null)
			{
				AssetPath = "num";
				AssetHandle = ResourceHandle.PackKeyLayoutC(4294967252u, 4294967221u, Index, 1u, 4u);
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardCallback));
				if (!IsActive)
				{
					State = 4;
				}
				return true;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Same two-stage load as the others, using PackKeyLayoutD for both keys. The fallback
		/// writes State 6 instead of 4.
		/// </summary>
		public Boolean MoveNextItemDescription()
		{
			UInt32 step = (UInt32)State;
			State = -1;
			switch (step)
			{
			case 0u:
				Holder = new SpriteLoader.EventSpriteLoader.LoadStateHolder();
				Holder.ForwardCallback = Callback;
				AssetHandle = 1uL;
				int markerAt = LookupKey.LastIndexOf("battlemenu_helpselect_title");
				Index = UInt32.Parse(markerAt < 0 ? LookupKey : LookupKey.Substring(markerAt + "battlemenu_helpselect_title".Length));
				AssetHandle = ResourceHandle.PackKeyLayoutD(94u, 2u, Index, 2u, 3u);
				AssetPath = "def" + LookupKey;
				Holder.LoadedSprite = null;
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardSpriteE));
				if (!IsActive)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
			if (Holder.LoadedSprite == null)
			{
				AssetPath = "item_description";
				AssetHandle = ResourceHandle.PackKeyLayoutD(4294967197u, 67u, Index, 1u, 4u);
				Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHandle, Holder.ForwardCallback));
				if (!IsActive)
				{
					// No case handles 6, so a later call falls to the default branch and returns
					// true without doing work.
					State = 6;
				}
				return true;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// The generic interface Current exposes the same Coroutine held in the Current field.
		/// </summary>
		System.Object IEnumerator<System.Object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		/// <summary>
		/// Dispose44, ReleaseState and ResetState have identical bodies. Each clears IsActive and
		/// parks State at -1, so any later step call only reaches the default branch.
		/// </summary>
		public void Dispose44()
		{
			IsActive = false;
			State = -1;
		}

		/// <summary>
		/// Always throws NotSupportedException and touches no state.
		/// </summary>
		public void ThrowNotSupported()
		{
			throw new NotSupportedException();
		}

		public void ReleaseState()
		{
			IsActive = false;
			State = -1;
		}

		private System.Object CurrentValue5()
		{
			return Current;
		}

		/// <summary>
		/// Despite its name, this method does not restart the loader. State becomes -1, not 0, so
		/// step 0 will not run again until State is set back to 0.
		/// </summary>
		public void ResetState()
		{
			IsActive = false;
			State = -1;
		}
	}
}
