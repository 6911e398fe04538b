/*
 * Loads a sprite in two stages, with a fallback, using an enumerator-style state machine written
 * by hand. In state 0 a step method builds a fresh SpriteLoadContext, prefixes AssetPath, packs a
 * resource key and starts a coroutine whose callback reports into the context. In state 1, if the
 * context still holds no sprite, it starts a second load with a fixed path and key that reports
 * straight to the caller's callback. State 2 only ends the sequence. CoroutineHandle holds the
 * latest started coroutine, and both Current getters and every ReadCurrentValue method return it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Diagnostics;
public static partial class SpriteLoader {
	
	private sealed partial class LoaderHelper : IDisposable, IEnumerator, IEnumerator<object> {
		
		private sealed partial class SpriteCallbackHolder
		{
			/// <summary>
			/// Receives each non-null sprite given to a RelaySprite method. It is invoked without a
			/// null check, so it must be assigned before any relay receives a non-null sprite, or a
			/// NullReferenceException follows.
			/// </summary>
			internal Action<ulong, ResourceHandle, Sprite> Callback;
			
			/// <summary>
			/// Last sprite passed to any RelaySprite method, including null, so a later null result
			/// replaces an earlier sprite.
			/// </summary>
			internal Sprite LoadedSprite;
			
			/// <summary>
			/// Forwards the sprite to Callback only when it is non-null, then records it either
			/// way. Under Unity's overloaded == a destroyed Sprite also compares equal to null, so
			/// it is recorded but not forwarded.
			/// </summary>
			internal void RelaySprite1(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			/// <summary>
			/// Same body as RelaySprite1, and so are RelaySprite3 through RelaySprite12; they
			/// differ only in name.
			/// </summary>
			internal void RelaySprite2(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite3(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite4(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite5(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite6(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite7(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite8(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite9(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			
			internal void RelaySprite12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
		}
	}
	
	
	
	private sealed partial class AssetLoadEnumerator9 : IDisposable, IEnumerator, IEnumerator<object> {
		
		/// <summary>
		/// Packed resource key for the current load. State 0 and the state 1 fallback both
		/// overwrite it with the result of a ResourceHandle.PackKeyLayout call.
		/// </summary>
		internal ulong AssetKey;
		
		/// <summary>
		/// Set by the caller before the first step and used as a suffix. State 0 prepends a fixed
		/// prefix, and a null suffix leaves just the prefix because string concatenation treats
		/// null as empty. The state 1 fallback replaces it with a fixed path.
		/// </summary>
		internal string AssetPath;
		
		/// <summary>
		/// Caller's result callback. State 0 copies it into Context.OnLoaded, and the fallback load
		/// in state 1 reports to that copy directly.
		/// </summary>
		internal Action<ulong, ResourceHandle, Sprite> LoadCallback;
		
		/// <summary>
		/// Object returned by the latest StartCoroutine call; this is what the enumerator exposes
		/// as its current value.
		/// </summary>
		internal object CoroutineHandle;
		
		/// <summary>
		/// When true, a step that starts a load leaves State at -1 instead of advancing, so the
		/// next call matches no case.
		/// </summary>
		internal bool StopRequested;
		
		/// <summary>
		/// Step position: 0 starts the first load, 1 checks its result and may start the fallback,
		/// and 2 finishes. -1 and any other value match no case.
		/// </summary>
		internal int State;
		
		/// <summary>
		/// Replaced with a new instance on each state 0, so state 1 checks LoadedSprite on the
		/// instance created for the latest first load.
		/// </summary>
		private SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext Context;
		
		/// <summary>
		/// Runs the "enemyHP" sequence. State 0 moves to 1; state 1 with no sprite moves to 4,
		/// which matches no case, so the call after that only returns. Every path returns true.
		/// </summary>
		public bool StepEnemyHp()
		{
			// State is read and then set to -1 before dispatch. A path that picks no next state,
			// or that throws, therefore leaves the machine finished.
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 0uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutB(1u, 90u, 1u, 5u, 2u);
				this.AssetPath = "enemyHP" + this.AssetPath;
				// Cleared before the load starts, so state 1 sees null unless the context recorded
				// a sprite in between.
				this.Context.LoadedSprite = null;
				// The first load reports through a method on the context, whereas the state 1
				// fallback reports to OnLoaded directly.
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded9)));
				// If StopRequested is already set, State stays -1 and the sequence ends once this
				// load has been started.
				if (!this.StopRequested)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				// Runs the fallback only when the first load left no sprite in the context;
				// otherwise the sequence ends.
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "chara";
					this.AssetKey = ResourceHandle.PackKeyLayoutC(3u, 47u, 2u, 5u, 6u);
					// The fallback result goes straight to the caller's callback and is not
					// recorded in Context.LoadedSprite.
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 4;
					}
					return true;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			// Reached by state 1 when a sprite was recorded, by state 2, and by any unknown state;
			// in each case State is -1.
			return true;
		}
		
		public void Reset54()
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Runs the "quest_start" sequence. State 0 sets State back to 0, so each call made while
		/// not stopped creates a new context and starts another first load. The fallback moves to
		/// 5, and every path returns false.
		/// </summary>
		public bool StepQuestStart()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 0uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutD(8u, 4294967246u, 0u, 4u, 3u);
				this.AssetPath = "quest_start" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded14)));
				if (!this.StopRequested)
				{
					this.State = 0;
				}
				return false;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "popup_autoedit_title";
					this.AssetKey = ResourceHandle.PackKeyLayoutD(1u, 4294967201u, 5u, 3u, 4u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 5;
					}
					return false;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return false;
		}
		
		/// <summary>
		/// Marks the run stopped and finished. A coroutine that has already started is not touched,
		/// because only State and StopRequested change.
		/// </summary>
		public void Dispose46()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		public void Stop()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		/// <summary>
		/// Runs the "userID" sequence. State 0 and the fallback both leave State at 0 when not
		/// stopped, so each call starts a new first load. Every path returns true.
		/// </summary>
		public bool StepUserId()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 0uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutA(6u, 88u, 0u, 4u, 5u);
				this.AssetPath = "userID" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.RelayRemoteSprite)));
				if (!this.StopRequested)
				{
					this.State = 0;
				}
				return true;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "billing_error_title";
					this.AssetKey = ResourceHandle.PackKeyLayoutD(5u, 4294967203u, 4u, 4u, 0u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 0;
					}
					return true;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return true;
		}
		
		/// <summary>
		/// Clears the stop flag but sets State to -1, so the next step still matches no case.
		/// Unpause, Reactivate, Restart and Continue do exactly the same.
		/// </summary>
		public void Resume()
		{
			this.StopRequested = false;
			this.State = -1;
		}
		
		/// <summary>
		/// Runs the "start_scenario_id" sequence. State 0 moves to 1 and returns false, and the
		/// fallback moves to 5 and returns false. Paths that finish after the switch return true.
		/// </summary>
		public bool StepStartScenario()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 1uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutA(0u, 4294967205u, 1u, 2u, 3u);
				this.AssetPath = "start_scenario_id" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded11)));
				if (!this.StopRequested)
				{
					this.State = 1;
				}
				return false;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "loginbonus_reward_from_chara";
					this.AssetKey = ResourceHandle.PackKeyLayoutC(2u, 4294967272u, 4u, 6u, 3u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 5;
					}
					return false;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return true;
		}
		
		public void Unpause()
		{
			this.StopRequested = false;
			this.State = -1;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue1()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue2()
		{
			return this.CoroutineHandle;
		}
		
		public void RejectReset()
		{
			throw new NotSupportedException();
		}
		
		public void Reactivate()
		{
			this.StopRequested = false;
			this.State = -1;
		}
		
		public void RejectSeek()
		{
			throw new NotSupportedException();
		}
		
		public void Cancel()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		public void Halt()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		public void RejectRewind()
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Runs the "card_frame_name/" sequence. State 0 moves to 1 and the fallback moves to 7,
		/// both returning false. Finishing paths return true.
		/// </summary>
		public bool StepCardFrame()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 1uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutB(4u, 4294967248u, 0u, 8u, 4u);
				this.AssetPath = "card_frame_name/" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded12)));
				if (!this.StopRequested)
				{
					this.State = 1;
				}
				return false;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "haveEvolutionFlg";
					this.AssetKey = ResourceHandle.PackKeyLayoutD(2u, 4294967209u, 0u, 2u, 4u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 7;
					}
					return false;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return true;
		}
		
		/// <summary>
		/// Enumerator step. With StopRequested false, the first call starts the prefixed
		/// "event/announce/" load, sets State to 1 and returns true. The second call either starts
		/// the fixed fallback, sets State to 2 and returns true, or, if a sprite was recorded,
		/// returns false straight away. After a fallback, the third call returns false.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 0uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutD(6u, 16u, 1u, 6u, 3u);
				// For example, a suffix of "_01" becomes "event/announce/_01".
				this.AssetPath = "event/announce/" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.RelayFallbackSprite)));
				if (!this.StopRequested)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "event/announce/EventAnnounce_text";
					// Uses the same layout and arguments as the first key except the third
					// argument, 2 instead of 1.
					this.AssetKey = ResourceHandle.PackKeyLayoutD(6u, 16u, 2u, 6u, 3u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						// State 2 only finishes, so the caller's callback is the sole consumer of
						// the fallback result.
						this.State = 2;
					}
					return true;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			// Every path that reaches the end of the switch ends enumeration.
			return false;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue3()
		{
			return this.CoroutineHandle;
		}
		
		public void Restart()
		{
			this.StopRequested = false;
			this.State = -1;
		}
		
		public void Close()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		public void RejectClone()
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Runs the "count" sequence. State 0 moves to 1 and the fallback moves to 8, which matches
		/// no case. Every path returns true.
		/// </summary>
		public bool StepResultReward()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 0uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutC(4u, 93u, 0u, 5u, 7u);
				this.AssetPath = "count" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.RelayDefaultSprite)));
				if (!this.StopRequested)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "result_reward_title_reward";
					this.AssetKey = ResourceHandle.PackKeyLayoutD(1u, 120u, 8u, 7u, 0u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 8;
					}
					return true;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return true;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue4()
		{
			return this.CoroutineHandle;
		}
		
		public void RejectSkip()
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Runs the "deckDataList" sequence. State 0 stays at 0. State 1 with no sprite sets State
		/// back to 1, and the fallback does not write the context, so each later call starts the
		/// fallback again until a stop is requested. Every return is false except the final one,
		/// which is true.
		/// </summary>
		public bool StepDeckData()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 1uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutC(7u, 65u, 1u, 3u, 7u);
				this.AssetPath = "deckDataList" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded4)));
				if (!this.StopRequested)
				{
					this.State = 0;
				}
				return false;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "MenuCoopRaid";
					this.AssetKey = ResourceHandle.PackKeyLayoutB(4u, 4294967233u, 1u, 0u, 5u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 1;
					}
					return false;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return true;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue5()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue6()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		object IEnumerator<object>.Current
		{
			get
			{
				return this.CoroutineHandle;
			}
		}
		
		public void RejectPause()
		{
			throw new NotSupportedException();
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue7()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue8()
		{
			return this.CoroutineHandle;
		}
		
		public void Terminate()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue9()
		{
			return this.CoroutineHandle;
		}
		
		public void Finish()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		public void Abandon()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue10()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue11()
		{
			return this.CoroutineHandle;
		}
		
		/// <summary>
		/// Runs the "chara" sequence with the same transitions as StepDeckData: state 0 stays at 0
		/// and the fallback stays at 1. Every path returns true.
		/// </summary>
		public bool StepCharaAsset()
		{
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Context = new SpriteLoader.AssetLoadEnumerator9.SpriteLoadContext();
				this.Context.Owner = this;
				this.Context.OnLoaded = this.LoadCallback;
				this.AssetKey = 0uL;
				this.AssetKey = ResourceHandle.PackKeyLayoutB(4u, 50u, 1u, 2u, 3u);
				this.AssetPath = "chara" + this.AssetPath;
				this.Context.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, new Action<ulong, ResourceHandle, Sprite>(this.Context.OnSpriteLoaded8)));
				if (!this.StopRequested)
				{
					this.State = 0;
				}
				return true;
			case 1u:
				if (this.Context.LoadedSprite == null)
				{
					this.AssetPath = "DeleteFile";
					this.AssetKey = ResourceHandle.PackKeyLayoutA(5u, 4294967229u, 8u, 7u, 3u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.AssetKey, this.Context.OnLoaded));
					if (!this.StopRequested)
					{
						this.State = 1;
					}
					return true;
				}
				this.State = -1;
				break;
			case 2u:
				this.State = -1;
				break;
			}
			return true;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue12()
		{
			return this.CoroutineHandle;
		}
		
		public void Continue()
		{
			this.StopRequested = false;
			this.State = -1;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue13()
		{
			return this.CoroutineHandle;
		}
		
		public void RejectResume()
		{
			throw new NotSupportedException();
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue14()
		{
			return this.CoroutineHandle;
		}
		
		public void RejectStep()
		{
			throw new NotSupportedException();
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue15()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue16()
		{
			return this.CoroutineHandle;
		}
		
		[DebuggerHidden]
		private object ReadCurrentValue17()
		{
			return this.CoroutineHandle;
		}
		
		/// <summary>
		/// Sets the stop flag and State -1, the same effect as Stop, Cancel, Halt, Close,
		/// Terminate, Finish, Abandon and Dispose46.
		/// </summary>
		public void Shutdown()
		{
			this.StopRequested = true;
			this.State = -1;
		}
		
		[DebuggerHidden]
		object IEnumerator.Current
		{
			get
			{
				return this.CoroutineHandle;
			}
		}
		
		/// <summary>
		/// Like Reset54 and the other Reject methods, it always throws, and no state changes before
		/// the throw.
		/// </summary>
		public void RejectCancel()
		{
			throw new NotSupportedException();
		}
	}
}
