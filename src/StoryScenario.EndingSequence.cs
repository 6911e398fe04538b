/*
 * Runs a story ending as a hand-stepped coroutine. Each MoveNext call does one stage of work, puts
 * a yield instruction such as WaitForSeconds or WaitUntil in Current, stores the next stage in
 * State, and returns true until the sequence ends. Sound stops first, then characters and effects
 * are torn down. An optional end-text fade in and out is timed by fade callbacks that set a shared
 * EndingFlag. The last stage invokes the owner's m_callback with false and clears it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class StoryScenario : MonoBehaviour
{
	private sealed partial class EndingSequence : IEnumerator<object>, IEnumerator, IDisposable
	{
		[DebuggerHidden]
		public EndingSequence()
		{
		}

		/// <summary>
		/// Each case is one stage. With end text the path is 0, 1, 2, 3, 4, 5: it waits 0.2s, 0.2s,
		/// until the fade-in ends, 1s, then until the fade-out ends. Without end text the path is
		/// 0, 6 with one 0.1s wait. Both paths then fall through to the finishing code below.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is reset before dispatch, so a call that schedules no next stage leaves it at
			// -1, and the following call hits the default case and returns false.
			this.State = -1;
			switch (num)
			{
			case 0U:
				SoundManager.StopAllSE(false, 3f);
				SoundManager.StopAllVoice();
				SoundManager.UninstallStoryVoice();
				SoundManager.StopBGM(false);
				// EndText is created only on this path. States 2 and 4 read it, and they are
				// reachable only through state 1.
				if (this.Owner.m_IsEndTextShow)
				{
					this.EndText = new StoryScenario.EndingSequence.EndingFlag();
					this.EndText.Parent = this;
					this.EndText.Flag = false;
					// The fade-in callback sets the flag and state 2 waits on it, so the character
					// and effect teardown overlaps the 0.5s fade.
					this.Owner.m_EndTextMove.FadeIn(0.5f, new Action(this.EndText.SetFlagLjmo));
					this.Current = new WaitForSeconds(0.2f);
					// Each stage advances State only if Dispose has not been called. Otherwise
					// State stays -1 and the next MoveNext returns false without invoking
					// m_callback.
					bool flag = !this.IsDisposed;
					if (flag)
					{
						this.State = 1;
					}
					return true;
				}
				this.Owner.m_ComChara.OnDestroyChara();
				this.Current = new WaitForSeconds(0.1f);
				bool flag7 = !this.IsDisposed;
				if (flag7)
				{
					this.State = 6;
				}
				return true;
			case 1U:
				this.Owner.m_ComChara.OnDestroyChara();
				this.Current = new WaitForSeconds(0.2f);
				bool flag2 = !this.IsDisposed;
				if (flag2)
				{
					this.State = 2;
				}
				return true;
			case 2U:
				this.Owner.m_ComEffect.OnDestroyEffect();
				this.Current = new WaitUntil(new Func<bool>(this.EndText.IsFlagSetDmee));
				bool flag3 = !this.IsDisposed;
				if (flag3)
				{
					this.State = 3;
				}
				return true;
			case 3U:
				this.Current = new WaitForSeconds(1f);
				bool flag4 = !this.IsDisposed;
				if (flag4)
				{
					this.State = 4;
				}
				return true;
			case 4U:
				// The flag is cleared before the fade-out starts, so the next WaitUntil cannot
				// pass on the true value left by the fade-in.
				this.EndText.Flag = false;
				this.Owner.m_EndTextMove.FadeOut(0.5f, new Action(this.EndText.SetFlagFdnl));
				this.Current = new WaitUntil(new Func<bool>(this.EndText.IsFlagSetEligg));
				bool flag5 = !this.IsDisposed;
				if (flag5)
				{
					this.State = 5;
				}
				return true;
			case 5U:
				break;
			case 6U:
				this.Owner.m_ComEffect.OnDestroyEffect();
				break;
			default:
				return false;
			}
			// The callback is nulled after it is called, so a later pass through this code does
			// not invoke it a second time.
			bool flag6 = this.Owner.m_callback != null;
			if (flag6)
			{
				this.Owner.m_callback(false);
				this.Owner.m_callback = null;
			}
			this.State = -1;
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// With State at -1, the next MoveNext falls to the default case and returns false at
			// once.
			this.IsDisposed = true;
			this.State = -1;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.Current;
			}
		}

		/// <summary>
		/// Completion flag shared by the fade callbacks and the WaitUntil checks. Every accessor
		/// reads, sets or clears the same Flag field. The fade-in uses SetFlagLjmo and
		/// IsFlagSetDmee, and the fade-out uses SetFlagFdnl and IsFlagSetEligg.
		/// </summary>
		private sealed class EndingFlag
		{
			internal bool IsFlagSetFadeIn()
			{
				return this.Flag;
			}

			internal void ClearFlagOnFadeOut()
			{
				this.Flag = false;
			}

			internal bool IsFlagSetCharaGone()
			{
				return this.Flag;
			}

			internal bool IsFlagSetMadmio()
			{
				return this.Flag;
			}

			internal bool IsFlagSetCokkan()
			{
				return this.Flag;
			}

			internal bool IsFlagSetBaech()
			{
				return this.Flag;
			}

			internal bool IsFlagSetDmipk()
			{
				return this.Flag;
			}

			internal bool IsFlagSetEligg()
			{
				return this.Flag;
			}

			internal bool IsFlagSetLbene()
			{
				return this.Flag;
			}

			internal bool IsFlagSetBddf()
			{
				return this.Flag;
			}

			internal void SetFlagIbop()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetOcnn()
			{
				return this.Flag;
			}

			internal void SetFlagLkfk()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetApcl()
			{
				return this.Flag;
			}

			internal bool IsFlagSetOfpg()
			{
				return this.Flag;
			}

			internal void SetFlagLkij()
			{
				this.Flag = true;
			}

			internal void SetFlagPcgi()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetMelob()
			{
				return this.Flag;
			}

			internal bool IsFlagSetKcpf()
			{
				return this.Flag;
			}

			internal void ClearFlagDnkc()
			{
				this.Flag = false;
			}

			internal void ClearFlagHegh()
			{
				this.Flag = false;
			}

			internal void SetFlagBmfg()
			{
				this.Flag = true;
			}

			internal void SetFlagFdnl()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetJinb()
			{
				return this.Flag;
			}

			internal void ClearFlagJjdb()
			{
				this.Flag = false;
			}

			internal bool IsFlagSetFbfj()
			{
				return this.Flag;
			}

			internal bool IsFlagSetKgpj()
			{
				return this.Flag;
			}

			internal void SetFlagAikm()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetOgpe()
			{
				return this.Flag;
			}

			internal bool IsFlagSetEgja()
			{
				return this.Flag;
			}

			internal bool IsFlagSetDmee()
			{
				return this.Flag;
			}

			internal void ClearFlagFgdp()
			{
				this.Flag = false;
			}

			internal bool IsFlagSetCgfp()
			{
				return this.Flag;
			}

			internal void SetFlagGgpo()
			{
				this.Flag = true;
			}

			internal void SetFlagOhnen()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetIibp()
			{
				return this.Flag;
			}

			internal bool IsFlagSetDedi()
			{
				return this.Flag;
			}

			internal void ClearFlagJhcm()
			{
				this.Flag = false;
			}

			internal bool IsFlagSetLpcm()
			{
				return this.Flag;
			}

			internal void SetFlagDgdi()
			{
				this.Flag = true;
			}

			internal void ClearFlagOplb()
			{
				this.Flag = false;
			}

			internal void SetFlagLjmo()
			{
				this.Flag = true;
			}

			internal void SetFlagOhbf()
			{
				this.Flag = true;
			}

			internal bool IsFlagSetMgif()
			{
				return this.Flag;
			}

			internal bool IsFlagSetDcld()
			{
				return this.Flag;
			}

			internal bool IsFlagSetBijo()
			{
				return this.Flag;
			}

			internal bool IsFlagSetChcj()
			{
				return this.Flag;
			}

			internal bool Flag;

			internal StoryScenario.EndingSequence Parent;
		}
	}

	private sealed partial class CommandWaitSequence : IEnumerator<object>, IEnumerator, IDisposable
	{
		internal StoryScenario Owner;

		internal int SavedCommandCount;

		internal bool IsDisposed;

		internal object Current;

		internal int State;
	}
}
