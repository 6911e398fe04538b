/*
 * Two iterators that load a file by source path and cache key. Each resolves the download path and
 * query, asks ResourceManager whether the file exists and, if it does, starts a LoadFormWWW
 * coroutine on ResourceManagerInstance and yields it as Current. Results go out through a nested
 * helper's callback, so they can arrive after MoveNext has returned. State 0 means not started, 1
 * means the load was started, and -1 means finished. Dispose sets the cancel flag so the state
 * never reaches 1. Callers set the public fields before the first MoveNext.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class UserCardDataKeyLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        public bool MoveNext()
        {
            // State is read, then set to -1, so any path that doesn't set a new state ends the
            // iterator, and later calls hit no case and return false.
            uint num = (uint)this.State;
            this.State = -1;
            switch (num)
            {
                case 0u:
                    // The closure outlives this call, because the load callback may run long after
                    // MoveNext returns.
                    this.closure = new SpriteLoader.UserCardDataKeyLoader.FormLoadClosure();
                    this.closure.Owner = this;
                    this.closure.OnComplete = this.OnComplete;
                    this.ResolvedPath = this.SourcePath;
                    this.Query = string.Empty;
                    // ResolvedPath starts as SourcePath and Query as empty, so any value
                    // ResolveDownloadPaths leaves untouched falls back to the raw path with no
                    // query.
                    SpriteLoader.ResolveDownloadPaths(this.SourcePath, ref this.ResolvedPath, ref this.Query);
                    this.closure.Result = null;
                    if (ResourceManager.IsFileExists(this.ResolvedPath, this.CacheKey, this.Query))
                    {
                        this.Current = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.CacheKey, this.Query, new Action<ResourceHandle>(this.closure.OnFormReceived29)));
                        // If Dispose already ran, State stays -1, so the next MoveNext returns
                        // false without reaching case 1.
                        if (!this.IsCancelled)
                        {
                            this.State = 1;
                        }
                        // Returning true hands the started coroutine to the caller as Current, so
                        // it can wait on it.
                        return true;
                    }
                    // When the file is missing, the callback gets (null, null), then the cache key
                    // is released and the iterator ends.
                    if (this.closure.OnComplete != null)
                    {
                        this.closure.OnComplete(null, null);
                    }
                    SpriteLoader.ReleaseResource(this.CacheKey);
                    this.State = -1;
                    break;
                case 1u:
                    // Reached on the resume after the load coroutine was yielded. It only releases
                    // the cache key, because delivery happens in OnFormReceived29.
                    SpriteLoader.ReleaseResource(this.CacheKey);
                    this.State = -1;
                    break;
            }
            return false;
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.IsCancelled = true;
            this.State = -1;
        }

        private sealed class FormLoadClosure
        {
            internal ResourceHandle Result;

            internal Action<ResourceHandle, string> OnComplete;

            internal SpriteLoader.UserCardDataKeyLoader Owner;

            internal void OnFormReceived29(ResourceHandle handle)
            {
                this.Result = handle;
                if (this.OnComplete != null)
                {
                    Action<ResourceHandle, string> onComplete = this.OnComplete;
                    ResourceHandle result = this.Result;
                    // Asset 0 is cast to string, so any other asset type throws
                    // InvalidCastException here.
                    onComplete(result, (string)result.GetAssetObject(0));
                }
            }
        }

        internal string SourcePath;

        internal string ResolvedPath;

        internal string Query;

        internal ulong CacheKey;

        internal Action<ResourceHandle, string> OnComplete;

        internal object Current;

        internal bool IsCancelled;

        internal int State;

        private SpriteLoader.UserCardDataKeyLoader.FormLoadClosure closure;
    }

    private sealed partial class SpriteLoadIterator5 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal string SourcePath;

        internal string ResolvedPath;

        internal string Query;

        internal ulong CacheKey;

        /// <summary>
        /// Called with a request id, the handle and a sprite.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnComplete;

        internal object Handle;

        internal bool IsDisposed;

        internal int State;

        private SpriteLoader.SpriteLoadIterator5.SpriteCallbackRelay loadContext;

        [DebuggerHidden]
        public void Dispose()
        {
            this.IsDisposed = true;
            this.State = -1;
        }

        [DebuggerHidden]
        public void Reset()
        {
            // Restarting means building a new instance with its fields set again.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both Current getters return Handle, which is null before the first MoveNext and the
        /// started coroutine afterwards.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Handle;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Handle;
            }
        }

        [DebuggerHidden]
        public SpriteLoadIterator5()
        {
        }

        public bool MoveNext()
        {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num)
            {
                case 0u:
                    this.loadContext = new SpriteLoader.SpriteLoadIterator5.SpriteCallbackRelay();
                    this.loadContext.Owner = this;
                    this.loadContext.SpriteCallback = this.OnComplete;
                    // RequestId is a copy of CacheKey, and it keys both the existence check and
                    // the load.
                    this.loadContext.RequestId = this.CacheKey;
                    this.ResolvedPath = this.SourcePath;
                    this.Query = string.Empty;
                    SpriteLoader.ResolveDownloadPaths(this.SourcePath, ref this.ResolvedPath, ref this.Query);
                    this.loadContext.Bundle = null;
                    if (ResourceManager.IsFileExists(this.ResolvedPath, this.loadContext.RequestId, this.Query))
                    {
                        this.Handle = SpriteLoader.ResourceManagerInstance.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.loadContext.RequestId, this.Query, new Action<ResourceHandle>(this.loadContext.NotifyPrimarySprite)));
                        if (!this.IsDisposed)
                        {
                            this.State = 1;
                        }
                        return true;
                    }
                    if (this.loadContext.SpriteCallback != null)
                    {
                        // When the file is missing, the callback gets 0 rather than CacheKey, plus
                        // two nulls, and nothing is released.
                        this.loadContext.SpriteCallback(0uL, null, null);
                    }
                    break;
                case 1u:
                    // On resume after the load it simply finishes, since the relay's callback
                    // handles the result.
                    break;
            }
            return false;
        }

        private sealed partial class SpriteCallbackRelay
        {
            /// <summary>
            /// Set to null before each load starts.
            /// </summary>
            internal ResourceHandle Bundle;

            internal Action<ulong, ResourceHandle, Sprite> SpriteCallback;

            internal ulong RequestId;

            internal SpriteLoader.SpriteLoadIterator5 Owner;
        }
    }
}
