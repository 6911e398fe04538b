/*
 * Coroutine that ends the current story command while the touch-peek flag is set and yields one
 * frame between steps. When the text has ended or is absent, it also stops voices, hides the
 * emotion, and advances the story after a frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class StoryScenario : MonoBehaviour
{
	private sealed partial class CommandWaitSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		[DebuggerHidden]
		public CommandWaitSequence()
		{
		}

		public bool MoveNext()
		{
			int state = State;
			// Clearing State first means a disposed or finished sequence returns false on any
			// later call.
			State = -1;
			switch (state)
			{
			case 0:
				Owner.m_isTouchPeekTime = true;
				if (Owner.m_TextState == TextState.End || Owner.m_TextState == TextState.None)
				{
					Owner.EndCommand();
					SoundManager.StopAllVoice();
					Owner.m_ComChara.EmotionHide();
					SavedCommandCount = Owner.m_nowCommand_cnt;
					Current = null;
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				Owner.EndCommand();
				Current = null;
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 1:
				// Advances only if the command counter hasn't moved since the previous frame
				// (saved 5, still 5), so a command started during the wait isn't skipped.
				if (SavedCommandCount == Owner.m_nowCommand_cnt)
				{
					Owner.Next(false);
				}
				Current = null;
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			case 2:
				Owner.m_isTouchPeekTime = false;
				State = -1;
				return false;
			default:
				return false;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		object IEnumerator.Current { get { return Current; } }

		public void Dispose() { IsDisposed = true; State = -1; }

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
