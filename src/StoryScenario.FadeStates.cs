/*
 * Runs timed steps of StoryScenario commands as hand-driven iterators, plus small holder classes
 * that let a callback end a specific command later. CommandRoutine2 raises the alpha of the
 * owner's flash image to the tint's alpha over Duration and holds for WaitLimit seconds of
 * GameClock time. It then lowers the alpha back to zero, re-enables the tap area and ends the
 * command it started under. FadeInState and FadeOutState keep an owner and a command index, so
 * their methods can end that command after toggling the tap area or clearing the text.
 * EndingSequence keeps the same kind of iterator state: owner, current yield, disposed flag and
 * step number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class StoryScenario : MonoBehaviour
{
	private sealed partial class CommandRoutine2 : IEnumerator, global::System.IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Returns the last yielded value: a Coroutine makes Unity wait for that tween to finish,
		/// and null waits one frame.
		/// </summary>
		object IEnumerator.Current
		{
			[global::System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentYield;
			}
		}

		/// <summary>
		/// State records where to resume: 0 starts, 1 follows the fade-in, 2 continues the hold and
		/// 3 follows the fade-out. Any other value returns false.
		/// </summary>
		public bool MoveNext()
		{
			int step = State;
			// Setting -1 before dispatch leaves the iterator finished if a step throws.
			State = -1;
			switch (step)
			{
			case 0:
				callbacks = new ColorTweenContext();
				callbacks.owner2 = this;
				callbacks.flashColor = Tint;
				// The index is captured at start, so the final CommandEnd names the command that
				// launched this routine rather than whatever m_nowCommand_cnt holds later.
				SavedCommandIndex = Owner.m_nowCommand_cnt;
				RunningCoroutine = Owner.StartCoroutine(TweenCoroutines.Tween(Duration, new global::System.Action<float>(callbacks.ApplyFadeIn9), (global::System.Action)null));
				CurrentYield = RunningCoroutine;
				// After Dispose the state stays -1, so the next MoveNext falls to default and
				// stops.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
			case 2:
				// Step 1 runs once after the fade-in and resets the timer; step 2 resumes each
				// frame without resetting.
				if (step == 1)
				{
					ElapsedTime = 0f;
				}
				// With WaitLimit 0.5 and DeltaTime 0.016, the routine yields null 31 times. On the
				// 32nd call the total reaches 0.512 and the fade-out starts. A WaitLimit of zero
				// or less skips the hold.
				if ((ElapsedTime += GameClock.DeltaTime) < WaitLimit)
				{
					CurrentYield = null;
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				RunningCoroutine = Owner.StartCoroutine(TweenCoroutines.Tween(Duration, new global::System.Action<float>(callbacks.ApplyFadeOut14), (global::System.Action)null));
				CurrentYield = RunningCoroutine;
				if (!IsDisposed)
				{
					State = 3;
				}
				return true;
			case 3:
				// The tap area comes back on only after the fade-out tween has finished.
				Owner.SetTapAreaActive(true);
				Owner.CommandEnd(SavedCommandIndex);
				State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Owner, Tint, Duration and WaitLimit must be set before the first MoveNext. The remaining
		/// fields are working state.
		/// </summary>
		internal StoryScenario Owner;
		internal Color Tint;
		internal float Duration;
		internal float WaitLimit;
		internal float ElapsedTime;
		internal int SavedCommandIndex;
		internal Coroutine RunningCoroutine;
		internal object CurrentYield;
		internal bool IsDisposed;
		internal int State;
		private ColorTweenContext callbacks;

		object IEnumerator<object>.Current { get { return CurrentYield; } }

		void IEnumerator.Reset() { throw new global::System.NotSupportedException(); }

		/// <summary>
		/// Only marks this iterator finished; a tween coroutine already started on Owner keeps
		/// running.
		/// </summary>
		public void Dispose() { IsDisposed = true; State = -1; }

		[global::System.Diagnostics.DebuggerHidden]
		public CommandRoutine2()
		{
		}

		/// <summary>
		/// Holds the tween callbacks. Each reads the image's current colour and replaces only its
		/// alpha, keeping the RGB values.
		/// </summary>
		private sealed class ColorTweenContext
		{
			internal Color flashColor;

			internal CommandRoutine2 owner2;

			internal void ApplyFadeIn9(float progress)
			{
				Color color = owner2.Owner.m_FlashImage.color;
				// With tint alpha 0.8 and progress 0.5, the alpha becomes 0.4.
				color.a = flashColor.a * progress;
				owner2.Owner.m_FlashImage.color = color;
			}

			internal void ApplyFadeOut14(float progress)
			{
				Color color = owner2.Owner.m_FlashImage.color;
				// With tint alpha 0.8 and progress 0.25, the alpha becomes 0.6; progress 1 gives
				// 0.
				color.a = flashColor.a - flashColor.a * progress;
				owner2.Owner.m_FlashImage.color = color;
			}
		}
	}

	/// <summary>
	/// Keeps an owner and command index for a deferred callback. Each method sets the tap area and
	/// then ends that command. The methods differ only in the flag passed to SetTapAreaActive.
	/// </summary>
	private sealed class FadeInState
	{
		internal int commandIndex;

		internal StoryScenario owner;

		internal void EndCommandWithTapAreaOff1()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff2()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff3()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn1()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff4()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn2()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn3()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn4()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn5()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn6()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn7()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff5()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff6()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn8()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn9()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn10()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn11()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn12()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn13()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff7()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff8()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff9()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn14()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn15()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOff10()
		{
			owner.SetTapAreaActive(false);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn16()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn17()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}

		internal void EndCommandWithTapAreaOn18()
		{
			owner.SetTapAreaActive(true);
			owner.CommandEnd(commandIndex);
		}
	}

	/// <summary>
	/// Each of the nine identical methods clears the owner's command text before ending the
	/// captured command, so the text is gone by the time the command finishes.
	/// </summary>
	private sealed class FadeOutState
	{
		internal int commandIndex;

		internal StoryScenario owner;

		internal void ClearTextThenEnd1()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd2()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd3()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd4()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd5()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd6()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd7()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd8()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}

		internal void ClearTextThenEnd9()
		{
			owner.m_ComText.TextClear();
			owner.CommandEnd(commandIndex);
		}
	}

	private sealed partial class EndingSequence : IEnumerator, global::System.IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Owner, Current, IsDisposed and State serve the same roles as in CommandRoutine2.
		/// </summary>
		internal StoryScenario Owner;

		internal object Current;

		internal bool IsDisposed;

		internal int State;

		private EndingFlag EndText;

		object IEnumerator.Current
		{
			[global::System.Diagnostics.DebuggerHidden]
			get
			{
				return Current;
			}
		}

		/// <summary>
		/// This iterator cannot be rewound; a fresh instance is needed to run it again.
		/// </summary>
		[global::System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new global::System.NotSupportedException();
		}
	}
}
