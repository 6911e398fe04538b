/*
 * Loads a card-list thumbnail sprite for ItemId as a two-step coroutine and falls back to item 1
 * when the sprite is unavailable. For downloaded resources, the fallback is chosen before loading
 * by checking that the file exists. For other load sources, the first load runs, and if its sprite
 * comes back null a second load for item 1 is started. LoadContext stands between the load and the
 * caller's OnLoaded callback so that step 1 can see the first result.
 */
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader {
    sealed partial class ResourceLoadCoroutine : IEnumerator, System.IDisposable, IEnumerator<object> {
        /// <summary>
        /// After this, MoveNext finds State -1 and returns false, and a step in progress will not
        /// move on to its next state.
        /// </summary>
        public void Dispose() {
            IsFinished = true;
            State = -1;
        }

        /// <summary>
        /// Yields the nested load's handle, so the scheduler driving this coroutine waits for that
        /// load before calling MoveNext again.
        /// </summary>
        object IEnumerator.Current {
            get {
                return CoroutineHandle;
            }
        }

        public bool MoveNext() {
            uint state = (uint)State;
            // Each step ends the coroutine unless it explicitly sets the next state.
            State = -1;
            switch (state) {
                case 0:
                    CallbackHolder = new LoadContext();
                    CallbackHolder.Owner = this;
                    CallbackHolder.Callback = OnLoaded;
                    AssetKey = 0uL;
                    AssetKey = ResourceHandle.PackKeyLayoutD(22u, 3u, ItemId,
                            6u, 3u);
                    // The id is zero-padded to nine digits, so 42 gives
                    // "card_list_thum/ca_list_thum_000000042".
                    ResourcePath = "card_list_thum/ca_list_thum_" +
                        ItemId.ToString("000000000");
                    if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded) {
                        string resolvedPath = ResourcePath;
                        string resolvedName = string.Empty;
                        ResolveDownloadPaths(ResourcePath, ref resolvedPath,
                            ref resolvedName);
                        if (!ResourceManager.IsFileExists(resolvedPath, AssetKey,
                            resolvedName)) {
                            ItemId = 1;
                            AssetKey = ResourceHandle.PackKeyLayoutD(
                                22u, 3u, ItemId,
                        6u, 3u);
                            ResourcePath = "card_list_thum/ca_list_thum_" +
                                ItemId.ToString("000000000");
                        }
                    }
                    // Cleared so that step 1 reads only the sprite delivered by this load.
                    CallbackHolder.LoadedSprite = default;
                    // The handler forwards only non-null sprites to OnLoaded, so a failed first
                    // load stays hidden from the caller until step 1 decides.
                    CoroutineHandle = ResourceManagerInstance.StartCoroutine(
                                LoadSpriteByHandleKey(ResourcePath,
                                    AssetKey,
                            CallbackHolder.SpriteResultHandler06));
                    if (!IsFinished) {
                        State = 1;
                    }
                    return true;
                case 1:
                    // Downloaded mode already fell back in step 0, so only other sources retry
                    // here.
                    if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded &&
                        CallbackHolder.LoadedSprite == null) {
                        ItemId = 1;
                        AssetKey = ResourceHandle.PackKeyLayoutD(
                            22u, 3u, ItemId,
                            6u, 3u);
                        ResourcePath = "card_list_thum/ca_list_thum_" +
                                ItemId.ToString(
                            "000000000");
                        // Passes Callback directly, so the fallback result reaches the caller even
                        // if it is null.
                        CoroutineHandle = ResourceManagerInstance.StartCoroutine(
                                    LoadSpriteByHandleKey(
                                        ResourcePath,
                                            AssetKey,
                            CallbackHolder.Callback));
                        if (!IsFinished) {
                            State = 2;
                        }
                        return true;
                    }
                    break;
                case 2:
                    break;
                default:
                    return false;
            }
            State = -1;
            return false;
        }

        internal uint ItemId;

        internal ulong AssetKey;

        internal string ResourcePath;

        internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;

        internal object CoroutineHandle;

        internal bool IsFinished;

        /// <summary>
        /// Next step to run: 0 starts the load, 1 checks the result, 2 ends, and -1 means finished.
        /// </summary>
        internal int State;

        private LoadContext CallbackHolder;

        object IEnumerator<object>.Current {
            get {
                return CoroutineHandle;
            }
        }

        public void Reset() {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Holds the caller's callback and the sprite of the first load, so step 1 can fall back.
        /// </summary>
        private sealed class LoadContext {
            internal ResourceLoadCoroutine Owner;

            internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> Callback;

            internal UnityEngine.Sprite LoadedSprite;

            /// <summary>
            /// Records the sprite even when it is null, which is what step 1 tests.
            /// </summary>
            internal void SpriteResultHandler06(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
                if (sprite != null) {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }
}
