/*
 * Two hand-written state-machine enumerators drive sprite loads as coroutines. Each starts a
 * nested load through ResourceManagerInstance.StartCoroutine and exposes that handle as Current.
 * The tutorial one builds its path and key from Id and yields once. The banner one reduces a path
 * to a file name, parses its trailing number into a key, and loads from the banner folder. If
 * Holder.LoadedSprite is still null after that load, it retries once with banner/banner_01.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System;

public static partial class SpriteLoader
{
    private sealed partial class ActorSpriteCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Both Current views return the nested load's handle, so whatever drives this enumerator
        /// receives that load as the yielded value.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return CoroutineHandle;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return CoroutineHandle;
            }
        }

        public bool MoveNext()
        {
            // State is cleared to -1 before the switch, so a call that re-enters or follows a
            // fault finds the machine finished.
            int state = State;
            State = -1;
            switch (state)
            {
                case 0:
                    {
                        AssetId = 0uL;
                        AssetId = ResourceHandle.PackKeyLayoutD(19u, 29u, Id, 6u, 3u);
                        // Example: Id 7 formats as "07", giving "tutorial/tul_text_07"; Id 123
                        // gives "tutorial/tul_text_123", since "00" only pads.
                        AssetPath = "tutorial/tul_text_" + Id.ToString("00");
                        CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                        // If Dispose ran during StartCoroutine, State stays -1 and the next
                        // MoveNext returns false; the handle is still yielded once.
                        if (!IsDisposed)
                        {
                            State = 1;
                        }
                        return true;
                    }
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }

        [DebuggerHidden]
        public void Dispose()
        {
            // After Dispose, every MoveNext call returns false.
            IsDisposed = true;
            State = -1;
        }
    }

    private sealed partial class BannerLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal ulong AssetId;

        internal string AssetPath;

        internal uint BannerIndex;

        internal string BannerPath;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        internal object CoroutineHandle;

        internal bool IsDisposed;

        internal int CurrentState;

        /// <summary>
        /// Holder carries OnLoaded and LoadedSprite across both steps; state 1 checks LoadedSprite
        /// to decide on the fallback.
        /// </summary>
        private BannerCallback Holder;

        public bool MoveNext()
        {
            int state = CurrentState;
            CurrentState = -1;
            switch (state)
            {
                case 0:
                    Holder = new BannerCallback();
                    Holder.Owner = this;
                    Holder.Callback = OnLoaded;
                    AssetId = 0uL;
                    // Example: "ui/banner_12.png" becomes "banner_12.png", then "banner_12", so
                    // BannerIndex is 12 and BannerPath is "banner/banner_12".
                    if (AssetPath.IndexOf("/") != -1)
                    {
                        AssetPath = AssetPath.Substring(AssetPath.LastIndexOf("/") + 1, AssetPath.Length - AssetPath.LastIndexOf("/") - 1);
                    }
                    if (AssetPath.IndexOf(".") != -1)
                    {
                        AssetPath = AssetPath.Substring(0, AssetPath.LastIndexOf("."));
                    }
                    // With no underscore, LastIndexOf returns -1 and the whole name is parsed;
                    // non-numeric text makes uint.Parse throw FormatException.
                    BannerIndex = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
                    AssetId = ResourceHandle.PackKeyLayoutD(34u, 17u, BannerIndex, 6u, 3u);
                    BannerPath = "banner/" + AssetPath;
                    // Cleared before the load so that state 1 can tell whether this load produced
                    // a sprite.
                    Holder.LoadedSprite = null;
                    CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(BannerPath, AssetId, Holder.ForwardSpriteLoaded24));
                    if (!IsDisposed)
                    {
                        CurrentState = 1;
                    }
                    return true;
                case 1:
                    if (Holder.LoadedSprite == null)
                    {
                        // The fallback path changes, but the key is rebuilt from the same trailing
                        // number, and OnLoaded is passed directly rather than through the holder.
                        BannerPath = "banner/banner_01";
                        BannerIndex = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
                        AssetId = ResourceHandle.PackKeyLayoutD(34u, 17u, BannerIndex, 6u, 3u);
                        CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(BannerPath, AssetId, Holder.Callback));
                        if (!IsDisposed)
                        {
                            // State 2 has no case, so the next MoveNext returns false.
                            CurrentState = 2;
                        }
                        return true;
                    }
                    break;
            }
            return false;
        }

        public void Dispose()
        {
            IsDisposed = true;
            CurrentState = -1;
        }

        public void Reset()
        {
            // The machine cannot be rewound; a new instance is needed to load again.
            throw new NotSupportedException();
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
    }
}
