/*
 * Forwards sprites from seventeen handlers to one shared callback, and supplies the disposal,
 * reset and constructor members of a sprite-loading enumerator. Each OnSpriteLoadedN handler takes
 * a key, a ResourceHandle and a Sprite. It passes them to OnLoaded only when the sprite is a live
 * Unity object, then records the sprite, null included, in LoadedSprite. OnLoaded must therefore
 * be assigned before any handler receives a non-null sprite. Disposing flags the enumerator to
 * stop, and resetting it is not supported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using System.Security;

public static partial class SpriteLoader{
    private sealed partial class AssetLoadEnumerator9 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            // StopRequested is raised and State is set to -1 together. A second Dispose call
            // writes the same values again, so repeated disposal leaves the enumerator unchanged.
            this.StopRequested = true;
            this.State = -1;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            // This enumerator cannot be rewound. To load again, create a new AssetLoadEnumerator9
            // instead of calling Reset.
            throw new System.NotSupportedException();
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public AssetLoadEnumerator9()
        {
        }

        private sealed partial class SpriteLoadContext
        {
            /// <summary>
            /// Receives the key, handle and sprite of each forwarded load. If OnLoaded is null, a
            /// NullReferenceException is thrown as soon as a handler gets a live sprite.
            /// </summary>
            internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
            /// <summary>
            /// Holds the sprite most recently passed to any handler of this context, even a null
            /// one, so a failed load overwrites an earlier success.
            /// </summary>
            internal UnityEngine.Sprite LoadedSprite;
            internal SpriteLoader.AssetLoadEnumerator9 Owner;
            public SpriteLoadContext()
            {
            }

            internal void OnSpriteLoaded1(ulong key, ResourceHandle handle, Sprite sprite)
            {
                // The cast makes this comparison use Unity's overloaded equality. A sprite whose
                // native object was destroyed counts as null and is not forwarded.
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                // This is stored after the callback, so code inside OnLoaded still sees the
                // previous LoadedSprite. For example, a success followed by a second call with
                // null runs OnLoaded once and ends with LoadedSprite null.
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// Same body as OnSpriteLoaded1; the numbered handlers differ only in name, so a change
            /// to the forwarding rule must be repeated in all seventeen.
            /// </summary>
            internal void OnSpriteLoaded2(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded3(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded4(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded5(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded6(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded7(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded8(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded9(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            internal void OnSpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }

            /// <summary>
            /// This is the last numbered handler. Like the others, it writes the shared
            /// LoadedSprite field, so whichever handler runs last decides that field's value.
            /// </summary>
            internal void OnSpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if ((UnityEngine.Object)sprite != null) {
                    this.OnLoaded(key, handle, sprite);
                }
                this.LoadedSprite = sprite;
            }
        }
    }
}
