/*
 * Two hand-written enumerators for the login bonus menu, run as coroutine steps. SceneLoadRoutine
 * passes on each item of an inner enumerator. LetterRevealIterator walks the bonus groups in
 * order. For each group it yields the group's wait, a fade-in, the started bonus-receiving
 * coroutine and a fade-out, then hides the letter. Its State field records the next step.
 */
using App;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public partial class LoginBonusMenu : BaseMenu
{
    private sealed partial class SceneLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        // The routine's steps and what it yielded last.
        internal IEnumerator Steps;
        internal object Current;

        public bool MoveNext()
        {
            // A null inner sequence counts as finished, so MoveNext returns false at once.
            bool running = Steps != null && Steps.MoveNext();
            Current = running ? Steps.Current : null;
            return running;
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return Current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }

    private sealed partial class LetterRevealIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal List<BonusData> Groups;
        internal int Index;
        internal BonusContext Animation;
        internal LoginBonusMenu Owner;
        internal object Current;
        internal bool Disposed;
        /// <summary>
        /// Next step to run: 0 starts, 1 to 4 are one group's stages, and -1 means finished or
        /// disposed.
        /// </summary>
        internal int State;

        object IEnumerator<object>.Current
        {
            get
            {
                return Current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public bool MoveNext()
        {
            int step = State;
            // Cleared before the step runs, so a step that throws leaves the iterator finished.
            State = -1;
            switch (step)
            {
                case 0:
                    // A null list ends without yielding; an empty list ends at the bounds check
                    // below.
                    if (Groups == null)
                        return false;
                    Index = 0;
                    break;
                case 1:
                    Current = ScreenManager.FadeIn((Action)null);
                    // If Dispose ran during the step, State stays -1 and the next MoveNext returns
                    // false.
                    if (!Disposed)
                        State = 2;
                    return true;
                case 2:
                    Current = Owner.StartCoroutine(
                        Owner.ReceiveBonusRoutine(Groups[Index], Animation));
                    if (!Disposed)
                        State = 3;
                    return true;
                case 3:
                    Current = ScreenManager.FadeOut((Action)null);
                    if (!Disposed)
                        State = 4;
                    return true;
                case 4:
                    Owner.m_Letter.Hide();
                    // With two groups, Index goes to 1 and the second group's wait follows; next
                    // time Index 2 equals Count and the sequence ends.
                    Index++;
                    break;
                default:
                    return false;
            }

            if (Index < Groups.Count)
            {
                Current = Owner.ShowGroupWait(Groups[Index], Animation);
                if (!Disposed)
                    State = 1;
                return true;
            }
            State = -1;
            return false;
        }

        public void Dispose()
        {
            Disposed = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
