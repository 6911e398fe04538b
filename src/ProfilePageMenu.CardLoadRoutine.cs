/*
 * Loads a page of card sprites in order and provides a single-step wait, both as Unity coroutines
 * nested in ProfilePageMenu. CardLoadRoutine steps through CardIds one at a time. For each id it
 * starts a sprite load on Owner and yields that coroutine, so each load is awaited before the next
 * one starts. The load callback writes the sprite into Owner.CardSprites and records the id in
 * Owner.LoadedCardIds. Owner and CardIds must be set before the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class ProfilePageMenu : BaseMenu
{
    private sealed partial class CardLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal List<uint> CardIds;
        internal ProfilePageMenu Owner;
        private object current;
        private bool disposing;
        private int state;
        private LoadClosure callbackState;

        public CardLoadRoutine()
        {
        }

        object IEnumerator.Current
        {
            get { return current; }
        }

        object IEnumerator<object>.Current
        {
            get { return current; }
        }

        public bool MoveNext()
        {
            int previousState = state;
            // State is cleared before dispatch, so any value other than 0 or 1 (including the
            // state left by Dispose) falls to the default case and ends the routine.
            state = -1;
            switch (previousState)
            {
                case 0:
                    callbackState = new LoadClosure();
                    callbackState.parent = this;
                    callbackState.pageIndex = 0;
                    break;
                case 1:
                    // Resuming advances to the next card. With three ids, calls return true at
                    // indices 0, 1 and 2, and the fourth call sees 3 == Count and returns false.
                    callbackState.pageIndex = callbackState.pageIndex + 1;
                    break;
                default:
                    return false;
            }

            // An empty CardIds list ends the routine on the first call without loading anything.
            if (callbackState.pageIndex < CardIds.Count)
            {
                // The callback is bound to the shared LoadClosure and reads pageIndex when
                // invoked, not when the delegate is created.
                current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByIdCached(CardIds[callbackState.pageIndex], new Action<ulong, ResourceHandle, Sprite>(callbackState.StorePageSprite1)));
                // After Dispose, state stays -1, so the next MoveNext returns false.
                if (!disposing)
                {
                    state = 1;
                }
                return true;
            }
            return false;
        }

        public void Reset()
        {
            // The routine cannot restart; a new instance is needed.
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            disposing = true;
            state = -1;
        }

        private sealed class LoadClosure
        {
            internal int pageIndex;
            internal CardLoadRoutine parent;

            internal void StorePageSprite1(ulong cardId, ResourceHandle handle, Sprite sprite)
            {
                // CardSprites must already have an entry at every index of CardIds.
                parent.Owner.CardSprites[pageIndex] = sprite;
                parent.Owner.LoadedCardIds.Add(cardId);
            }
        }
    }

    private sealed partial class WaitRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object Current;
        internal bool IsDisposed;
        internal int State;

        public bool MoveNext()
        {
            int previousState = State;
            State = -1;
            switch (previousState)
            {
                // The first call yields null once.
                case 0:
                    Current = null;
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // The second call finishes the routine.
                    State = -1;
                    break;
            }
            return false;
        }

        object IEnumerator.Current { get { return Current; } }

        object IEnumerator<object>.Current { get { return Current; } }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
