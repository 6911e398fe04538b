/*
 * Drives the card list's thumbnail loading as hand-written coroutine state machines that CardList
 * runs with StartCoroutine. ThumbnailLoadEnumerator first yields the InitThumnailLoad coroutine,
 * so Unity waits for it to finish, and then starts UpdateThumnailLoad without waiting.
 * InitThumnailLoadIterator loads sprites one card at a time for at most MaxBatch entries of
 * m_CardParamList. Its callback writes each sprite into m_CardThumnails and records each resource
 * key. ItemBindingContext fills a grid object from the card data, thumbnail and optional actions
 * at the same index.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public partial class CardList : MonoBehaviour
{
    private sealed partial class ThumbnailLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal CardList Owner;
        internal int InitCount;
        internal object Current;
        internal bool IsDisposed;
        /// <summary>
        /// 0 runs the first step and 1 the second; -1 means finished or disposed, and then MoveNext
        /// returns false.
        /// </summary>
        internal int State;

        // Loads the first InitCount thumbnails, then starts the load of the next one.
        public bool MoveNext()
        {
            // State is set to -1 before the work, so if a step throws, the iterator ends instead
            // of repeating that step.
            int state = State;
            State = -1;
            if (state == 0)
            {
                // Yielding the Coroutine makes Unity resume this iterator only after
                // InitThumnailLoad completes.
                Current = Owner.StartCoroutine(Owner.InitThumnailLoad(InitCount));
                // If Dispose ran during the step, State stays -1, so UpdateThumnailLoad is never
                // started.
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            }
            if (state == 1)
            {
                // This coroutine is started but not yielded, so it runs on its own while this
                // iterator ends.
                Owner.StartCoroutine(Owner.UpdateThumnailLoad(InitCount - 1));
            }
            return false;
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        object IEnumerator<object>.Current
        {
            get { return Current; }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        private sealed partial class ItemBindingContext
        {
            internal ThumbnailLoadEnumerator Enumerator;
            internal List<CardData3> CardParams;
            internal List<Action<CardGridItem>> ItemActions;
            internal List<Action<CardGridItem>> ItemSecondaryActions;
            internal Action<int, CardGridItem> OnItemInitialized;

            internal void BindShownItem(int index, GameObject itemObject)
            {
                // Indices outside CardParams, such as -1 or Count, deactivate the object so that a
                // slot without a card is not shown.
                if (index < 0 || index >= CardParams.Count)
                {
                    itemObject.SetActive(false);
                }
                else
                {
                    itemObject.SetActive(true);
                    CardGridItem listItem = itemObject.GetComponent<CardGridItem>();
                    // The thumbnail list and any action lists are read at the same index as
                    // CardParams, so each must hold at least as many entries.
                    Enumerator.Owner.UserListItemInit(listItem, index, CardParams[index], Enumerator.Owner.m_CardThumnails[index],
                        ItemActions != null ? ItemActions[index] : null,
                        ItemSecondaryActions != null ? ItemSecondaryActions[index] : null);
                    if (OnItemInitialized != null)
                    {
                        OnItemInitialized(index, listItem);
                    }
                }
            }
        }
    }

    private sealed partial class InitThumnailLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Equals the smaller of the card count and MaxBatch.
        /// </summary>
        internal int BatchLength;

        internal int MaxBatch;

        internal CardList Owner;

        internal object Current;

        internal bool IsDisposed;

        internal int State;

        private LoadBatch closure;

        /// <summary>Cursor of the batch and the callback that stores each loaded thumbnail.</summary>
        private sealed class LoadBatch
        {
            internal InitThumnailLoadIterator Loader;
            internal int CardIndex;

            internal void StoreThumbnail07(ulong keyID, ResourceHandle handle, Sprite sprite)
            {
                // The key is recorded even when the sprite is null.
                Loader.Owner.m_CardListThumResourceKeyList.Add(keyID);
                if (sprite != null)
                {
                    // CardIndex is read when the callback fires, so the sprite lands in the slot
                    // of the card being loaded only if the callback fires before the next
                    // increment.
                    Loader.Owner.m_CardThumnails[CardIndex] = sprite;
                }
            }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        object IEnumerator<object>.Current
        {
            get { return Current; }
        }

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public bool MoveNext()
        {
            int state = State;
            State = -1;

            if (state == 0)
            {
                BatchLength = 0;
                // Example: 30 cards with MaxBatch 20 gives 20; 5 cards gives 5; 0 cards makes the
                // first MoveNext return false.
                if (Owner.m_CardParamList.Count > MaxBatch)
                {
                    BatchLength = MaxBatch;
                }
                else
                {
                    BatchLength = Owner.m_CardParamList.Count;
                }

                closure = new LoadBatch();
                closure.Loader = this;
                closure.CardIndex = 0;
            }
            else if (state == 1)
            {
                // Each resumption advances to the next card. This happens only after Unity has
                // finished the yielded load coroutine.
                closure.CardIndex = closure.CardIndex + 1;
            }
            else
            {
                return false;
            }

            if (closure.CardIndex < BatchLength)
            {
                // Each load is yielded, so the loads run one after another in list order.
                Current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByTag(Owner.m_CardParamList[closure.CardIndex].CardId,
                    new Action<ulong, ResourceHandle, Sprite>(closure.StoreThumbnail07)));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            }

            return false;
        }
    }
}
