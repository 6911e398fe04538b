/*
 * Runs an announcement sequence as a coroutine. For each entry in the owner's card list, it starts
 * the owner's AnimationFlow for that index and yields it, so Unity waits for each card before the
 * next. It then shows the fade animator and waits 0.3 seconds. Finally it plays a sound, hides the
 * character animator and shows the key image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class EventAnnounce : BaseMenu
{
	private sealed partial class AnimationFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		[DebuggerHidden]
		public bool MoveNext()
		{
			// State is set to -1 before branching, so any later call after the end, or after a
			// throw, returns false.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Index = 0;
				break;
			case 1:
				Index++;
				break;
			case 2:
				SoundManager.PlaySE(1020u, false);
				Owner.m_CharaAnimator.gameObject.SetActive(false);
				Owner.m_KeyImg.gameObject.SetActive(true);
				return false;
			default:
				return false;
			}
			// With an empty card list the first call goes straight to the fade step.
			if (Index < Owner.m_DataAnnounce.CardList.Count)
			{
				Current = Owner.StartCoroutine(Owner.AnimationFlow(Index));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			}
			Owner.m_FadeAnimator.gameObject.SetActive(true);
			Current = new WaitForSeconds(0.3f);
			// If the sequence is disposed during a wait, State stays -1, so the final sound and
			// image switch never run.
			if (!IsDisposed)
			{
				State = 2;
			}
			return true;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}
	}

	private sealed partial class AnimationFlowEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal int Index;

		internal CardInfo2 CurrentEntry;

		internal CardMaster RareData;

		internal EventAnnounce Owner;

		internal object Current;

		internal bool IsDisposed;

		internal int State;

		internal void SignalAnimEnd()
		{
			// The flag lives on the owner, so the owner's code and this enumerator share it.
			Owner.m_AnimEndFlg = true;
		}

		internal bool IsAnimEnded()
		{
			return Owner.m_AnimEndFlg;
		}

		object IEnumerator.Current { get { return Current; } }

		void IEnumerator.Reset() { throw new NotSupportedException(); }
	}
}
