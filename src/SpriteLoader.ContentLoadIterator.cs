/*
 * Loads a gacha sprite named by a suffix, and loads a fixed fallback picture when no sprite
 * arrives. The first step parses the number after the suffix's last underscore into a packed key,
 * starts a coroutine for that path and routes the result through a forwarder. The second step
 * checks what the forwarder recorded and only then starts the fallback load with the caller's
 * callback. The nested holder's forwarding methods pass non-null sprites on and record every
 * result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {
    private sealed partial class AssetLoadIterator2 {
        private sealed partial class CallbackHolder {
            /// <summary>
            /// Invokes the callback only for a non-null sprite, but stores the result even when
            /// null, so a later check can see that the load failed.
            /// </summary>
            internal void ForwardSprite(ulong key, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            /// <summary>
            /// Behaves exactly like ForwardSprite.
            /// </summary>
            internal void ForwardSpriteRetry(ulong key, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
            internal void ForwardSpriteFallback(ulong key, ResourceHandle handle, Sprite sprite) {
                if (sprite != null) {
                    OnLoaded.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal AssetLoadIterator2 Owner;
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            internal Sprite LoadedSprite;
        }
    }

    private sealed partial class ContentLoadIterator : IEnumerator<object>, IEnumerator, IDisposable {
        internal ulong Key;
        internal uint ParsedId;
        internal string Suffix;
        internal string Path;
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        internal object CurrentValue;
        internal bool IsDisposed;
        /// <summary>
        /// Step for the next MoveNext: 0 is the first load, 1 is the check and fallback, and any
        /// other value ends the sequence.
        /// </summary>
        internal int State;
        private SpriteCallbackForwarder Forwarder;

        public ContentLoadIterator() {
        }

        object IEnumerator.Current {
            get {
                return CurrentValue;
            }
        }

        object IEnumerator<object>.Current {
            get {
                return CurrentValue;
            }
        }

        public bool MoveNext() {
            int step = State;
            // Set to -1 before the step runs, so a throw inside the step leaves the iterator
            // finished.
            State = -1;
            switch (step) {
            case 0:
                Forwarder = new SpriteCallbackForwarder();
                Forwarder.Callback = OnLoaded;
                // For "gch_bg_7" this parses 7. With no underscore, the whole suffix is parsed,
                // and non-digits make uint.Parse throw.
                ParsedId = uint.Parse(Suffix.Substring(Suffix.LastIndexOf("_") + 1));
                Key = ResourceHandle.PackKeyLayoutD(29u, 10u, ParsedId, 6u, 3u);
                Path = "gacha/" + Suffix;
                // Cleared before the load starts; step 1 treats a value that is still null as a
                // failed load.
                Forwarder.ForwardedSprite = null;
                CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(
                    SpriteLoader.LoadSpriteByHandleKey(Path, Key, new Action<ulong, ResourceHandle, Sprite>(Forwarder.OnSpriteLoaded26)));
                // If the iterator was disposed during the step, State stays -1 and the next
                // MoveNext returns false.
                if (!IsDisposed) {
                    State = 1;
                }
                return true;
            case 1:
                // Unity's equality also treats a destroyed sprite as null here.
                if (Forwarder.ForwardedSprite == null) {
                    Path = "gacha/gch_bg_1";
                    // The fallback is loaded under its own key (id 1), so the caller gets the key of
                    // the picture that actually loaded.
                    Key = ResourceHandle.PackKeyLayoutD(29u, 10u, 1u, 6u, 3u);
                    CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(
                        SpriteLoader.LoadSpriteByHandleKey(Path, Key, Forwarder.Callback));
                    if (!IsDisposed) {
                        // State 2 falls to the default case, so the sequence ends after the
                        // fallback load.
                        State = 2;
                    }
                    return true;
                }
                return false;
            default:
                return false;
            }
        }

        public void Reset() {
            throw new NotSupportedException();
        }

        public void Dispose() {
            IsDisposed = true;
            State = -1;
        }
    }
}
