/*
 * Closes the popup through a hand-written two-step enumerator, next to a layout-position struct
 * and an item-kind enum. On its first MoveNext it enables the scroll sound, turns screen fading
 * off, plays a sound effect and yields null. On the next call it stops the owner's first and
 * right-row coroutines, clears their fields and calls NotDestroyClose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase{
	private struct LayoutState {
		public int X;
		public int Y;
		public int Z;
		// Group (X), item (Y) and slot (Z) that a thumbnail row routine reached, read back to resume it.
		public int ItemIndex { get { return X; } }
		public int ItemCount { get { return Y; } }
		public int FocusIndex { get { return Z; } }
	}
	private enum ItemKind : int {
		Normal = 0,
		Decision = 1,
	}

	/// <summary>
	/// Owner must be assigned before the first MoveNext; State defaults to 0, so a new instance
	/// starts at the first step.
	/// </summary>
	private sealed class CloseState : IEnumerator, IDisposable, IEnumerator<object> {
		internal PopupGachaDisChargeList Owner;
		internal object CurrentValue;
		internal bool Finished;
		internal int State;
		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return this.CurrentValue;
			}
		}
		object IEnumerator<object>.Current {
			get {
				return this.CurrentValue;
			}
		}
		bool IEnumerator.MoveNext() {
			return this.MoveNext65();
		}
		void IEnumerator.Reset() {
			this.Reset82();
		}
		void IDisposable.Dispose() {
			this.Dispose64();
		}
		[SpecialName]
		private object GetCurrent() {
			return this.CurrentValue;
		}
		[DebuggerHidden]
		public CloseState() {
		}
		/// <summary>
		/// A State of -1 matches no case, so the next MoveNext returns false at once; this ends the
		/// sequence rather than restarting it.
		/// </summary>
		public void Rewind() {
			this.Finished = false;
			this.State = -1;
		}
		public void Reset82() {
			throw new NotSupportedException();
		}
		public void Dispose64() {
			this.Finished = true;
			this.State = -1;
		}
		public bool MoveNext65() {
			// State becomes -1 before dispatch, so a step that doesn't set a new state ends the
			// sequence, and any value other than 0 or 1 returns false.
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState) {
			case 0u:
				this.Owner.m_ScrollRectSe.SeAllowed = true;
				ScreenManager.FadeEnabled = false;
				SoundManager.PlaySE(8u, true);
				this.CurrentValue = null;
				// Stop or Dispose sets Finished, which keeps this step from arming state 1.
				if (!this.Finished) {
					this.State = 1;
				}
				return true;
			case 1u:
				// A coroutine is stopped only if its field is set, and the field is then cleared
				// so no stopped handle is kept.
				if (this.Owner.firstCoroutine != null) {
					this.Owner.StopCoroutine(this.Owner.firstCoroutine);
					this.Owner.firstCoroutine = null;
				}
				if (this.Owner.rightRowCoroutine != null) {
					this.Owner.StopCoroutine(this.Owner.rightRowCoroutine);
					this.Owner.rightRowCoroutine = null;
				}
				this.Owner.NotDestroyClose();
				break;
			}
			return false;
		}
		[SpecialName]
		private object GetCurrentValue() {
			return this.CurrentValue;
		}

		[SpecialName]
		private object GetCurrentItem() {
			return this.CurrentValue;
		}
		public void Stop() {
			this.Finished = true;
			this.State = -1;
		}
		public void ResetUnsupported() {
			throw new NotSupportedException();
		}
		public void Restart() {
			this.Finished = false;
			this.State = -1;
		}
	}
}
