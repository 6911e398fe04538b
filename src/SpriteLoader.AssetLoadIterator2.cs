/*
 * Drives a sprite load as a coroutine step by step, yielding the started load coroutine as
 * Current. The first step derives a numeric id and packed key from AssetPath, prefixes the path,
 * and starts the load. If the holder's sprite is still null afterwards, the second step loads a
 * fixed fallback sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader {
	private sealed partial class AssetLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object> {
		[DebuggerHidden]
		public AssetLoadIterator2() {
		}

		[DebuggerHidden]
		public void Dispose() {
			this.IsDisposed = true;
			this.State = -1;
		}

		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return this.CoroutineHandle;
			}
		}

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		public bool MoveNext() {
			// Reading State as unsigned turns -1 (finished or disposed) into a large value that
			// matches no case, so MoveNext returns false.
			uint num = (uint)this.State;
			this.State = -1;
			switch (num) {
			case 0u:
				this.holder = new CallbackHolder();
				this.holder.Owner = this;
				this.holder.OnLoaded = this.Callback;
				this.LoadKey = 0ul;
				// The digits after the last underscore become the id, e.g. "x_0203" gives 203;
				// with no underscore the whole string is parsed, and non-digits make uint.Parse
				// throw.
				this.AssetId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("_") + 1));
				this.LoadKey = ResourceHandle.PackKeyLayoutD(33u, 15u, this.AssetId, 6u, 3u);
				this.AssetPath = "still/" + this.AssetPath;
				this.holder.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.LoadKey, new Action<ulong, ResourceHandle, Sprite>(this.holder.ForwardSprite)));
				// If Dispose ran during this step, State stays -1 and the next call ends the
				// iteration.
				if (!this.IsDisposed) {
					this.State = 1;
				}
				return true;
			case 1u:
			{
				// This check runs on the step after the first load was yielded.
				if (this.holder.LoadedSprite == null) {
					this.AssetPath = "still/st_k_010101";
					this.AssetId = uint.Parse(this.AssetPath.Substring(this.AssetPath.LastIndexOf("_") + 1));
					this.LoadKey = ResourceHandle.PackKeyLayoutD(33u, 15u, this.AssetId, 6u, 3u);
					this.CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(this.AssetPath, this.LoadKey, this.holder.OnLoaded));
					if (!this.IsDisposed) {
						this.State = 2;
					}
					return true;
				}
				this.State = -1;
				break;
			}
			case 2u:
				this.State = -1;
				break;
			}
			return false;
		}

		internal string AssetPath;

		internal uint AssetId;

		internal ulong LoadKey;

		internal Action<ulong, ResourceHandle, Sprite> Callback;

		internal object CoroutineHandle;

		internal bool IsDisposed;

		internal int State;

		private CallbackHolder holder;

		object IEnumerator.Current {
			get {
				return this.CoroutineHandle;
			}
		}
	}
}
