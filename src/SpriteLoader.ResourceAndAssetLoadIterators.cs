/*
 * Coroutine-style iterators that each start a sprite load by running
 * SpriteLoader.LoadSpriteByHandleKey through ResourceManagerInstance.StartCoroutine, with the key
 * and path built from an id field the creator sets before the first MoveNext.
 * ResourceLoadIterator2 and AssetLoadEnumerator6 wrap the caller's callback in a holder that
 * passes on non-null sprites and records the result. On the next step, if the recorded sprite is
 * null, they start a second load for a fixed fallback id and hand the caller's callback over
 * directly. AssetLoadEnumerator5 makes a single load. State runs 0 to 1 to 2, and -1 means
 * finished or disposed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public static partial class SpriteLoader
{
    private sealed partial class ResourceLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class SpriteCallbackHolder
        {
            /// <summary>
            /// Only non-null sprites reach the caller, so onSpriteLoaded must be set before a hit
            /// arrives. The sprite is stored even when null, which is how step 1 of MoveNext
            /// detects a miss.
            /// </summary>
            internal void RaiseSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    onSpriteLoaded(key, handle, sprite);
                }
                loadedSprite = sprite;
            }

            /// <summary>
            /// Same steps as RaiseSpriteLoaded. MoveNext hands only RaiseSpriteLoaded to the load.
            /// </summary>
            internal void NotifySpriteReady(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    onSpriteLoaded(key, handle, sprite);
                }
                loadedSprite = sprite;
            }

            internal void ForwardSpriteResult(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    onSpriteLoaded(key, handle, sprite);
                }
                loadedSprite = sprite;
            }

            internal void DispatchSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    onSpriteLoaded(key, handle, sprite);
                }
                loadedSprite = sprite;
            }

            internal void PublishSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    onSpriteLoaded(key, handle, sprite);
                }
                loadedSprite = sprite;
            }

            /// <summary>
            /// Caller's callback, copied from OnLoaded in step 0 and reused unwrapped for the
            /// fallback load.
            /// </summary>
            internal Action<ulong, ResourceHandle, Sprite> onSpriteLoaded;

            /// <summary>
            /// Cleared before the first load so a stale value cannot hide a miss.
            /// </summary>
            internal Sprite loadedSprite;
        }

        /// <summary>
        /// Id set by the creator before the first MoveNext, and overwritten with 1 when the first
        /// load yields nothing.
        /// </summary>
        internal uint Suffix;

        internal ulong AssetKey;

        internal string AssetPath;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object CurrentValue;

        internal bool IsDisposed;

        /// <summary>
        /// 0 means not started, 1 means the first load was yielded, 2 means the fallback was
        /// yielded, and -1 means done or disposed.
        /// </summary>
        internal int State;

        private SpriteCallbackHolder Holder;

        /// <summary>
        /// Loads the picture of card Suffix; when none comes back, the picture of card 1 goes to the
        /// caller instead.
        /// </summary>
        public bool MoveNext()
        {
            int previous = State;
            // Set to -1 before any work, so a throw or a second call during this step ends the
            // iterator instead of repeating it.
            State = -1;
            switch (previous)
            {
                case 0:
                    Holder = new SpriteCallbackHolder();
                    Holder.onSpriteLoaded = OnLoaded;
                    AssetKey = ResourceHandle.PackKeyLayoutD(23u, 2u, Suffix, 6u, 3u);
                    // Pads to nine digits, so Suffix 42 gives "card/ca_000000042" and the fallback
                    // gives "card/ca_000000001".
                    AssetPath = "card/ca_" + Suffix.ToString("000000000");
                    Holder.loadedSprite = null;
                    // The started Coroutine becomes Current. When this iterator itself runs as a
                    // Unity coroutine, yielding it makes Unity wait for the load to finish before
                    // step 1 runs.
                    CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, Holder.RaiseSpriteLoaded));
                    // If Dispose ran meanwhile, State stays -1 and the next MoveNext returns
                    // false. True is still returned so this load is yielded.
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // Reached once the first load has finished and RaiseSpriteLoaded has stored
                    // its result. A non-null sprite was already passed on, so the iterator ends.
                    if (Holder.loadedSprite == null)
                    {
                        Suffix = 1u;
                        AssetKey = ResourceHandle.PackKeyLayoutD(23u, 2u, Suffix, 6u, 3u);
                        AssetPath = "card/ca_" + Suffix.ToString("000000000");
                        // The fallback result goes straight to the caller's callback without being
                        // recorded, so state 2 ends with no further retry.
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, Holder.onSpriteLoaded));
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

        /// <summary>
        /// Marks the iterator finished. A MoveNext in progress then leaves State at -1.
        /// </summary>
        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// The iterator cannot be rewound; a new instance is needed to load again.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator.Current
        {
            get { return CurrentValue; }
        }

        object IEnumerator<object>.Current
        {
            get { return CurrentValue; }
        }
    }


    /// <summary>
    /// Single-step loader for itemId with no fallback: the caller's callback receives whatever the
    /// load reports.
    /// </summary>
    private sealed class AssetLoadEnumerator5 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong assetHash;
        internal uint itemId;
        internal string assetPath;
        internal Action<ulong, ResourceHandle, Sprite> onAssetLoaded;
        internal object current;
        internal bool isDisposed;
        internal int state;

        public AssetLoadEnumerator5()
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
            int previous = state;
            state = -1;
            // Only the first call does work, and later calls report the end.
            if (previous != 0)
            {
                return false;
            }

            assetHash = ResourceHandle.PackKeyLayoutD(24u, 5u, itemId, 6u, 3u);
            // D7 pads to seven digits, so itemId 42 gives "img_cardflame_0000042". Longer ids keep
            // all their digits.
            assetPath = "busho_status_card_flame/img_cardflame_" + itemId.ToString("D7");
            // Unlike the other two iterators, onAssetLoaded is passed unwrapped, so a miss cannot
            // be detected here.
            current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, assetHash, onAssetLoaded));
            if (!isDisposed)
            {
                state = 1;
            }
            return true;
        }

        public void Dispose()
        {
            isDisposed = true;
            state = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }


    private sealed partial class AssetLoadEnumerator6 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetHash;
        internal uint EntryIndex;
        internal string AssetPath;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object CoroutineHandle;
        internal bool IsDisposed;
        internal int State;
        private IconCallbackHolder closure;

        public AssetLoadEnumerator6()
        {
        }

        object IEnumerator.Current
        {
            get { return CoroutineHandle; }
        }

        public bool MoveNext()
        {
            int previous = State;
            State = -1;
            switch (previous)
            {
                case 0:
                    closure = new IconCallbackHolder();
                    closure.Owner = this;
                    closure.OnLoaded = OnLoaded;
                    // Key and path both come from EntryIndex, which the creator sets before the
                    // first MoveNext.
                    AssetHash = ResourceHandle.PackKeyLayoutD(30u, 11u, EntryIndex, 6u, 3u);
                    // D6 gives "item_thum_000007" for index 7.
                    AssetPath = "item/item_thum_" + EntryIndex.ToString("D6");
                    closure.LoadedSprite = null;
                    // Wrapping through OnSpriteLoaded3 lets step 1 read closure.LoadedSprite after
                    // the load completes.
                    CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHash, new Action<ulong, ResourceHandle, Sprite>(closure.OnSpriteLoaded3)));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    if (closure.LoadedSprite == null)
                    {
                        // The fallback id already fills six digits, so the path becomes
                        // "item/item_thum_999999".
                        const uint fallbackIndex = 999999u;
                        EntryIndex = fallbackIndex;
                        AssetHash = ResourceHandle.PackKeyLayoutD(30u, 11u, EntryIndex, 6u, 3u);
                        AssetPath = "item/item_thum_" + EntryIndex.ToString("D6");
                        // closure.OnLoaded is the caller's own callback, so the fallback result is
                        // not recorded and no third attempt follows.
                        CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHash, closure.OnLoaded));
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

        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        object IEnumerator<object>.Current
        {
            get { return CoroutineHandle; }
        }

        /// <summary>
        /// Holds the caller's callback and the sprite of the first load, so state 1 can fall back.
        /// </summary>
        private sealed class IconCallbackHolder
        {
            internal AssetLoadEnumerator6 Owner;

            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

            internal Sprite LoadedSprite;

            /// <summary>
            /// Passes on only non-null sprites but stores every result, null included, so MoveNext
            /// step 1 can choose the fallback.
            /// </summary>
            internal void OnSpriteLoaded3(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
}
