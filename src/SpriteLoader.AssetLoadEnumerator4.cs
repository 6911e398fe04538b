/*
 * Loads one sprite through a coroutine, and if that produces no sprite, tries a second fixed path.
 * MoveNext is the main path. On its first step it parses a number from the end of AssetName, packs
 * it into Key, and starts LoadSpriteByHandleKey on ResourceManagerInstance. On the next step it
 * reads Holder.LoadedSprite to decide whether to start the fallback load. State drives the steps
 * and DisposeRequested blocks further steps; both are shared by every Advance method and by the
 * stop and resume methods. AssetName and Callback must be set before the first step, because step
 * 0 reads both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Same two-step shape as MoveNext, with its own marker, key layout and path prefix. Both
		/// branches leave State at 0, so the next call runs the first step again and builds a fresh
		/// Holder.
		/// </summary>
		public bool AdvanceBattleHispeed()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 1uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("menu_prebox_list_subtitle") + 0));
				Key = ResourceHandle.PackKeyLayoutC(97u, 1u, Index, 2u, 6u);
				AssetPath = "battle_hispeed_button" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite26));
				if (!DisposeRequested)
				{
					State = 0;
				}
				return true;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "stillstory_non_text";
					Key = ResourceHandle.PackKeyLayoutB(4294967266u, 6u, Index, 4u, 0u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 0;
					}
					return true;
				}
				break;
			case 2:
				break;
			}
			return false;
		}

		/// <summary>
		/// Works like MoveNext but returns false after starting each load. A caller that loops on
		/// the return value therefore stops after one step, while the started coroutine keeps
		/// running on ResourceManagerInstance.
		/// </summary>
		public bool AdvanceEventRaidComeback()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 0uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("mst_card_id") + 1));
				Key = ResourceHandle.PackKeyLayoutD(4294967188u, 6u, Index, 8u, 5u);
				AssetPath = "eventRaid/battleComeback" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite10));
				if (!DisposeRequested)
				{
					State = 0;
				}
				return false;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "back_menu";
					Key = ResourceHandle.PackKeyLayoutA(35u, 0u, Index, 4u, 3u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 6;
					}
					return false;
				}
				break;
			case 2:
				break;
			}
			return false;
		}

		/// <summary>
		/// Clears the stop flag but leaves State at -1. It does not restart a sequence: the next
		/// MoveNext still falls into its default case and returns false.
		/// </summary>
		public void MarkRunning()
		{
			DisposeRequested = false;
			State = -1;
		}

		/// <summary>
		/// Same effect as Dispose: the flag is set and State is -1, so the next MoveNext returns
		/// false.
		/// </summary>
		public void MarkStopped()
		{
			DisposeRequested = true;
			State = -1;
		}

		/// <summary>
		/// Returns the same value as both Current properties, the value from the last
		/// StartCoroutine call.
		/// </summary>
		private object GetCurrentAlpha()
		{
			return CurrentValue;
		}

		private object GetCurrentBravo()
		{
			return CurrentValue;
		}

		private object GetCurrentCharlie()
		{
			return CurrentValue;
		}

		public void StopLoading()
		{
			DisposeRequested = true;
			State = -1;
		}

		private object GetCurrentDelta()
		{
			return CurrentValue;
		}

		/// <summary>
		/// The enumerator cannot be rewound; a new instance is needed to load again.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Throws unconditionally, like the other ThrowUnsupported methods in this class.
		/// </summary>
		public void ThrowUnsupportedRewind()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentEcho()
		{
			return CurrentValue;
		}

		private object GetCurrentFoxtrot()
		{
			return CurrentValue;
		}

		private object GetCurrentGolf()
		{
			return CurrentValue;
		}

		public void ThrowUnsupportedSeek()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedClone()
		{
			throw new NotSupportedException();
		}

		public void CancelLoading()
		{
			DisposeRequested = true;
			State = -1;
		}

		public void AbortLoading()
		{
			DisposeRequested = true;
			State = -1;
		}

		public void ThrowUnsupportedRestart()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// After the first load, and again after the fallback, State goes to 1. Each further call
		/// therefore checks Holder.LoadedSprite again, and if it is still null, starts the fallback
		/// load once more.
		/// </summary>
		public bool AdvanceAccessToken()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 1uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("selected_card_param") + 0));
				Key = ResourceHandle.PackKeyLayoutA(4294967226u, 8u, Index, 5u, 8u);
				AssetPath = "access_token" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite25));
				if (!DisposeRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "deckID";
					Key = ResourceHandle.PackKeyLayoutC(48u, 0u, Index, 3u, 1u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 2:
				break;
			}
			return false;
		}

		public void ThrowUnsupportedPause()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The first load sets State to 0 and the fallback sets it to 8, which no case handles.
		/// After a fallback, the next call takes the default case and returns false.
		/// </summary>
		public bool AdvanceAttackEffect()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 0uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("resource read count") + 1));
				Key = ResourceHandle.PackKeyLayoutD(107u, 1u, Index, 0u, 4u);
				AssetPath = "atkEff" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite27));
				if (!DisposeRequested)
				{
					State = 0;
				}
				return true;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "cdf_icon_corest_{0}_{1}";
					Key = ResourceHandle.PackKeyLayoutB(4294967245u, 3u, Index, 2u, 1u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 8;
					}
					return true;
				}
				break;
			case 2:
				break;
			}
			return false;
		}

		private object GetCurrentHotel()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Clears the flag and sets State to -1, with the same effect as MarkRunning.
		/// </summary>
		public void ResumeLoading()
		{
			DisposeRequested = false;
			State = -1;
		}

		private object GetCurrentIndia()
		{
			return CurrentValue;
		}

		public void ThrowUnsupportedResume()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentJuliett()
		{
			return CurrentValue;
		}

		private object GetCurrentKilo()
		{
			return CurrentValue;
		}

		private object GetCurrentLima()
		{
			return CurrentValue;
		}

		public void HaltLoading()
		{
			DisposeRequested = true;
			State = -1;
		}

		/// <summary>
		/// Here the default and finishing paths return true and the load-starting paths return
		/// false, the reverse of MoveNext.
		/// </summary>
		public bool AdvanceSlideRight()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return true;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 1uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("type") + 1));
				Key = ResourceHandle.PackKeyLayoutB(122u, 3u, Index, 0u, 2u);
				AssetPath = "slideR" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite16));
				if (!DisposeRequested)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "/";
					Key = ResourceHandle.PackKeyLayoutA(4294967202u, 0u, Index, 4u, 8u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 3;
					}
					return false;
				}
				break;
			case 2:
				break;
			}
			return true;
		}

		private object GetCurrentMike()
		{
			return CurrentValue;
		}

		private object GetCurrentNovember()
		{
			return CurrentValue;
		}

		private object GetCurrentOscar()
		{
			return CurrentValue;
		}

		public void ThrowUnsupportedCancel()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedPeek()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedSkip()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Runs the load in three states. State 0 starts the primary load and moves to 1. State 1
		/// starts the fallback only if no sprite was recorded, then moves to 2. State 2, or any
		/// other value, ends the sequence.
		/// </summary>
		public bool MoveNext()
		{
			int state = State;
			// State is set to -1 before any work. If parsing or starting a coroutine throws, or a
			// stop is requested, the enumerator is left finished rather than stuck in a half-done
			// state.
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0:
				// A new context is made for each run, so a sprite recorded by an earlier run
				// cannot skip this run's fallback check.
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 0uL;
				// Takes the text after the last underscore; for example, "ca_name_0100205" gives
				// "0100205", which parses to 100205. With no underscore, LastIndexOf gives -1, so
				// the whole name is parsed. A non-numeric tail makes uint.Parse throw
				// FormatException.
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("_") + 1));
				Key = ResourceHandle.PackKeyLayoutD(26u, 7u, Index, 6u, 3u);
				// The primary path is the folder prefix followed by the full AssetName, not just
				// the parsed number.
				AssetPath = "card_frame_name/" + AssetName;
				// Cleared before the load starts, so the check in state 1 only sees a sprite from
				// this load.
				Holder.LoadedSprite = null;
				// The returned value becomes Current, so a coroutine driving this enumerator
				// yields on the load and resumes once it ends.
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite35));
				// If a stop was requested by the time the load was started, State stays -1 and the
				// next call ends without a fallback.
				if (!DisposeRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				// LoadedSprite is what OnSpriteLoaded records, including null. A null here means
				// the primary load delivered no sprite, or the stored value is still the null from
				// step 0.
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "card_frame_name/ca_name_0100101";
					// The fallback reuses the same packed key as the primary load, so the callback
					// receives the same key for either path.
					Key = ResourceHandle.PackKeyLayoutD(26u, 7u, Index, 6u, 3u);
					// The fallback passes the caller's callback directly, without the context. Its
					// result is not recorded in LoadedSprite, and the callback is not filtered for
					// null sprites here.
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						// Moving to 2 makes the next call end the sequence whatever the fallback
						// delivered.
						State = 2;
					}
					return true;
				}
				// A sprite was found on the first try, so no fallback is started and State stays
				// -1.
				break;
			case 2:
				break;
			}
			// Reached after case 2, or from case 1 when no fallback was needed; the sequence is
			// over.
			return false;
		}

		private object GetCurrentPapa()
		{
			return CurrentValue;
		}

		private object GetCurrentQuebec()
		{
			return CurrentValue;
		}

		private object GetCurrentRomeo()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Gives the last started coroutine, so a yielding caller waits on it.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// State is not set here and starts at the int default of 0, so the first MoveNext runs the
		/// primary load.
		/// </summary>
		[DebuggerHidden]
		public AssetLoadEnumerator4()
		{
		}

		private object GetCurrentSierra()
		{
			return CurrentValue;
		}

		private object GetCurrentTango()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Follows MoveNext's states (0 to 1, then 1 to 2), but every return value is true,
		/// including for default and finished states.
		/// </summary>
		public bool AdvanceUserFollow()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return true;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 1uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("userID") + 1));
				Key = ResourceHandle.PackKeyLayoutC(112u, 0u, Index, 7u, 0u);
				AssetPath = "user_follow" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite25));
				if (!DisposeRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "menu_prebox_btn_tab_list";
					Key = ResourceHandle.PackKeyLayoutC(67u, 0u, Index, 5u, 4u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 2;
					}
					return true;
				}
				break;
			case 2:
				break;
			}
			return true;
		}

		private object GetCurrentUniform()
		{
			return CurrentValue;
		}

		private object GetCurrentVictor()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Ends the sequence like Dispose: the next MoveNext returns false.
		/// </summary>
		public void EndLoading()
		{
			DisposeRequested = true;
			State = -1;
		}

		/// <summary>
		/// Every path returns false, and both loads leave State at 1, so each call after the first
		/// repeats the fallback check.
		/// </summary>
		public bool AdvanceCoopBattleData()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return false;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 1uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("chara_eye_pos_y") + 0));
				Key = ResourceHandle.PackKeyLayoutB(4294967248u, 3u, Index, 4u, 5u);
				AssetPath = "coopBattleData" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite14));
				if (!DisposeRequested)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "senbura_token.sav";
					Key = ResourceHandle.PackKeyLayoutC(118u, 3u, Index, 8u, 0u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 1;
					}
					return false;
				}
				break;
			case 2:
				break;
			}
			return false;
		}

		/// <summary>
		/// The first load moves State to 1 and the fallback moves it to 3. Every return value,
		/// including the default case, is true.
		/// </summary>
		public bool AdvanceCommonDecision()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return true;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 1uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("mst_item") + 1));
				Key = ResourceHandle.PackKeyLayoutB(23u, 6u, Index, 5u, 4u);
				AssetPath = "common_decision" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite04));
				if (!DisposeRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "common_symbol_wavy_full";
					Key = ResourceHandle.PackKeyLayoutB(4294967219u, 0u, Index, 6u, 8u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 3;
					}
					return true;
				}
				break;
			case 2:
				break;
			}
			return true;
		}

		/// <summary>
		/// Same effect as MarkRunning: the flag is cleared and State stays -1.
		/// </summary>
		public void RestartLoading()
		{
			DisposeRequested = false;
			State = -1;
		}

		private object GetCurrentWhiskey()
		{
			return CurrentValue;
		}

		/// <summary>
		/// The first load sets State to 0, so a further call rebuilds Holder and starts the primary
		/// load again. The fallback sets State to 6, which falls into the default case.
		/// </summary>
		public bool AdvanceSilverPopup()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return true;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 0uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("user_max_follow") + 1));
				Key = ResourceHandle.PackKeyLayoutA(4294967280u, 4u, Index, 5u, 8u);
				AssetPath = "PopupCommonCustomeMessage" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite08));
				if (!DisposeRequested)
				{
					State = 0;
				}
				return false;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "silver";
					Key = ResourceHandle.PackKeyLayoutD(65u, 0u, Index, 8u, 8u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 6;
					}
					return false;
				}
				break;
			case 2:
				break;
			}
			return true;
		}

		/// <summary>
		/// Same effect as Dispose.
		/// </summary>
		public void TerminateLoading()
		{
			DisposeRequested = true;
			State = -1;
		}

		public void ThrowUnsupportedFlush()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedTrim()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The first load moves State to 1 and the fallback to 4. Every path, including the default
		/// case, returns true.
		/// </summary>
		public bool AdvanceUniteEdit()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			default:
				return true;
			case 0:
				Holder = new SpriteCallbackContext();
				Holder.Callback = Callback;
				Key = 0uL;
				Index = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("battle_num") + 0));
				Key = ResourceHandle.PackKeyLayoutC(4294967198u, 8u, Index, 1u, 7u);
				AssetPath = "unitedit" + AssetName;
				Holder.LoadedSprite = null;
				CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.RelaySprite20));
				if (!DisposeRequested)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Holder.LoadedSprite == null)
				{
					AssetPath = "on";
					Key = ResourceHandle.PackKeyLayoutC(59u, 7u, Index, 0u, 7u);
					CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, Key, Holder.Callback));
					if (!DisposeRequested)
					{
						State = 4;
					}
					return true;
				}
				break;
			case 2:
				break;
			}
			return true;
		}

		public void ThrowUnsupportedSnapshot()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as MarkRunning; it does not restart the sequence.
		/// </summary>
		public void ActivateLoading()
		{
			DisposeRequested = false;
			State = -1;
		}

		private sealed partial class SpriteCallbackContext
		{
			/// <summary>
			/// Copied from the outer Callback at step 0. It must be non-null whenever a non-null
			/// sprite arrives, or OnSpriteLoaded throws.
			/// </summary>
			internal Action<ulong, ResourceHandle, Sprite> Callback;

			/// <summary>
			/// Holds the last sprite passed to OnSpriteLoaded, including null. The state 1 step
			/// reads it to decide whether to fall back.
			/// </summary>
			internal Sprite LoadedSprite;

			/// <summary>
			/// Forwards only non-null sprites to Callback, but records every value. A failed load
			/// therefore triggers the fallback without calling the caller.
			/// </summary>
			internal void OnSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		/// <summary>
		/// Must be set before the first step; it supplies both the parsed number and the primary
		/// path.
		/// </summary>
		internal string AssetName;

		/// <summary>
		/// Number parsed from AssetName in step 0 and reused by the fallback's key.
		/// </summary>
		internal uint Index;

		/// <summary>
		/// Packed by ResourceHandle from Index and fixed values; passed to the load and on to the
		/// callback.
		/// </summary>
		internal ulong Key;

		/// <summary>
		/// Path of the load most recently started.
		/// </summary>
		internal string AssetPath;

		/// <summary>
		/// The caller's sprite handler. It receives the primary result through Holder and the
		/// fallback result directly.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> Callback;

		/// <summary>
		/// Value from the last StartCoroutine call, returned by every Current accessor.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Set by Dispose and the stop methods, and cleared by the resume methods. When true, a
		/// step leaves State at -1 after starting its load.
		/// </summary>
		internal bool DisposeRequested;

		/// <summary>
		/// 0 means not started, 1 means the primary load was started, 2 means the fallback was
		/// started, and -1 means running or finished.
		/// </summary>
		internal int State;

		/// <summary>
		/// Replaced at the start of each run; see SpriteCallbackContext.
		/// </summary>
		private SpriteCallbackContext Holder;

		/// <summary>
		/// Same value as the non-generic Current.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Marks the enumerator finished; a coroutine that was already started is not stopped here.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			DisposeRequested = true;
			State = -1;
		}
	}
}
