using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Each call runs one stage of a two-stage sprite load, chosen by State, and then returns.
		/// This loader returns false from every branch, including the ones that start a load.
		/// </summary>
		public bool LoadBattleThumbnail()
		{
			// State is read and then set to -1 before any work. If a stage throws, for example in
			// uint.Parse, State stays -1 and every later call takes the default branch.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			// State 0 is the int default, so a fresh instance starts here. It builds a new relay
			// that passes loaded sprites on to OnLoaded and keeps the result for the check after
			// resuming.
			case 0u:
				LoadContext = new CardParamCallbackRelay();
				LoadContext.Owner = this;
				LoadContext.OnLoaded = OnLoaded;
				// LastIndexOf returns the start of the match, so the length of the match is added
				// and only the text after it is passed to uint.Parse.
				AssetId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("card_btl_thum/ca_btl_thum_") + "card_btl_thum/ca_btl_thum_".Length));
				AssetPath = "com_btn_tab_{0}" + AssetPath;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackKeyLayoutC(4294967205u, 21u, AssetId, 3u, 3u);
				// LoadedSprite must be cleared before StartCoroutine. Unity runs the new coroutine
				// up to its first yield inside that call, so a result delivered then would
				// otherwise be wiped out afterwards.
				LoadContext.LoadedSprite = null;
				// The relay's method is passed rather than OnLoaded itself. That way the first
				// result, even a null sprite, ends up in LoadedSprite.
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnSpriteLoaded24));
				// When StopLoading or Dispose has set IsStarted to true, no resume state is
				// stored. State stays -1 and the next call returns through the default branch.
				if (!IsStarted)
				{
					State = 1;
				}
				return false;
			// State 1 is the resume point after the first load; it breaks out to the fallback
			// check below.
			case 1u:
				break;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
			// A null LoadedSprite means the relay got no sprite or was never called. Either way, a
			// second load starts from a fixed path with the same AssetId.
			if (LoadContext.LoadedSprite == null)
			{
				AssetPath = "event_type";
				AssetKey = ResourceHandle.PackKeyLayoutD(4294967191u, 4294967216u, AssetId, 2u, 0u);
				// Here OnLoaded is passed directly, so the fallback result skips the relay and
				// LoadedSprite is left unchanged.
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnLoaded));
				if (!IsStarted)
				{
					State = 4;
				}
				return false;
			}
			// Reached when the first load delivered a sprite, so no fallback is needed.
			State = -1;
			return false;
		}

		/// <summary>
		/// Throws NotSupportedException on every call.
		/// </summary>
		public void UnsupportedOperationB()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns the handle from the most recent StartCoroutine call, the same value both Current
		/// properties give. It is null before stage 0 runs.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentOne()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// This is the IEnumerator step. It returns true right after starting a load, so a Unity
		/// runner driving this object yields CoroutineHandle and resumes only when that inner
		/// coroutine ends. It returns false once nothing is left to load.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				LoadContext = new CardParamCallbackRelay();
				LoadContext.Owner = this;
				LoadContext.OnLoaded = OnLoaded;
				// Parses the text after the last underscore. For "abc_42", LastIndexOf gives 3 and
				// Substring(4) gives "42", so AssetId is 42. With no underscore, -1 + 1 = 0 and
				// the whole path is parsed. Non-digit text throws FormatException, and values
				// above 4294967295 throw OverflowException.
				AssetId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
				// AssetPath is overwritten here, so the input path is gone once stage 0 has run.
				AssetPath = "tutorial/" + AssetPath;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackKeyLayoutD(34u, 29u, AssetId, 6u, 3u);
				LoadContext.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnSpriteLoaded04));
				if (!IsStarted)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			// State 2 is stored after the fallback starts. The call after that coroutine finishes
			// ends the sequence with false.
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
			if (LoadContext.LoadedSprite == null)
			{
				AssetPath = "tutorial/tutorial_pop_1";
				// Same key arguments as the first load, so the two attempts differ only in path.
				AssetKey = ResourceHandle.PackKeyLayoutD(34u, 29u, AssetId, 6u, 3u);
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnLoaded));
				if (!IsStarted)
				{
					State = 2;
				}
				return true;
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Same two stages and return values as MoveNext, with its own prefix, key layout and
		/// fallback path.
		/// </summary>
		public bool LoadDeckDataImage()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				LoadContext = new CardParamCallbackRelay();
				LoadContext.Owner = this;
				LoadContext.OnLoaded = OnLoaded;
				// The length of the matched word is added so the parsed text begins after the
				// match; a missing match returns -1.
				AssetId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("password") + "password".Length));
				AssetPath = "white" + AssetPath;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackKeyLayoutB(92u, 4294967172u, AssetId, 6u, 2u);
				LoadContext.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnSpriteLoaded07));
				if (!IsStarted)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
			if (LoadContext.LoadedSprite == null)
			{
				AssetPath = "deckDataList";
				// The fallback key uses different fixed arguments from the first key, so the two
				// attempts differ in both path and key.
				AssetKey = ResourceHandle.PackKeyLayoutB(4294967202u, 11u, AssetId, 5u, 4u);
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnLoaded));
				if (!IsStarted)
				{
					State = 2;
				}
				return true;
			}
			State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentTwo()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// IsStarted true stops later stages from storing a resume state, and State -1 sends the
		/// next call to the default branch. A coroutine already started keeps running, but this
		/// object will not advance.
		/// </summary>
		public void StopLoading()
		{
			IsStarted = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentThree()
		{
			return CoroutineHandle;
		}

		public void UnsupportedOperationA()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same two-stage layout as the other loaders; every branch here returns false.
		/// </summary>
		public bool LoadUnitEditMenuTitle()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				LoadContext = new CardParamCallbackRelay();
				LoadContext.Owner = this;
				LoadContext.OnLoaded = OnLoaded;
				// Parsing starts right after the last "red". For "xred7", LastIndexOf gives 1, and
				// 1 + 3 = 4, so Substring(4) is "7" and AssetId is 7.
				AssetId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("red") + "red".Length));
				AssetPath = "unitedit_menu_title" + AssetPath;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackKeyLayoutD(4294967253u, 4294967228u, AssetId, 7u, 6u);
				LoadContext.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnSpriteLoaded04));
				if (!IsStarted)
				{
					State = 0;
				}
				return false;
			case 1u:
				break;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
			if (LoadContext.LoadedSprite == null)
			{
				AssetPath = "areaID";
				AssetKey = ResourceHandle.PackKeyLayoutC(107u, 46u, AssetId, 6u, 4u);
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnLoaded));
				if (!IsStarted)
				{
					State = 8;
				}
				return false;
			}
			State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentFour()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Clears IsStarted so that later stages store their resume states again. State -1, read as
		/// uint 4294967295, still maps to the default branch, so State has to be set to 0 before a
		/// call can start a new load.
		/// </summary>
		public void RestartLoading()
		{
			IsStarted = false;
			State = -1;
		}

		/// <summary>
		/// Gives the handle a Unity runner waits on after MoveNext returns true.
		/// </summary>
		object IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return CoroutineHandle;
			}
		}

		/// <summary>
		/// Same stages as the others, but it returns false after starting each load. It returns
		/// true from the State 2 branch, the default branch and the finished path.
		/// </summary>
		public bool LoadMstDownloadText()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				LoadContext = new CardParamCallbackRelay();
				LoadContext.Owner = this;
				LoadContext.OnLoaded = OnLoaded;
				// Takes the text after the last "S". For "AS12", LastIndexOf gives 1 and
				// Substring(2) gives "12". With no "S", -1 + 1 = 0 and the whole path is parsed.
				AssetId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("S") + 1));
				AssetPath = "{0}/{1}" + AssetPath;
				AssetKey = 1uL;
				AssetKey = ResourceHandle.PackKeyLayoutB(4294967183u, 4294967225u, AssetId, 6u, 8u);
				LoadContext.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnSpriteLoaded06));
				if (!IsStarted)
				{
					State = 1;
				}
				return false;
			case 1u:
				break;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
			if (LoadContext.LoadedSprite == null)
			{
				AssetPath = "mst_dl_txt";
				AssetKey = ResourceHandle.PackKeyLayoutA(104u, 124u, AssetId, 6u, 3u);
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnLoaded));
				if (!IsStarted)
				{
					State = 5;
				}
				return false;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Sets nothing. Stage 0 reads AssetPath and OnLoaded, so the creator assigns both before
		/// the first call. State and IsStarted start at 0 and false.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public AssetLoadIterator4()
		{
		}

		/// <summary>
		/// Rewinding is not supported, and stage 0 also replaces AssetPath. Running the load again
		/// needs a new instance with the input path set.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as StopLoading; a foreach over this object calls it when the loop ends.
		/// </summary>
		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			IsStarted = true;
			State = -1;
		}

		/// <summary>
		/// Throws NotSupportedException on every call.
		/// </summary>
		public void UnsupportedOperationC()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Generic Current; returns the same handle as the non-generic property.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return CoroutineHandle;
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentFive()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentSix()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Returns like MoveNext: true right after starting either load, false otherwise.
		/// </summary>
		public bool LoadTitleImage()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				LoadContext = new CardParamCallbackRelay();
				LoadContext.Owner = this;
				LoadContext.OnLoaded = OnLoaded;
				// Parsing starts right after the last occurrence of the search text. If it sits at
				// index 5, Substring begins at 5 + 15 = 20.
				AssetId = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("DeleteDirectory") + "DeleteDirectory".Length));
				AssetPath = "title" + AssetPath;
				AssetKey = 0uL;
				AssetKey = ResourceHandle.PackKeyLayoutC(8u, 4294967192u, AssetId, 0u, 2u);
				LoadContext.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnSpriteLoaded24));
				if (!IsStarted)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
			if (LoadContext.LoadedSprite == null)
			{
				AssetPath = "option_sns_url_android_line";
				AssetKey = ResourceHandle.PackKeyLayoutD(51u, 4294967273u, AssetId, 7u, 7u);
				CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadContext.OnLoaded));
				if (!IsStarted)
				{
					State = 2;
				}
				return true;
			}
			State = -1;
			return false;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentSeven()
		{
			return CoroutineHandle;
		}

		private sealed partial class CardParamCallbackRelay
		{
			/// <summary>
			/// The caller's callback, copied from the iterator in stage 0. The relay methods call
			/// it only with non-null sprites.
			/// </summary>
			internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

			/// <summary>
			/// Holds the last result delivered through a relay method, null included. Stage 0
			/// clears it, and the State 1 resume reads it to decide on the fallback.
			/// </summary>
			internal Sprite LoadedSprite;

			/// <summary>
			/// Back-reference to the iterator, set in stage 0.
			/// </summary>
			internal AssetLoadIterator4 Owner;

			/// <summary>
			/// Every OnSpriteLoaded method in this relay has this same body. A non-null sprite is
			/// passed on, then the result is stored even when null, so a first load with no sprite
			/// leaves LoadedSprite null and triggers the fallback.
			/// </summary>
			internal void OnSpriteLoaded21(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				// Stored after forwarding, so if OnLoaded throws, LoadedSprite keeps the null set
				// in stage 0.
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded06(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded07(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded08(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded09(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			public CardParamCallbackRelay()
			{
			}

			internal void OnSpriteLoaded01(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded02(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded03(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded04(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded05(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded20(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded22(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded23(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded24(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded25(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded26(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded27(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded28(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded29(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded30(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded19(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded18(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		/// <summary>
		/// Input path whose trailing number becomes AssetId. Stage 0 replaces it with a prefixed
		/// path, and the fallback replaces it with a fixed one.
		/// </summary>
		internal string AssetPath;

		/// <summary>
		/// Parsed once in stage 0 and reused for both keys.
		/// </summary>
		internal uint AssetId;

		/// <summary>
		/// Key passed with AssetPath to LoadSpriteByHandleKey; rebuilt before each load.
		/// </summary>
		internal ulong AssetKey;

		/// <summary>
		/// Receives non-null sprites from the first load through the relay, and is handed unwrapped
		/// to the fallback load.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

		/// <summary>
		/// Value returned by the last StartCoroutine call and exposed through Current.
		/// </summary>
		internal object CoroutineHandle;

		/// <summary>
		/// When true, stages store no resume state. StopLoading and Dispose set it; RestartLoading
		/// clears it.
		/// </summary>
		internal bool IsStarted;

		/// <summary>
		/// 0 runs stage 0, 1 resumes for the fallback check, and 2 ends with a final return. Every
		/// other value, -1 included, takes the default branch.
		/// </summary>
		internal int State;

		/// <summary>
		/// Relay created fresh in each stage 0 and read again when State 1 resumes.
		/// </summary>
		private CardParamCallbackRelay LoadContext;
	}
}
