/*
 * Runs a hand-written coroutine that resolves a source path into a download path and variant,
 * checks that the file exists, and starts a load through the resource manager. The loaded object
 * reaches the caller through the AssetLoadCallbacks instance created on the first MoveNext, not
 * through this enumerator. A missing file gets an immediate callback with id 0 and null. The
 * nested relay forwards only non-null sprites but records every result.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public static partial class SpriteLoader
{
    private sealed partial class AssetLoadIterator4
    {
        private sealed partial class CardParamCallbackRelay
        {
            internal void HandleSpriteLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                // Null sprites skip OnLoaded, yet LoadedSprite is still overwritten, so a failed
                // load leaves it null.
                if (sprite != null)
                {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoadedAgain(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    OnLoaded(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }
    }

    private sealed partial class AssetLoadIterator5 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal string FilePath;
        internal string ResolvedPath;
        internal string ResolvedVariant;
        internal ulong AssetId;
        internal System.Action<ulong, Object> OnLoaded;
        internal object Current2;
        internal bool IsCancelled;
        internal int State;
        /// <summary>
        /// Created on the first MoveNext and holds the callback and id that the completion method
        /// reads later.
        /// </summary>
        private AssetLoadCallbacks closure;

        object IEnumerator<object>.Current
        {
            get { return Current2; }
        }

        object IEnumerator.Current
        {
            get { return Current2; }
        }

        public bool MoveNext()
        {
            // State is cleared to -1 before any work, so only state 0 does anything and any other
            // state ends the iterator.
            int state = State;
            State = -1;
            if (state == 0)
            {
                closure = new AssetLoadCallbacks();
                closure.Owner = this;
                closure.OnLoaded = OnLoaded;
                closure.AssetId = AssetId;
                closure.SourcePath = FilePath;
                // ResolveDownloadPaths may overwrite both values; otherwise the source path and an
                // empty variant are used.
                ResolvedPath = closure.SourcePath;
                ResolvedVariant = string.Empty;
                SpriteLoader.ResolveDownloadPaths(closure.SourcePath, ref ResolvedPath, ref ResolvedVariant);
                if (ResourceManager.IsFileExists(ResolvedPath, closure.AssetId, ResolvedVariant))
                {
                    // Yielding the started coroutine makes the caller wait on it; the result is
                    // delivered to DeliverInternalDataAsset0OrAsset0.
                    Current2 = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(ResolvedPath, closure.AssetId, ResolvedVariant, new System.Action<ResourceHandle>(closure.DeliverInternalDataAsset0OrAsset0)));
                    // The next MoveNext finds state 1, which matches no branch, so the iterator
                    // ends after one yield.
                    if (!IsCancelled)
                    {
                        State = 1;
                    }
                    return true;
                }

                if (closure.OnLoaded != null)
                {
                    // A missing file reports id 0 and null rather than AssetId.
                    closure.OnLoaded(0ul, null);
                }
            }
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // Only this iterator ends; the load coroutine already started keeps running.
            IsCancelled = true;
            State = -1;
        }

        /// <summary>
        /// Hands the loaded object to the caller: file sources that hold the object itself give asset 0,
        /// bundles give their asset named after the file.
        /// </summary>
        private sealed class AssetLoadCallbacks
        {
            internal AssetLoadIterator5 Owner;

            internal System.Action<ulong, Object> OnLoaded;

            internal ulong AssetId;

            internal string SourcePath;

            internal void DeliverInternalDataAsset0OrAsset0(ResourceHandle handle)
            {
                if (OnLoaded == null)
                {
                    return;
                }
                // For example, source path "ui/icon.png" in a bundle yields
                // bundle.LoadAsset("icon.png").
                AssetBundle bundle = handle.GetAssetObject(0) as AssetBundle;
                if (bundle == null)
                {
                    OnLoaded(AssetId, handle.GetAssetObject(0) as Object);
                }
                else
                {
                    OnLoaded(AssetId, bundle.LoadAsset(System.IO.Path.GetFileName(SourcePath)));
                }
            }
        }
    }
}
