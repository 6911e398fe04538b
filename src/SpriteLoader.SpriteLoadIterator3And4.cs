/*
 * Hand-written coroutine state machines load sprites for the resource manager to run: each
 * MoveNext call starts one loader coroutine, exposes it as Current so the outer routine waits on
 * it, and resumes at the next state afterward. SpriteLoadIterator3 routes the first load's result
 * through a CallbackHolder, which records the sprite so the next step can decide whether to load a
 * fallback. SpriteLoadIterator4 picks one of three loaders from the resource category and finishes
 * after that single load. In both, State becomes -1 on entry and only advances if the iterator was
 * not disposed, so a disposed iterator ends on its next MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class SpriteLoadIterator3 : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class CallbackHolder
        {
            /// <summary>
            /// Calls the stored callback only for a non-null sprite but always records the result,
            /// null included, so MoveNext state 1 can tell a failed load from a successful one.
            /// </summary>
            internal void ForwardSpriteA(ulong id, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded.Invoke(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// ForwardSpriteB through ForwardSpriteF have the same body as ForwardSpriteA.
            /// </summary>
            internal void ForwardSpriteB(ulong id, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded.Invoke(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void ForwardSpriteC(ulong id, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded.Invoke(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void ForwardSpriteD(ulong id, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded.Invoke(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void ForwardSpriteE(ulong id, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded.Invoke(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void ForwardSpriteF(ulong id, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded.Invoke(id, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Copied from the iterator's OnLoaded in state 0 before any load starts.
            /// </summary>
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

            /// <summary>
            /// Cleared to null before the first load so that a stale value cannot suppress the
            /// fallback.
            /// </summary>
            internal Sprite LoadedSprite;
        }

        internal string AssetName;

        internal ulong AssetHash;

        internal uint KeyNumber;

        internal string AssetPath;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object Coroutine;

        internal bool IsDisposed;

        /// <summary>
        /// Holds 0 before the first step, 1 while the first load runs, 2 while the fallback runs,
        /// and -1 once finished or disposed.
        /// </summary>
        internal int State;

        private CallbackHolder holder;

        /// <summary>
        /// Returns the coroutine started by the last step. When this is a Unity Coroutine, an outer
        /// coroutine yielding this iterator waits for it to finish.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return Coroutine;
            }
        }

        /// <summary>
        /// Loads the list banner AssetName (its key number is the digits after the last underscore);
        /// when none comes back, the default banner goes to the caller under the same key.
        /// </summary>
        public bool MoveNext()
        {
            // The step is read before State is reset to -1. An exception or dispose during the
            // step therefore leaves the iterator finished.
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    holder = new CallbackHolder();
                    holder.OnLoaded = OnLoaded;
                    // Takes the text after the last underscore, so "list_123" gives 123. With no
                    // underscore, LastIndexOf returns -1 and the whole name is parsed. uint.Parse
                    // throws on non-digits or on values above uint.MaxValue.
                    KeyNumber = uint.Parse(AssetName.Substring(AssetName.LastIndexOf("_") + 1));
                    AssetHash = ResourceHandle.PackKeyLayoutD(35u, 27u, KeyNumber, 6u, 3u);
                    AssetPath = "list_banner/" + AssetName;
                    holder.LoadedSprite = null;
                    Coroutine = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetHash, holder.ForwardSpriteA));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // A non-null sprite was already passed to the caller by ForwardSpriteA, so the
                    // iteration ends here.
                    if (holder.LoadedSprite == null)
                    {
                        AssetPath = "list_banner/list_0080201";
                        // Passes the caller's callback directly, without the holder. This load's
                        // result is therefore not recorded, and state 2 falls to default and ends.
                        Coroutine = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetHash, holder.OnLoaded));
                        if (!IsDisposed)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
        }
    }

    private sealed partial class SpriteLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal GameConfig.ResourceCategory kind;

        internal uint index;

        internal Action<ulong, ResourceHandle, Sprite> onLoaded;

        internal object coroutine;

        internal bool isDisposed;

        internal int state;

        /// <summary>
        /// Created fresh in state 0 and given this iterator and the caller's callback. Each loader
        /// reports back through relay.ForwardInvoke01.
        /// </summary>
        private SpriteCallbackRelay relay;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return coroutine;
            }
        }

        /// <summary>
        /// Makes any later MoveNext return false, and stops an in-progress step from advancing
        /// state.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            isDisposed = true;
            state = -1;
        }

        public bool MoveNext()
        {
            // Casting to uint turns -1 into uint.MaxValue, which lands in the default case and
            // returns false.
            uint num = (uint)state;
            state = -1;
            switch (num)
            {
                default:
                    return false;
                case 0u:
                    relay = new SpriteCallbackRelay();
                    relay.Owner = this;
                    relay.Callback = onLoaded;
                    // Card uses the cached id loader and Billing and Item use the token loader,
                    // both with index. Every other category calls LoadSpriteByNumber with the
                    // category's integer value instead of index.
                    switch (kind)
                    {
                        case GameConfig.ResourceCategory.Card:
                            coroutine = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByIdCached(index, relay.ForwardInvoke01));
                            if (!isDisposed)
                            {
                                state = 1;
                            }
                            return true;
                        case GameConfig.ResourceCategory.Billing:
                        case GameConfig.ResourceCategory.Item:
                            coroutine = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByToken(index, relay.ForwardInvoke01));
                            if (!isDisposed)
                            {
                                state = 2;
                            }
                            return true;
                        default:
                            coroutine = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByNumber((int)kind, relay.ForwardInvoke01));
                            if (!isDisposed)
                            {
                                state = 3;
                            }
                            return true;
                    }
                // Each branch performs one load. The first resume after it just ends the
                // iteration.
                case 1u:
                case 2u:
                case 3u:
                    state = -1;
                    return false;
            }
        }

        [DebuggerHidden]
        public SpriteLoadIterator4()
        {
        }

        /// <summary>
        /// Like other compiler-style iterators, this one cannot be restarted.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
