/*
 * Sprite loading runs as hand-written coroutine state machines handed to Unity's coroutine runner.
 * UserSpriteCoroutine builds a packed key and a resource path from Id, starts the shared
 * sprite-loading coroutine on the resource manager, yields that coroutine's handle once, then
 * ends. ActorSpriteCoroutine holds the same kind of state for actor sprites.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using UnityEngine.UI;
using System;

public static partial class SpriteLoader
{

	/// <summary>
	/// Callers set Id and OnLoaded before the first MoveNext, and State must start at 0.
	/// </summary>
	private sealed class UserSpriteCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
		internal object CoroutineHandle;
		internal bool StopRequested;
		internal uint Id;
		internal ulong KeyHash;
		internal string ResourceName;
		internal int State;

		[DebuggerHidden]
		public UserSpriteCoroutine()
		{
		}

		[DebuggerHidden]
		public void Reset()
		{
			// To load again, create a new instance.
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void Dispose()
		{
			this.StopRequested = true;
			this.State = -1;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before the switch so that any unhandled case leaves the enumerator
			// finished.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.KeyHash = 0UL;
				this.KeyHash = ResourceHandle.PackKeyLayoutD(19u, 16u, this.Id, 6u, 3u);
				// The "00" format pads to at least two digits, so Id 7 gives "tutorial/tul_bg_07"
				// and Id 123 gives "tutorial/tul_bg_123".
				this.ResourceName = "tutorial/tul_bg_" + this.Id.ToString("00");
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.ResourceName, this.KeyHash, this.OnLoaded));
				// After Dispose, State stays -1 and the next MoveNext returns false.
				if (!this.StopRequested)
				{
					this.State = 1;
				}
				// Yielding the inner coroutine makes Unity wait for the load to finish.
				return true;
			case 1u:
				this.State = -1;
				break;
			}
			return false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}
	}

	private sealed partial class ActorSpriteCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;
		internal object CoroutineHandle;
		internal bool IsDisposed;
		internal uint Id;
		internal ulong AssetId;
		internal string AssetPath;
		internal int State;

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public ActorSpriteCoroutine()
		{
		}
	}
}
