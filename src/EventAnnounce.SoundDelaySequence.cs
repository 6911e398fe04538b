/*
 * Steps through playing a sound effect after an optional delay, one MoveNext call at a time, for
 * use as a coroutine. The first call yields a WaitForSeconds of Delay seconds, unless Delay is
 * approximately zero, in which case it plays SoundId at once and finishes. Otherwise the next call
 * plays the sound and returns false. State tracks the step, and Dispose sets it to -1 so that
 * later calls end at once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public partial class EventAnnounce : BaseMenu
{
    private sealed partial class SoundDelaySequence : IEnumerator, IDisposable, IEnumerator<object>
    {
        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        internal uint SoundId;
        internal float Delay;
        internal object CurrentValue;
        internal bool IsDisposed;
        internal int State;

        object IEnumerator<object>.Current { get { return this.CurrentValue; } }

        void IEnumerator.Reset() { throw new NotSupportedException(); }

        void IDisposable.Dispose() { this.IsDisposed = true; this.State = -1; }

        [DebuggerHidden]
        public SoundDelaySequence()
        {
        }

        public bool MoveNext()
        {
            int state = this.State;
            this.State = -1;
            switch (state)
            {
            case 0:
                if (!Mathf.Approximately(this.Delay, 0f))
                {
                    this.CurrentValue = new WaitForSeconds(this.Delay);
                    // When disposed, the wait is still yielded once, but State stays -1, so the
                    // next call returns false without playing the sound.
                    if (!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return true;
                }
                break;
            case 1:
                break;
            default:
                return false;
            }
            SoundManager.PlaySE(this.SoundId, false);
            this.State = -1;
            return false;
        }
    }
}
