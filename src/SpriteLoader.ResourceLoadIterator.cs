/*
 * Loads sprites through the shared ResourceManagerInstance using hand-driven iterator state
 * machines. Each one starts a LoadSpriteByHandleKey coroutine, exposes the started coroutine as
 * its current value, and on the next step checks whether a sprite arrived. When none did, it
 * retries once with a fallback id and a rebuilt key and path. A callback context, created in the
 * first step, is shared between the iterator and the running load: its handler forwards a non-null
 * sprite to the caller's callback and records the result, null included, so the next step can tell
 * success from failure. An integer state drives the order: 0 starts the first load, 1 checks the
 * result, and -1 or any state without a matching case ends the iteration; Dispose or Cancel also
 * forces -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class ResourceLoadIterator : IDisposable, IEnumerator, IEnumerator<object>
    {
        /// <summary>
        /// Built once in step 0 of MoveNext and handed to the load as its callback target, so it
        /// carries the load's outcome back into the iterator between steps.
        /// </summary>
        private sealed class LoadCallbackContext
        {
            /// <summary>
            /// Copied from the iterator's OnLoadedSprite in step 0; the handlers below call it only
            /// with a non-null sprite.
            /// </summary>
            internal Action<ulong, ResourceHandle, Sprite> Callback;

            /// <summary>
            /// Cleared to null just before the first load starts; it stays null if the handler is
            /// never called or is called with null, and step 1 treats both cases as a failed load.
            /// </summary>
            internal Sprite LoadedSprite;

            /// <summary>
            /// Back-reference to the iterator that created this context, assigned in step 0.
            /// </summary>
            internal ResourceLoadIterator Owner;

            /// <summary>
            /// The caller's callback runs before LoadedSprite is updated, so code inside that
            /// callback still sees the previous value (null after step 0); ResourceLoadIterator
            /// passes this handler to the first load.
            /// </summary>
            internal void HandleSpriteLoaded01(ulong key, ResourceHandle handle, Sprite sprite)
            {
                // A null sprite is not forwarded: the caller hears nothing about a failed load,
                // and the null survives only in LoadedSprite.
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Each of the handlers numbered 02 through 44 has exactly the same body as
            /// HandleSpriteLoaded01: forward a non-null sprite, then store the result.
            /// </summary>
            internal void HandleSpriteLoaded02(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded03(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded04(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded05(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded06(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded07(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded08(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded09(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded18(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded19(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded20(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded21(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded22(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded23(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded24(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded25(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded26(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded27(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded28(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded29(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded30(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded31(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded32(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded33(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded34(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded35(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded36(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded37(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded38(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded39(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded40(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded41(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded42(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded43(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            internal void HandleSpriteLoaded44(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback.Invoke(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }
        }

        /// <summary>
        /// Number placed in both the packed key and the asset path; step 1 overwrites it with 1
        /// when the first load yields nothing, so afterwards it no longer holds the value the
        /// caller set.
        /// </summary>
        internal uint PathIndex;

        /// <summary>
        /// Packed key from ResourceHandle.PackKeyLayoutD built from fixed parts plus PathIndex,
        /// recomputed for the fallback load.
        /// </summary>
        internal ulong AssetKey;

        /// <summary>
        /// PathIndex is zero-padded to nine digits, e.g. PathIndex 42 gives
        /// "card_stand/ca_stand_000000042".
        /// </summary>
        internal string AssetPath;

        /// <summary>
        /// Must be set before the first MoveNext, because step 0 copies it into the context; a
        /// later change does not reach the context.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnLoadedSprite;

        /// <summary>
        /// Holds the Coroutine returned by StartCoroutine; a Unity coroutine driving this iterator
        /// waits on it before calling MoveNext again, so step 1 runs only after the load finished.
        /// </summary>
        internal object CurrentValue;

        /// <summary>
        /// Set by Dispose; MoveNext checks it after starting a load and then leaves State at -1, so
        /// the next call returns false.
        /// </summary>
        internal bool IsDisposed;

        /// <summary>
        /// 0 means start, 1 means check the first result, 2 means the fallback was started (no
        /// case, so the next call returns false), and -1 means finished or disposed.
        /// </summary>
        internal int State;

        private LoadCallbackContext Context;

        /// <summary>
        /// Loads the stand picture of card PathIndex; when none comes back, the one of card 1 goes to the
        /// caller instead.
        /// </summary>
        public bool MoveNext()
        {
            // State is saved and set to -1 before dispatch, so every path that does not assign a
            // new state ends the iteration on the next call.
            int currentState = State;
            State = -1;
            switch (currentState)
            {
            case 0:
                // A fresh context per run keeps the result of an earlier run from leaking into
                // this one.
                Context = new LoadCallbackContext();
                Context.Owner = this;
                Context.Callback = OnLoadedSprite;
                // Only PathIndex varies in the key; the other four arguments are constants shared
                // with the fallback below.
                AssetKey = ResourceHandle.PackKeyLayoutD(25u, 6u, PathIndex, 6u, 3u);
                AssetPath = "card_stand/ca_stand_" + PathIndex.ToString("000000000");
                // Reset before the load starts so step 1 sees null unless the handler actually
                // stores a sprite.
                Context.LoadedSprite = null;
                // The load calls HandleSpriteLoaded01, which both informs the caller and records
                // the sprite; returning true yields this coroutine.
                CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetKey, Context.HandleSpriteLoaded01));
                // If Dispose ran while the load was being started, State stays -1 and iteration
                // stops.
                if (!IsDisposed)
                {
                    State = 1;
                }
                return true;
            case 1:
                // Step 1 runs once the first coroutine has completed.
                if (Context.LoadedSprite == null)
                {
                    // Fallback to card 1; if PathIndex was already 1, the same asset is simply
                    // requested a second time.
                    PathIndex = 1u;
                    AssetKey = ResourceHandle.PackKeyLayoutD(25u, 6u, PathIndex, 6u, 3u);
                    AssetPath = "card_stand/ca_stand_" + PathIndex.ToString("000000000");
                    // The fallback passes the caller's callback directly rather than the handler,
                    // so LoadedSprite is not updated and the fallback's result is never checked;
                    // whatever LoadSpriteByHandleKey hands to its callback reaches the caller
                    // unfiltered.
                    CurrentValue = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetKey, Context.Callback));
                    if (!IsDisposed)
                    {
                        // State 2 has no case, so the call after the fallback coroutine finishes
                        // returns false.
                        State = 2;
                    }
                    return true;
                }
                // A sprite arrived on the first try: State is already -1 and the method returns
                // false.
                break;
            }
            return false;
        }

        /// <summary>
        /// Marks the iterator finished; MoveNext honours this by not storing a new state after
        /// starting a load.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// The iterator cannot be rewound; a new instance is needed to load again.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both Current properties return the same coroutine object.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }
    }

    private sealed partial class SpriteLoadEnumerator4 : IDisposable, IEnumerator, IEnumerator<object>
    {
        /// <summary>
        /// Packed ulong key; each Advance method assigns a constant first and then immediately
        /// overwrites it with a packed value.
        /// </summary>
        internal ulong AssetKey2;

        /// <summary>
        /// Id packed into the key and appended to the path; the fallback replaces it (1 in the
        /// chapter and gacha loads, 0 in the user load).
        /// </summary>
        internal uint ChapterId;

        /// <summary>
        /// Despite its name, this holds the asset path string passed to LoadSpriteByHandleKey,
        /// while AssetKey2 holds the numeric key.
        /// </summary>
        internal string AssetKey;

        /// <summary>
        /// Copied into Closure.OnLoaded in step 0; each fallback load passes that copy directly as
        /// the callback.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        /// <summary>
        /// Coroutine from the most recent StartCoroutine, returned by each GetCurrent method.
        /// </summary>
        internal object CurrentValue;

        internal bool IsDisposed;

        /// <summary>
        /// Each Advance method casts this to uint, so -1 becomes 4294967295 and lands in the
        /// default case, which returns false.
        /// </summary>
        internal int state;

        /// <summary>
        /// Created in step 0 of whichever Advance method runs; step 1 reads its LoadedSprite to
        /// decide whether to fall back.
        /// </summary>
        private CallbackClosure Closure;

        /// <summary>
        /// This and the other private getters all return CurrentValue unchanged.
        /// </summary>
        [SpecialName]
        private object GetCurrentObject()
        {
            return CurrentValue;
        }

        [SpecialName]
        private object GetCurrentBoxed()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Rewinding is not supported; calling this always throws.
        /// </summary>
        public void Reset42()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same effect as Dispose: later Advance calls find state -1 and return false.
        /// </summary>
        public void Cancel()
        {
            IsDisposed = true;
            state = -1;
        }

        [SpecialName]
        private object GetCurrentValue()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Two steps: step 0 starts the load with Closure.HandleSpriteLoaded03, and step 1 falls
        /// back to chapter 1 if no sprite was recorded. After starting the fallback it returns
        /// false, so a caller looping on the result stops there while the fallback coroutine keeps
        /// running on ResourceManagerInstance.
        /// </summary>
        public bool AdvanceChapterLoad()
        {
            // Example: state 0 runs the first load, state 1 goes to the check below, and state 5
            // or -1 (4294967295 after the cast) hits default.
            uint a = (uint)state;
            state = -1;
            switch (a)
            {
                default:
                    return false;
                case 0:
                    Closure = new CallbackClosure();
                    Closure.owner = this;
                    Closure.OnLoaded = OnLoaded;
                    AssetKey2 = 1u;
                    // The value 1 assigned just before is discarded here; only the packed key is
                    // used.
                    AssetKey2 = ResourceHandle.PackKeyLayoutC(4294967189u, 0u, ChapterId, 4u, 1u);
                    AssetKey = "chapter_id" + ChapterId.ToString("targets");
                    Closure.LoadedSprite = null;
                    // The handler records the sprite in Closure.LoadedSprite, so the next step can
                    // see whether the load succeeded.
                    CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, new Action<ulong, ResourceHandle, Sprite>(Closure.HandleSpriteLoaded03)));
                    if (!IsDisposed)
                    {
                        state = 1;
                    }
                    return true;
                // State 1 leaves the switch and reaches the result check after it.
                case 1:
                    break;
                // State 2 resets to -1 and ends without loading anything.
                case 2:
                    state = -1;
                    return false;
            }
            // Null means no sprite was recorded, either because the load reported null or because
            // the handler never ran.
            if (Closure.LoadedSprite == null)
            {
                ChapterId = 1u;
                // The fallback key uses PackKeyLayoutB with different constants from the first
                // load, so the two requests differ in both layout and id.
                AssetKey2 = ResourceHandle.PackKeyLayoutB(103u, 1u, ChapterId, 7u, 5u);
                AssetKey = "userCardParamData" + ChapterId.ToString("afterMaxBp");
                CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, Closure.OnLoaded));
                if (!IsDisposed)
                {
                    // State 5 has no case, so any later call ends in default with false.
                    state = 5;
                }
                return false;
            }
            // Success on the first load: nothing more to do.
            state = -1;
            return false;
        }

        [DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            state = -1;
        }

        /// <summary>
        /// Same two-step shape as AdvanceChapterLoad, but the first key uses PackKeyLayoutB and the
        /// fallback resets ChapterId to 0 and packs it with PackKeyLayoutA.
        /// </summary>
        public bool AdvanceUserLoad()
        {
            uint a = (uint)state;
            state = -1;
            switch (a)
            {
                default:
                    return false;
                case 0:
                    Closure = new CallbackClosure();
                    Closure.owner = this;
                    Closure.OnLoaded = OnLoaded;
                    // The zero assigned here is overwritten on the next line.
                    AssetKey2 = 0ul;
                    AssetKey2 = ResourceHandle.PackKeyLayoutB(4294967223u, 6u, ChapterId, 4u, 3u);
                    AssetKey = "00" + ChapterId.ToString("userID");
                    Closure.LoadedSprite = null;
                    // As in the chapter load, Closure.HandleSpriteLoaded03 is the callback that
                    // records the outcome.
                    CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, new Action<ulong, ResourceHandle, Sprite>(Closure.HandleSpriteLoaded03)));
                    if (!IsDisposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1:
                    break;
                case 2:
                    state = -1;
                    return false;
            }
            // Reached only from state 1, after the first coroutine was yielded.
            if (Closure.LoadedSprite == null)
            {
                // The fallback id here is 0, unlike the 1 used by the other two Advance methods.
                ChapterId = 0u;
                AssetKey2 = ResourceHandle.PackKeyLayoutA(4294967218u, 2u, ChapterId, 5u, 5u);
                AssetKey = "com_btn_m_off_{0}" + ChapterId.ToString("tutorial/tul_bg_");
                CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, Closure.OnLoaded));
                if (!IsDisposed)
                {
                    state = 5;
                }
                // Returns false even though a fallback load was just started, so the caller does
                // not wait for it.
                return false;
            }
            state = -1;
            return false;
        }

        [SpecialName]
        private object GetCurrentItem2()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Follows the same two-step pattern as the other Advance methods, but every return path
        /// except the default one yields true. State is saved, then set to -1 before the switch.
        /// </summary>
        public bool AdvanceGachaLoad()
        {
            // Trace: state 0 starts the load and returns true; state 1 with a sprite returns true
            // with state -1, so one more call is needed before false; state 1 without a sprite
            // starts the fallback, sets state 3, and the next call hits default and returns false.
            uint a = (uint)state;
            state = -1;
            switch (a)
            {
                default:
                    return false;
                case 0:
                    Closure = new CallbackClosure();
                    Closure.owner = this;
                    Closure.OnLoaded = OnLoaded;
                    AssetKey2 = 1u;
                    AssetKey2 = ResourceHandle.PackKeyLayoutA(4294967226u, 3u, ChapterId, 1u, 5u);
                    // ChapterId is zero-padded to nine digits, e.g. 7 gives
                    // "gacha_discharge_popup_decision_rate000000007".
                    AssetKey = "gacha_discharge_popup_decision_rate" + ChapterId.ToString("000000000");
                    Closure.LoadedSprite = null;
                    CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, new Action<ulong, ResourceHandle, Sprite>(Closure.HandleSpriteLoaded03)));
                    if (!IsDisposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1:
                    break;
                case 2:
                    // Unlike the other Advance methods, state 2 here ends with true, so the caller
                    // needs one more call to see false.
                    state = -1;
                    return true;
            }
            if (Closure.LoadedSprite == null)
            {
                ChapterId = 1u;
                // The fallback packs chapter 1 with PackKeyLayoutC, a different layout from the
                // first request.
                AssetKey2 = ResourceHandle.PackKeyLayoutC(38u, 6u, ChapterId, 1u, 5u);
                AssetKey = "voice_event" + ChapterId.ToString("common_stamina_recovery_title");
                CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, Closure.OnLoaded));
                if (!IsDisposed)
                {
                    // State 3 has no case, so the call after the fallback returns false through
                    // default.
                    state = 3;
                }
                return true;
            }
            // A sprite arrived on the first try; this still returns true with state -1, and the
            // following call returns false.
            state = -1;
            return true;
        }
    }
}
