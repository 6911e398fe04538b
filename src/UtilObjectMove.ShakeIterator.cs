/*
 * Drives one half-cycle of a chained shake as a hand-built coroutine. The first MoveNext starts a
 * short tween that moves the owner's transform by the shake offset and yields that tween's
 * coroutine. The next MoveNext starts a new Shake in the opposite direction, so each iterator
 * starts the one after it. The owner's isShake flag stops two steps from overlapping, and
 * m_EndCall is run once when the chain stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Diagnostics;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public partial class UtilObjectMove : MonoBehaviour {
    
	private sealed partial class ShakeIterator : IEnumerator, IDisposable, IEnumerator<object> {
        public bool MoveNext()
        {
            int step = this.state;
            this.state = -1;
            switch (step)
            {
                case 0:
                {
                    this.Step = new PositionLerpState();
                    this.Step.parent = this;
                    // The chain goes on only while the owner plays, the time budget is not
                    // negative and no other step is moving.
                    if (this.owner.m_isPlay && this.elapsed >= 0f && !this.owner.isShake)
                    {
                        this.owner.isShake = true;
                        this.lastTime = GameClock.Seconds2;
                        this.Step.startPosition = this.owner.transform.localPosition;
                        this.Step.endPosition = this.Step.startPosition + new Vector3(this.ShakeX, this.ShakeY, 0f);
                        // The tween lasts 0.02 seconds, and ApplyPositionLerp05 moves the
                        // transform from startPosition toward endPosition.
                        this.ActiveCoroutine = this.owner.StartCoroutine(TweenCoroutines.Tween(0.02f, new Action<float>(this.Step.ApplyPositionLerp05), (Action)null));
                        this.owner.m_nowCol.Add(this.ActiveCoroutine);
                        this.current = this.ActiveCoroutine;
                        // When paused, state stays -1, so the next MoveNext returns false without
                        // chaining another step.
                        if (!this.IsPaused)
                        {
                            this.state = 1;
                        }

                        return true;
                    }

                    if (this.owner.m_EndCall != null)
                    {
                        this.owner.m_EndCall.Invoke();
                        this.owner.m_EndCall = null;
                    }

                    break;
                }

                case 1:
                {
                    // Adds lastTime minus the current clock value, so a clock that moves forward
                    // lowers the budget until the guard ends the chain.
                    this.elapsed += this.lastTime - GameClock.Seconds2;
                    if (this.IsDamped)
                    {
                        // Halving makes the swing shrink each step, for example 8, then -4, then
                        // 2.
                        this.ShakeX /= 2f;
                        this.ShakeY /= 2f;
                    }

                    // Clearing the flag before the next Shake lets that step's guard pass.
                    this.owner.isShake = false;
                    this.owner.StartCoroutine(this.owner.Shake(-this.ShakeX, -this.ShakeY, this.elapsed, false));
                    this.state = -1;
                    break;
                }
            }

            return false;
        }

        internal UtilObjectMove owner;
        internal float ShakeX;
        internal float ShakeY;
        internal float elapsed;
        internal bool IsDamped;
        internal bool IsPaused;
        private int state;
        private object current;
        private float lastTime;
        private Coroutine ActiveCoroutine;
        private PositionLerpState Step;

        object IEnumerator.Current { get { return current; } }

        object IEnumerator<object>.Current { get { return current; } }

        public void Dispose()
        {
            // Setting IsPaused and state -1 makes any later MoveNext return false and start
            // nothing more.
            IsPaused = true;
            state = -1;
        }

        [DebuggerHidden]
        public ShakeIterator()
        {
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
