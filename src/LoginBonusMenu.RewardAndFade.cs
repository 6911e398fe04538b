/*
 * Nested enumerators that LoginBonusMenu runs as coroutines. LoginBonusRewardIterator passes each
 * step through to the IEnumerator it wraps and keeps what that step yielded. FadeSequence is a
 * three-state machine. It turns screen fading on and tweens the menu's canvas group alpha down. It
 * then plays a sound and fades in the letter sprite, waiting until the letter's callback clears a
 * shared flag, and finally turns fading off. FadeState carries that flag plus a back reference, so
 * its delegates can reach the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class LoginBonusMenu : BaseMenu
{
	private sealed partial class LoginBonusRewardIterator : IDisposable, IEnumerator, IEnumerator<object>
	{
		// The routine's steps and what it yielded last.
		internal IEnumerator Steps;

		internal object Current;

		[DebuggerHidden]
		public LoginBonusRewardIterator()
		{
		}

		public bool MoveNext()
		{
			// A null Steps counts as finished, so an unset iterator ends at once instead of
			// throwing.
			bool running = Steps != null && Steps.MoveNext();
			// Clearing Current once the steps end keeps the last yielded object from lingering.
			Current = running ? Steps.Current : null;
			return running;
		}

		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}

		public void Dispose()
		{
			// With Steps dropped, any later MoveNext returns false.
			Steps = null;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		private static bool IsMouseButtonDownWait()
		{
			// True only during the frame the left button goes down.
			return Input.GetMouseButtonDown(0);
		}

		private static bool IsMouseButtonDown()
		{
			return Input.GetMouseButtonDown(0);
		}
	}

	private sealed partial class FadeSequence : IDisposable, IEnumerator, IEnumerator<object>
	{
		[DebuggerHidden]
		public FadeSequence()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)this.state;
			// Setting -1 before the step runs leaves the sequence finished if that step throws.
			this.state = -1;
			switch (num)
			{
			case 0u:
				this.fadeState = new LoginBonusMenu.FadeSequence.FadeState();
				this.fadeState.Owner = this;
				ScreenManager.FadeEnabled = true;
				this.yieldValue = this.menu.StartCoroutine(TweenCoroutines.Tween(1f, new Action<float>(this.fadeState.SetAlphaFromProgress), null));
				// After Dispose, state stays -1, so the next MoveNext ends the sequence.
				if (!this.disposed)
				{
					this.state = 1;
				}
				break;
			case 1u:
				// The flag must be set before FadeIn, or a callback that clears it first would be
				// overwritten and the wait would never end.
				this.fadeState.Flag = true;
				SoundManager.PlaySE(15u, false);
				this.menu.m_Letter.FadeIn(this.letterSprite, new Action(this.fadeState.ClearFadeFlagFromCallback));
				this.yieldValue = new WaitWhile(new Func<bool>(this.fadeState.IsFlagSet8));
				if (!this.disposed)
				{
					this.state = 2;
				}
				break;
			case 2u:
				// Only reached by running to completion, so disposing earlier leaves fading
				// enabled.
				ScreenManager.FadeEnabled = false;
				this.state = -1;
				return false;
			default:
				return false;
			}
			return true;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.yieldValue;
			}
		}

		[DebuggerHidden]
		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.yieldValue;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			this.disposed = true;
			this.state = -1;
		}

		internal LoginBonusMenu menu;

		internal UnityEngine.Sprite letterSprite;

		internal object yieldValue;

		internal bool disposed;

		internal int state;

		private LoginBonusMenu.FadeSequence.FadeState fadeState;

		private sealed partial class FadeState
		{
			internal void SetAlphaFromProgress(float progress)
			{
				// Progress 0.25 gives alpha 0.75, and progress 1 makes the menu fully transparent.
				this.Owner.menu.m_CanvasGroup.alpha = 1f - progress;
			}

			internal void ClearFadeFlagFromCallback()
			{
				this.Flag = false;
			}

			internal bool IsFlagSet8()
			{
				return this.Flag;
			}

			internal bool Flag;

			internal LoginBonusMenu.FadeSequence Owner;
		}
	}
}
