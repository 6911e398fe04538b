/*
 * Coroutine enumerators for the story player. The wait enumerator snapshots the owner's command
 * counter and yields one WaitForSeconds scaled by PlaySpeed. On the next step it advances the
 * scenario only if that counter is unchanged. The voice routine holds per-command voice data and
 * sets the owner's voice state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ストーリー再生のスクリプト
/// </summary>
public partial class StoryScenario : MonoBehaviour {

	/// <summary>
	/// 指定秒数待ってから、コマンドが進んでいなければ次へ進める
	/// </summary>
	private sealed class CommandWaitEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
		internal int savedCommandCount;
		internal float waitSeconds;
		internal StoryScenario owner;
		internal object currentValue;
		internal bool disposed;
		internal int state;

		object IEnumerator<object>.Current {
			get {
				return currentValue;
			}
		}

		object IEnumerator.Current {
			get {
				return currentValue;
			}
		}

		public bool MoveNext() {
			int step = state;
			// State is cleared to -1 first, so an unknown or finished state falls through and
			// returns false.
			state = -1;
			if (step == 0) {
				savedCommandCount = owner.m_nowCommand_cnt;
				// For example, 2 seconds at PlaySpeed 0.5 becomes a 1-second wait.
				waitSeconds = waitSeconds * StoryScenario.PlaySpeed;
				currentValue = new WaitForSeconds(waitSeconds);
				// After Dispose, state stays -1, so the following MoveNext ends without calling
				// Next.
				if (!disposed) {
					state = 1;
				}
				return true;
			}
			if (step == 1) {
				// If anything advanced the command during the wait, the counters differ and Next
				// is skipped.
				if (savedCommandCount == owner.m_nowCommand_cnt) {
					owner.Next(false);
				}
				state = -1;
			}
			return false;
		}

		public void Reset() {
			throw new NotSupportedException();
		}

		public void Dispose() {
			disposed = true;
			state = -1;
		}
	}

	/// <summary>
	/// ボイス再生コマンド
	/// </summary>
	private sealed partial class VoiceCommandRoutine : IEnumerator, IDisposable, IEnumerator<object> {
		internal object Payload;
		internal Dictionary<string, object> Data;
		internal string VoiceName;
		internal int CommandIndex;
		internal StoryScenario Owner;
		internal object Current;
		internal bool IsDisposed;
		internal int State;

		internal void SetVoiceEnded() {
			Owner.m_VoiceState = StoryScenario.VoiceState.End;
		}

		internal void SetVoiceNone() {
			Owner.m_VoiceState = StoryScenario.VoiceState.None;
		}

		object IEnumerator<object>.Current {
			get {
				return Current;
			}
		}

		object IEnumerator.Current {
			get {
				return Current;
			}
		}

		public void Reset() {
			throw new NotSupportedException();
		}

		public void Dispose() {
			IsDisposed = true;
			State = -1;
		}
	}
}
