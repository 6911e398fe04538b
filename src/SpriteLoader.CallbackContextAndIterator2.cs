/*
 * Loads the small card-name sprite for a card ID and falls back to a fixed default image when the
 * card's own sprite comes back null. SpriteLoadIterator2 is a hand-written coroutine state
 * machine. Its first MoveNext builds a LoadContext, derives a packed key and a path from CardId,
 * and starts a nested load whose handler forwards non-null sprites to the caller's OnLoaded and
 * stores the raw result. The next MoveNext reads that stored sprite and starts the default load
 * only if it is null, with each step's nested load exposed through Current. The nested
 * SpriteCallbackContext holds 36 relay methods that share the same forward-then-record body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static partial class SpriteLoader
{
    private sealed partial class AssetLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class SpriteCallbackContext
        {
            /// <summary>
            /// Forwards the sprite to Callback only when it is non-null, then records it in
            /// LoadedSprite even when it is null, so a later check of LoadedSprite can tell a
            /// failed load from a successful one. RelaySprite02 through RelaySprite36 repeat this
            /// body exactly, so a change to the pattern has to be made in every copy.
            /// </summary>
            internal void RelaySprite01(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                // The store comes after the callback, so code running inside Callback still sees
                // the previous LoadedSprite value.
                LoadedSprite = sprite;
            }
            internal void RelaySprite02(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite03(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite04(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite05(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite06(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite07(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite08(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite09(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite10(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite11(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite12(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite13(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite14(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite15(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite16(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite17(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite18(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite19(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite20(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite21(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite22(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite23(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite24(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite25(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite26(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite27(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite28(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite29(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite30(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite31(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite32(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite33(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite34(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite35(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void RelaySprite36(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
    private sealed partial class SpriteLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Packed key for the current request; it is replaced by the default image's key when the
        /// fallback runs.
        /// </summary>
        internal ulong AssetHash;
        /// <summary>
        /// Must be set before the first MoveNext, because it drives both the key and the path of
        /// the first request.
        /// </summary>
        internal uint CardId;
        internal string AssetPath;
        /// <summary>
        /// The caller's callback is copied into the LoadContext in state 0, so replacing this field
        /// afterwards does not affect loads already started.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        /// <summary>
        /// Handle of the nested load started most recently; every Current accessor returns it, so
        /// the outer runner is handed the nested load at each step.
        /// </summary>
        internal object CoroutineHandle;
        /// <summary>
        /// Stop flag: when it is true at the end of a step, State stays at -1, so the next MoveNext
        /// returns false.
        /// </summary>
        internal bool IsDisposed;
        /// <summary>
        /// 0 means not started, 1 means the first load was started, 2 means the fallback was
        /// started, and -1 means finished or stopped.
        /// </summary>
        internal int State;
        /// <summary>
        /// Created in state 0 and null before the first MoveNext.
        /// </summary>
        private LoadContext Context;
        /// <summary>
        /// Like the other CurrentItem methods and both Current getters, returns the most recent
        /// nested-load handle, or null before the first MoveNext.
        /// </summary>
        private object CurrentItem1()
        {
            return CoroutineHandle;
        }
        private object CurrentItem2()
        {
            return CoroutineHandle;
        }
        /// <summary>
        /// Advances one step per call and returns true while a nested load has just been started
        /// for the runner to wait on.
        /// </summary>
        public bool MoveNext()
        {
            uint num = (uint)State;
            // State is cleared before dispatch, so a step that throws, or that finds IsDisposed
            // set, leaves the iterator finished, and any later call falls to the default branch.
            State = -1;
            switch (num)
            {
                case 0u:
                    Context = new LoadContext();
                    Context.Iterator = this;
                    Context.OnLoaded = OnLoaded;
                    AssetHash = 0uL;
                    // The key is packed from CardId plus fixed layout arguments, and the fallback
                    // packs it the same way from a different ID.
                    AssetHash = ResourceHandle.PackKeyLayoutD(27u, 8u, CardId, 6u, 3u);
                    // The format "000000000" pads to nine digits, so CardId 4217 gives
                    // ca_name_s_000004217; a ten-digit ID prints in full.
                    AssetPath = "card_frame_name/s_card/ca_name_s_" + CardId.ToString("000000000");
                    // Cleared so that, if the handler has stored nothing by the next step, the
                    // result counts as missing and the fallback runs.
                    Context.LoadedSprite = null;
                    // HandleSpriteLoaded20 is passed instead of OnLoaded, so a null result is not
                    // forwarded to the caller but is recorded for the check in state 1.
                    CoroutineHandle = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHash, Context.HandleSpriteLoaded20));
                    if (!IsDisposed)
                    {
                        State = 1;
                    }
                    return true;
                case 1u:
                    // Reads what HandleSpriteLoaded20 stored during the first load; a non-null
                    // sprite has already been delivered to OnLoaded there, so the iterator simply
                    // ends.
                    if (Context.LoadedSprite == null)
                    {
                        AssetPath = "card_frame_name/s_card/ca_name_s_001012001";
                        // The hash is packed the same way as for the first request, but from the
                        // default image's ID, so the key matches the default image's path.
                        AssetHash = ResourceHandle.PackKeyLayoutD(27u, 8u, 1012001u, 6u, 3u);
                        // The fallback hands Context.OnLoaded straight to the loader, so its
                        // result reaches the caller without the null check and is not stored in
                        // LoadedSprite.
                        CoroutineHandle = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHash, Context.OnLoaded));
                        if (!IsDisposed)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    State = -1;
                    return false;
                // Resumed after the fallback load; nothing is checked here and the iterator ends.
                case 2u:
                    State = -1;
                    return false;
                default:
                    return false;
            }
        }
        private object CurrentItem3()
        {
            return CoroutineHandle;
        }
        /// <summary>
        /// Throws, and IEnumerator.Reset is routed here, so an instance cannot be rewound; another
        /// load needs a new iterator.
        /// </summary>
        public void Reset45()
        {
            throw new NotSupportedException();
        }
        private object CurrentItem4()
        {
            return CoroutineHandle;
        }
        private object CurrentItem5()
        {
            return CoroutineHandle;
        }
        /// <summary>
        /// Throws NotSupportedException, the same as Reset45 and the UnsupportedOperation methods.
        /// </summary>
        public void Dispose40()
        {
            throw new NotSupportedException();
        }
        public void UnsupportedOperation1()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Clears the stop flag but also sets State to -1, so an iterator already underway still
        /// ends on its next MoveNext instead of resuming.
        /// </summary>
        public void ClearStopRequest()
        {
            IsDisposed = false;
            State = -1;
        }
        public void UnsupportedOperation2()
        {
            throw new NotSupportedException();
        }
        public void UnsupportedOperation3()
        {
            throw new NotSupportedException();
        }
        private object CurrentItem6()
        {
            return CoroutineHandle;
        }
        /// <summary>
        /// Setting State to -1 makes the next MoveNext return false. Setting IsDisposed also means
        /// that, if it is set while a step is starting its nested load, that step does not save its
        /// next state.
        /// </summary>
        public void RequestStop()
        {
            IsDisposed = true;
            State = -1;
        }
        private object CurrentItem7()
        {
            return CoroutineHandle;
        }
        private object CurrentItem8()
        {
            return CoroutineHandle;
        }

        object IEnumerator.Current
        {
            get
            {
                return CoroutineHandle;
            }
        }
        object IEnumerator<object>.Current
        {
            get
            {
                return CoroutineHandle;
            }
        }
        void IEnumerator.Reset() => Reset45();
        /// <summary>
        /// Carries the iterator, the caller's callback and the sprite of the first load.
        /// </summary>
        private sealed class LoadContext
        {
            internal SpriteLoadIterator2 Iterator;
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
            /// <summary>
            /// Uses the same forward-then-record pattern as the relay methods: OnLoaded sees only
            /// non-null sprites, while LoadedSprite keeps the raw result, null included, for the
            /// state-1 check in MoveNext.
            /// </summary>
            internal void HandleSpriteLoaded20(ulong key, ResourceHandle handle, Sprite sprite)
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
