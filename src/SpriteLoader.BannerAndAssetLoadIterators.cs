/*
 * Holds small one-shot coroutine iterators. The banner and asset iterators build a packed key and
 * a path from Id, then start a load coroutine on the shared ResourceManagerInstance, passing
 * OnLoaded. Each yields that started coroutine once, then ends. NullYieldIterator yields null
 * once. Id and OnLoaded must be set before the first MoveNext.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader {

	private sealed partial class BannerLoadIterator : IEnumerator, IDisposable, IEnumerator<object> {

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		public bool MoveNext() {
			// Casting to uint turns -1 into a large value that matches no case, so a finished
			// iterator returns false.
			uint num = (uint)this.State;
			// State is -1 while the step runs, so a throw or a re-entrant call ends the iterator.
			this.State = -1;
			switch (num) {
			case 0u:
				this.Key = 0uL;
				// Only Id varies between banners; the asset iterator uses 24 in place of 23 here.
				this.Key = ResourceHandle.PackKeyLayoutD(38u, 23u, this.Id, 3u, 2u);
				// The format pads Id to three digits, so 7 gives "_007"; 1234 stays "_1234".
				this.Path = "battle_effect/ef_battle_cardskill_" + this.Id.ToString("000");
				this.Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadObjectByHandle(this.Path, this.Key, this.OnLoaded));
				// A disposed iterator stays at -1 and will not resume.
				if (!this.Finished) {
					this.State = 1;
				}
				// Yielding the started Coroutine makes the caller wait until the load finishes.
				return true;
			// The step after the load ends the sequence.
			case 1u:
				this.State = -1;
				break;
			}
			return false;
		}

		internal ulong Key;
		internal uint Id;
		internal string Path;
		internal Action<ulong, UnityEngine.Object> OnLoaded;
		internal object Current;
		internal bool Finished;
		internal int State;

		object IEnumerator<object>.Current {
			get {
				return this.Current;
			}
		}

		object IEnumerator.Current {
			get {
				return this.Current;
			}
		}

		[DebuggerHidden]
		public void Dispose() {
			// Setting Finished stops a pending step from moving to state 1.
			this.Finished = true;
			this.State = -1;
		}
	}

	private sealed class AssetLoadIterator : IEnumerator, IDisposable, IEnumerator<object> {
		internal ulong Key;
		internal uint Id;
		internal string Path;
		internal Action<ulong, UnityEngine.Object> OnLoaded;
		internal object Current;
		internal bool Finished;
		internal int State;

		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return this.Current;
			}
		}

		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return this.Current;
			}
		}

		[DebuggerHidden]
		public AssetLoadIterator() {
		}

		public bool MoveNext() {
			uint num = (uint)this.State;
			this.State = -1;
			switch (num) {
			case 0u:
				this.Key = 0uL;
				this.Key = ResourceHandle.PackKeyLayoutD(38u, 24u, this.Id, 3u, 2u);
				this.Path = "battle_effect/ef_battle_cardskill_op_" + this.Id.ToString("000");
				this.Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadObjectByHandle(this.Path, this.Key, this.OnLoaded));
				if (!this.Finished) {
					this.State = 1;
				}
				return true;
			case 1u:
				this.State = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void Dispose() {
			this.Finished = true;
			this.State = -1;
		}
	}

	private sealed partial class NullYieldIterator : IEnumerator, IDisposable, IEnumerator<object> {
		internal uint Handle;
		internal object Current;
		internal bool Finished;
		internal int State;

		[DebuggerHidden]
		public void Dispose() {
			this.Finished = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public NullYieldIterator() {
		}
		/// <summary>
		/// Yields null once, then ends.
		/// </summary>
		public bool MoveNext() {
			// Only state 0 yields; every other value ends the iterator.
			int num = this.State;
			this.State = -1;
			if (num != 0) {
				return false;
			}
			this.Current = null;
			if (!this.Finished) {
				this.State = 1;
			}
			return true;
		}

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		object IEnumerator<object>.Current {
			get {
				return this.Current;
			}
		}

		object IEnumerator.Current {
			get {
				return this.Current;
			}
		}
	}
}
