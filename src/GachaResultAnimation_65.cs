/*
 * Plays the gacha result animation as a hand-written coroutine. Each MoveNext call plays zero to
 * two sound effects and yields a WaitForSeconds, until the last step returns false. Results of
 * rarity 5 get an extra sound step and the owner's voice line. The iterators keep their step and
 * yielded value in their own fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
#pragma warning disable 0162
public partial class GachaResultAnimation : BaseMenu
{
    private sealed partial class BushoImageIterator : IEnumerator, IDisposable, IEnumerator<object> {
        object IEnumerator<object>.Current {
            [DebuggerHidden]
            get {
                return CurrentValue;
            }
        }
        
				[DebuggerHidden]
        public BushoImageIterator() {
        }
    }
    private sealed partial class GachaResultSequence: IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// Only the value 5 changes the path, adding step 3 and the voice playback in step 6.
        /// </summary>
        internal Int32 ResultRarity;
        /// <summary>
        /// Supplies voiceKey, which is read in step 6 for rarity 5.
        /// </summary>
        internal GachaResultAnimation Owner;
        internal object CurrentValue;
        /// <summary>
        /// When true, a step leaves State at -1, so the next MoveNext returns false and the
        /// sequence ends after the wait it just yielded.
        /// </summary>
        internal Boolean IsPaused;
        /// <summary>
        /// Index of the next step to run; -1 means finished.
        /// </summary>
        internal Int32 State;
        
        [DebuggerHidden]
        public GachaResultSequence() {
        }
        
        [DebuggerHidden]
        public void Reset() {
            // The sequence cannot be restarted; a new instance is needed.
            throw new NotSupportedException();
        }
        
        public Boolean MoveNext() {
            int step = State;
            // Cleared first so that any step that does not set a next state, or any unknown value,
            // ends the sequence.
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new WaitForSeconds(1.2f);
                if (!IsPaused) State = 1;
                return true;
            case 1:
                SoundManager.PlaySE(1010u, false);
                CurrentValue = new WaitForSeconds(1.6f);
                if (!IsPaused) State = 2;
                return true;
            case 2:
                SoundManager.PlaySE(1011u, false);
                SoundManager.PlaySE(1012u, false);
                // For rarity 5 the path is 2 → 3 → 4, with 0.5 s and then 1 s of waiting, so 1.5
                // s. Any other rarity goes 2 → 5 after 1 s.
                if (ResultRarity == 5) {
                    CurrentValue = new WaitForSeconds(0.5f);
                    if (!IsPaused) State = 3;
                    return true;
                }
                CurrentValue = new WaitForSeconds(1f);
                if (!IsPaused) State = 5;
                return true;
            case 3:
                SoundManager.PlaySE(1013u, false);
                CurrentValue = new WaitForSeconds(1f);
                if (!IsPaused) State = 4;
                return true;
            case 4:
            // Both rarity paths rejoin here, so everything after this point is shared.
            case 5:
                CurrentValue = new WaitForSeconds(1.8f);
                if (!IsPaused) State = 6;
                return true;
            case 6:
                SoundManager.PlaySE(1014u, false);
                if (ResultRarity == 5) {
                    SoundManager.PlayVoiceName(Owner.voiceKey, null);
                }
                CurrentValue = new WaitForSeconds(1.9f);
                if (!IsPaused) State = 7;
                return true;
            case 7:
                SoundManager.PlaySE(1015u, false);
                CurrentValue = new WaitForSeconds(1.5f);
                if (!IsPaused) State = 8;
                return true;
            case 8:
                SoundManager.PlaySE(1016u, false);
                CurrentValue = new WaitForSeconds(0.5f);
                if (!IsPaused) State = 9;
                return true;
            case 9:
                SoundManager.PlaySE(1017u, false);
                CurrentValue = new WaitForSeconds(0.1f);
                if (!IsPaused) State = 10;
                return true;
            case 10:
                SoundManager.PlaySE(1018u, false);
                CurrentValue = new WaitForSeconds(0.8f);
                if (!IsPaused) State = 11;
                return true;
            case 11:
                SoundManager.PlaySE(1019u, false);
                // The final step yields no wait.
                State = -1;
                return false;
            }
            // Reached when State is -1 or any unlisted value.
            return false;
        }
        
        object IEnumerator.Current {
            [DebuggerHidden]
            get {
                return CurrentValue;
            }
        }
    }
}
#pragma warning restore 0162
