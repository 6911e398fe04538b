/*
 * A coroutine loads a card list into the owning CardList. Its first step stores the cards and
 * clears the thumbnail state. If limit-break items are present, it then starts and yields one
 * sprite load for each card whose ObtainType is 3. Next it yields the initial thumbnail load. Its
 * last step starts further thumbnail loading, sets up the grid with a bind callback and runs the
 * completion callback. CardLoadContext holds what the bind callback reads, and CardLoopContext
 * keeps the loop cursor that sprite callbacks use as their target slot.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class CardList : MonoBehaviour
{
    private sealed partial class CardListLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal CardList Owner;
        internal List<CardData3> CardParamList;
        internal List<Action<CardGridItem>> CreateItemActions;
        internal List<Action<CardGridItem>> OnLongClickCallbacks;
        internal bool HasLimitBreakItems;
        internal int InitThumnailLoadCount;
        internal Action CompletedCallback;
        internal object Current;
        internal bool Cancelled;
        /// <summary>
        /// Resume point: 0 is the start, 1 means a sprite load was yielded, 2 means the initial
        /// thumbnail load was yielded, and -1 means finished or disposed.
        /// </summary>
        internal int State;
        private CardLoadContext Context;
        private CardLoopContext Loop;

        /// <summary>Per-list data that the grid's bind callback reads.</summary>
        private sealed class CardLoadContext
        {
            internal CardListLoader Loader;
            internal List<CardData3> Cards;
            internal List<Action<CardGridItem>> PrimaryInitializers;
            internal List<Action<CardGridItem>> SecondaryInitializers;

            internal void BindItemVariant11(int index, GameObject itemObject)
            {
                CardGridItem cardGridItem = itemObject.GetComponent<CardGridItem>();
                // Cards, PrimaryInitializers and SecondaryInitializers are indexed in parallel, so
                // each list must hold at least as many entries as the count passed to the grid.
                Loader.Owner.UserListItemInit(cardGridItem, index, Cards[index], null, PrimaryInitializers[index], SecondaryInitializers[index]);
            }
        }

        /// <summary>Cursor of the limit-break item thumbnail loop.</summary>
        private sealed class CardLoopContext
        {
            internal CardListLoader Enumerator;
            internal int Index;

            internal void OnThumbnailCompleted(ulong keyID, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    // A null sprite leaves the slot null, so a failed load shows as a missing
                    // thumbnail rather than an error here.
                    Enumerator.Owner.m_MaxLimitBreakItemThumnails[Index] = sprite;
                }
            }
        }

        public void Dispose()
        {
            // With Cancelled set, the yielding branches leave State at -1, so the next MoveNext
            // returns false.
            Cancelled = true;
            State = -1;
        }

        public void Reset()
        {
            // A loader runs only once; to reload, build a new loader with its fields set.
            throw new NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public CardListLoader()
        {
        }

        public bool MoveNext()
        {
            int state = State;
            // State is reset before dispatching, so a step that returns without setting a new
            // state ends the enumeration.
            State = -1;
            switch (state)
            {
            case 0:
                Context = new CardLoadContext();
                Context.Loader = this;
                Context.Cards = CardParamList;
                Context.PrimaryInitializers = CreateItemActions;
                Context.SecondaryInitializers = OnLongClickCallbacks;
                Owner.m_CardParamList = Context.Cards;
                Owner.ThumnailUpdateEvent = null;
                Owner.m_CardThumnails = new Sprite[Context.Cards.Count];
                Owner.m_CardListThumResourceKeyList = new List<ulong>();
                if (HasLimitBreakItems)
                {
                    // The array is sized to all cards but is written only at indexes of cards with
                    // ObtainType 3.
                    Owner.m_MaxLimitBreakItemThumnails = new Sprite[Context.Cards.Count];
                    Loop = new CardLoopContext();
                    Loop.Enumerator = this;
                    Loop.Index = 0;
                }
                break;
            case 1:
                // Resumes after a yielded sprite load and moves past the card that was just
                // handled, so the loop below continues from the next one.
                Loop.Index++;
                break;
            case 2:
                Owner.StartCoroutine(Owner.UpdateThumnailLoad(InitThumnailLoadCount - 1));
                Owner.m_ItemListCreator.Init(Context.Cards.Count, Owner.m_CardGridItemRect, new Action<int, GameObject>(Context.BindItemVariant11), null, true);
                Owner.OnDispChange(false);
                if (CompletedCallback != null)
                {
                    CompletedCallback();
                }
                return false;
            default:
                return false;
            }

            if (HasLimitBreakItems)
            {
                // For ObtainType values [1,3,3], the first pass yields a load for index 1, the
                // next pass yields one for index 2, and the third pass leaves the loop.
                for (; Loop.Index < Context.Cards.Count; Loop.Index++)
                {
                    if (Context.Cards[Loop.Index].ObtainType == 3)
                    {
                        Current = Owner.StartCoroutine(SpriteLoader.LoadSpriteByToken(Context.Cards[Loop.Index].Items[0].ItemId, new Action<ulong, ResourceHandle, Sprite>(Loop.OnThumbnailCompleted)));
                        // If the loader was cancelled meanwhile, State stays -1 and this yield is
                        // the last one.
                        if (!Cancelled)
                        {
                            State = 1;
                        }
                        return true;
                    }
                }
            }

            Current = Owner.InitThumnailLoad(InitThumnailLoadCount);
            if (!Cancelled)
            {
                State = 2;
            }
            return true;
        }

        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return Current;
            }
        }

        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                // The non-generic Current forwards to the generic one, so both always return the
                // same value.
                return ((IEnumerator<object>)this).Current;
            }
        }
    }
}
