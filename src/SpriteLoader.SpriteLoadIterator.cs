/*
 * Runs sprite loads as Unity coroutines through small hand-driven enumerator objects nested in
 * SpriteLoader. Each load step reads the state field and sets it to -1 first. On state 0 it packs
 * a resource key from the numeric id with a ResourceHandle.PackKeyLayout method, builds an asset
 * path from a prefix and the formatted id, and starts SpriteLoader.LoadSpriteByHandleKey on
 * ResourceManagerInstance. The started routine is kept as the current value, so a coroutine
 * yielding on the enumerator waits for that load. SpriteLoadEnumerator2 adds a second step that
 * reloads with id 0 when the first load gave no sprite, and the CallbackHolder methods forward
 * non-null assets and record the last one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
    private sealed partial class ObjectLoader : IEnumerator, IDisposable, IEnumerator<object>
    {
        private sealed partial class CallbackHolder
        {
            /// <summary>
            /// Calls onValueChanged only when an asset arrived, but always records the argument in
            /// lastValue, so a null load replaces any earlier asset with null.
            /// </summary>
            internal void NotifyAndStore01(ulong assetId, UnityEngine.Object asset)
            {
                // UnityEngine.Object overloads !=, so an asset that has been destroyed also counts
                // as null here and is not forwarded.
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                // Assigned after the callback, so code inside onValueChanged that reads lastValue
                // still sees the previous asset.
                this.lastValue = asset;
            }

            /// <summary>
            /// NotifyAndStore02 through NotifyAndStore33 have the same body as NotifyAndStore01, so
            /// a change to the null rule or to the order of notify and store has to be repeated in
            /// each copy to keep them alike.
            /// </summary>
            internal void NotifyAndStore02(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore03(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore04(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore05(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore06(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore07(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore08(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore09(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore10(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore11(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore12(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore13(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore14(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore15(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            /// <summary>
            /// Same forward-if-not-null, then store-always steps as the methods above.
            /// </summary>
            internal void NotifyAndStore16(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore17(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore18(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore19(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore20(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore21(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore22(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore23(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore24(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore25(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore26(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore27(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore28(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore29(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore30(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore31(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            internal void NotifyAndStore32(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }

            /// <summary>
            /// Last copy of the same pattern; here too a null asset is not forwarded but still
            /// overwrites lastValue.
            /// </summary>
            internal void NotifyAndStore33(ulong assetId, UnityEngine.Object asset)
            {
                if (asset != null)
                {
                    this.onValueChanged(assetId, asset);
                }
                this.lastValue = asset;
            }
        }

    }

    /// <summary>
    /// Single-load enumerator: the caller sets baseValue and onSpriteLoaded, and then one step
    /// method starts the load, which lasts as long as the caller keeps yielding on it.
    /// </summary>
    private sealed class SpriteLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Resource key for the load, rebuilt from baseValue on each state-0 pass.
        /// </summary>
        internal ulong packedKey;

        /// <summary>
        /// Numeric id supplied by the caller; it feeds both the packed key and the asset path.
        /// </summary>
        internal uint baseValue;

        /// <summary>
        /// Path built on the state-0 pass and passed to LoadSpriteByHandleKey together with
        /// packedKey.
        /// </summary>
        internal string assetPath;

        /// <summary>
        /// Passed unchanged to LoadSpriteByHandleKey, so the sprite is delivered there and not
        /// through current.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> onSpriteLoaded;

        /// <summary>
        /// Holds whatever StartCoroutine returned; all Current getters and GetCurrentValue methods
        /// return this field.
        /// </summary>
        internal object current;

        /// <summary>
        /// Set by Dispose and the stop methods; a step checks it after starting the load to decide
        /// whether to record the next state.
        /// </summary>
        internal bool isStopped;

        /// <summary>
        /// 0 means the load has not started yet, and -1 means finished or stopped; an int field
        /// defaults to 0, so a new instance starts at the load step.
        /// </summary>
        internal int state;

        /// <summary>
        /// Throws on every call; it has no other behaviour.
        /// </summary>
        public void UnsupportedStub01()
        {
            throw new NotSupportedException();
        }

        public void UnsupportedStub02()
        {
            throw new NotSupportedException();
        }

        public bool RunGachaConsumeConfirm()
        {
            // Cast to uint so that -1 becomes 4294967295 and falls to the default branch along
            // with every other non-zero state.
            uint currentState = (uint)state;
            // Cleared before any work, so if the load start throws, the enumerator is left
            // finished and not stuck at state 0.
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 1uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutB(7u, 0u, baseValue, 0u, 1u);
                    assetPath = "gacha_consume_confirm_popup_use_item" + baseValue.ToString("coop_point_24");
                    // Storing the started routine in current lets an enclosing coroutine that
                    // yields this enumerator wait for the inner load.
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    // StartCoroutine runs the inner routine up to its first yield before
                    // returning, so Dispose may already have run; in that case state stays -1.
                    if (!isStopped)
                    {
                        state = 0;
                    }

                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Same load step as the other Run methods, using key layout C, and it records state 1 so a
        /// later call takes the default branch.
        /// </summary>
        public bool RunBattleGenerator()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 1uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutC(7u, 1u, baseValue, 6u, 4u);
                    assetPath = "battle/generator" + baseValue.ToString("push_text");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        state = 1;
                    }

                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the same value as both Current getters.
        /// </summary>
        private object GetCurrentValue01()
        {
            return current;
        }

        /// <summary>
        /// Does nothing; the creator must fill baseValue and onSpriteLoaded before the first step,
        /// because the key and the path are built from them.
        /// </summary>
        [DebuggerHidden]
        public SpriteLoadIterator()
        {
        }

        private object GetCurrentValue02()
        {
            return current;
        }

        private object GetCurrentValue03()
        {
            return current;
        }

        private object GetCurrentValue04()
        {
            return current;
        }

        private object GetCurrentValue05()
        {
            return current;
        }

        /// <summary>
        /// Load step using key layout A; after the start it records state 1, so calling it again
        /// returns true from the default branch without loading twice.
        /// </summary>
        public bool RunItemGetUp()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 1uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutA(4u, 1u, baseValue, 4u, 2u);
                    assetPath = "itemget_up" + baseValue.ToString("limit_add_max_level");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        state = 1;
                    }

                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only changes the fields: the next step takes the default branch, and a load already
        /// started by StartCoroutine goes on unaffected.
        /// </summary>
        public void StopCoroutine()
        {
            isStopped = true;
            state = -1;
        }

        /// <summary>
        /// Clears isStopped but leaves state at -1, so no step method starts a new load afterwards;
        /// the flag only matters to a pass that is already running.
        /// </summary>
        public void ResumeCoroutine()
        {
            isStopped = false;
            state = -1;
        }

        /// <summary>
        /// Throws NotSupportedException whenever it is called.
        /// </summary>
        public void UnsupportedStub03()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Generic Current; returns the same field as the non-generic getter.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        public void UnsupportedStub04()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentValue06()
        {
            return current;
        }

        private object GetCurrentValue07()
        {
            return current;
        }

        /// <summary>
        /// Load step with key layout A that returns true from both branches, so its result does not
        /// show whether a load was started.
        /// </summary>
        public bool RunEvolutionFlag()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 1uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutA(1u, 1u, baseValue, 0u, 6u);
                    assetPath = "evolutionFlg" + baseValue.ToString("last_evolution_card_id");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        state = 1;
                    }

                    return true;
                default:
                    return true;
            }
        }

        private object GetCurrentValue08()
        {
            return current;
        }

        private object GetCurrentValue09()
        {
            return current;
        }

        public void UnsupportedStub05()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentValue10()
        {
            return current;
        }

        private object GetCurrentValue11()
        {
            return current;
        }

        /// <summary>
        /// Same effect as StopCoroutine and Dispose: it raises the flag and moves state to -1.
        /// </summary>
        public void StopCoroutineAlt1()
        {
            isStopped = true;
            state = -1;
        }

        /// <summary>
        /// Load step with key layout D; it returns false from both branches and records state 0
        /// after starting, so the result never shows whether a load began.
        /// </summary>
        public bool RunUpEntry()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 0uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutD(0x8, 0u, baseValue, 0x8u, 2u);
                    assetPath = "億" + baseValue.ToString("up");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        state = 0;
                    }

                    return false;
                default:
                    return false;
            }
        }

        private object GetCurrentValue12()
        {
            return current;
        }

        private object GetCurrentValue13()
        {
            return current;
        }

        private object GetCurrentValue14()
        {
            return current;
        }

        public void UnsupportedStub06()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Non-generic Current used by Unity's coroutine runner; it returns the started inner
        /// routine after a step.
        /// </summary>
        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Load step with key layout B that returns true from both branches and records state 0
        /// after starting.
        /// </summary>
        public bool RunEnemyUserRecovery()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 1uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutB(6u, 0u, baseValue, 8u, 4u);
                    assetPath = "enemyUserID" + baseValue.ToString("PopupRecovery");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        state = 0;
                    }

                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The IEnumerator step used when this object is run as a coroutine: the first call starts
        /// one load and returns true, so the runner waits on current, and the second call finds
        /// state 1 and returns false.
        /// </summary>
        public bool MoveNext()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 0uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutD(0x8, 0u, baseValue, 6u, 3u);
                    // The "0000" format pads to four digits: baseValue 12 gives
                    // "chara_stand/chara_stand_0012", while 12345 gives five digits with no cut.
                    assetPath = "chara_stand/chara_stand_" + baseValue.ToString("0000");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        // State 1 is not a case in the switch, so the next call goes to the
                        // default branch and ends the enumeration.
                        state = 1;
                    }

                    return true;
                default:
                    return false;
            }
        }

        public void UnsupportedStub07()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Another copy of the stop logic, with the same two assignments as Dispose.
        /// </summary>
        public void StopCoroutineAlt2()
        {
            isStopped = true;
            state = -1;
        }

        private object GetCurrentValue15()
        {
            return current;
        }

        public void StopCoroutineAlt3()
        {
            isStopped = true;
            state = -1;
        }

        private object GetCurrentValue16()
        {
            return current;
        }

        private object GetCurrentValue17()
        {
            return current;
        }

        public void UnsupportedStub08()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cannot be rewound; to load again, create a new instance and set its fields.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stopping and disposing are the same here: both only set the flag and state, and nothing
        /// the load created is released.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            isStopped = true;
            state = -1;
        }

        private object GetCurrentValue18()
        {
            return current;
        }

        /// <summary>
        /// Load step with key layout C that returns false from both branches and records state 0
        /// after starting.
        /// </summary>
        public bool RunUnionSelectIndex()
        {
            uint currentState = (uint)state;
            state = -1;
            switch (currentState)
            {
                case 0u:
                    packedKey = 1uL;
                    packedKey = (ulong)ResourceHandle.PackKeyLayoutC(0u, 0u, baseValue, 8u, 1u);
                    assetPath = "unionSelectIndex" + baseValue.ToString("appIdToken");
                    current = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(assetPath, packedKey, onSpriteLoaded));
                    if (!isStopped)
                    {
                        state = 0;
                    }

                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Throws whatever the call context.
        /// </summary>
        public void UnsupportedStub09()
        {
            throw new NotSupportedException();
        }

        public void UnsupportedStub10()
        {
            throw new NotSupportedException();
        }

    }

    private sealed partial class SpriteLoadEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Key for the current load; replaced when the download check or the state-1 fallback
        /// switches AssetId to 0.
        /// </summary>
        internal ulong AssetKey;

        /// <summary>
        /// Caller's id; overwritten with 0 when a fallback load is chosen, so later reads see 0.
        /// </summary>
        internal uint AssetId;

        internal string AssetPath;

        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

        /// <summary>
        /// Returned by both Current getters; holds the latest started load so the runner waits on
        /// it before the next step.
        /// </summary>
        internal object CurrentValue;

        internal bool IsAborted;

        /// <summary>
        /// 0 means first load, 1 means check the result, 2 and -1 mean done; any value outside the
        /// switch ends the routine.
        /// </summary>
        internal int State;

        /// <summary>
        /// Created on the state-0 pass; its methods are the load callbacks, and its LoadedSprite
        /// field carries the first result over the yield into state 1.
        /// </summary>
        private LoadCallbackHolder Callbacks;

        /// <summary>
        /// Same effect as Dispose: the next step ends at once and any pending State assignment is
        /// skipped.
        /// </summary>
        public void StopLoader()
        {
            IsAborted = true;
            State = -1;
        }

        private object GetCurrentValue19()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Two-step loader: state 0 loads the requested id, picking the id-0 asset up front when a
        /// downloaded file is missing; state 1 loads the id-0 asset if the first load gave no
        /// sprite and the source is not Downloaded.
        /// </summary>
        public bool LoadSpriteRoutine()
        {
            uint currentState = (uint)State;
            State = -1;
            switch (currentState)
            {
                case 0u:
                    Callbacks = new LoadCallbackHolder();
                    // Links the holder to this enumerator and to the caller's callback before
                    // either load can report back.
                    Callbacks.Owner = this;
                    Callbacks.Callback = OnLoaded;
                    AssetKey = 1uL;
                    AssetKey = (ulong)ResourceHandle.PackKeyLayoutB(0x16, 0u, AssetId, 2u, 8u);
                    AssetPath = "In" + AssetId.ToString("mst_card_id");
                    // In Downloaded mode a missing file is found before loading, so the fallback
                    // key and path are used at once and state 1 later skips its own fallback.
                    if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
                    {
                        string downloadPath = AssetPath;
                        // Both locals must be assigned before being passed by ref to
                        // ResolveDownloadPaths; the existence check then uses whatever values come
                        // back.
                        string downloadName = string.Empty;
                        ResolveDownloadPaths(AssetPath, ref downloadPath, ref downloadName);
                        if (!ResourceManager.IsFileExists(downloadPath, AssetKey, downloadName))
                        {
                            // The fallback uses id 0, and the key and path below are rebuilt from
                            // it to match.
                            AssetId = 0u;
                            AssetKey = (ulong)ResourceHandle.PackKeyLayoutB(0x32, 1u, AssetId, 3u, 7u);
                            AssetPath = "masterVersion" + AssetId.ToString("mission/receiveDailyMissionReward");
                        }
                    }

                    // Cleared so that state 1 judges only the outcome of the load started next.
                    Callbacks.LoadedSprite = null;
                    // HandleCharaThumbLoaded is the callback, so a null sprite is kept from the
                    // caller and left in LoadedSprite for state 1 to act on.
                    CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, Callbacks.HandleCharaThumbLoaded));
                    // If Dispose ran while StartCoroutine executed the inner routine up to its
                    // first yield, State stays -1 and the next step ends the routine.
                    if (!IsAborted)
                    {
                        State = 1;
                    }

                    return true;
                case 1u:
                    // Fallback only when the source is not Downloaded and no sprite was stored; a
                    // destroyed sprite also compares equal to null under UnityEngine.Object's
                    // overloaded ==.
                    if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && Callbacks.LoadedSprite == null)
                    {
                        AssetId = 0u;
                        AssetKey = (ulong)ResourceHandle.PackKeyLayoutD(0xFFFFFFE7u, 0u, AssetId, 0u, 1u);
                        AssetPath = "[err] " + AssetId.ToString("type");
                        // ForwardCharaThumbFallback hands the caller even a null sprite, so after
                        // a failed fallback the callback still runs once.
                        CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, Callbacks.ForwardCharaThumbFallback));
                        if (!IsAborted)
                        {
                            // State 2 has no case, so the step after the fallback load returns
                            // false.
                            State = 2;
                        }

                        return true;
                    }

                    // Reached when no fallback is needed; the code below ends the enumeration.
                    break;
            }

            // Shared exit for state 1 without fallback, state 2 and any unknown state.
            State = -1;
            return false;
        }

        public void UnsupportedStub11()
        {
            throw new NotSupportedException();
        }

        public void UnsupportedStub12()
        {
            throw new NotSupportedException();
        }

        public void UnsupportedStub13()
        {
            throw new NotSupportedException();
        }

        public void UnsupportedStub14()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentValue20()
        {
            return CurrentValue;
        }

        private object GetCurrentValue21()
        {
            return CurrentValue;
        }

        private object GetCurrentValue22()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Explicit MoveNext maps to LoadSpriteRoutine, so a coroutine runner driving this object
        /// steps through the two loads.
        /// </summary>
        bool IEnumerator.MoveNext() => LoadSpriteRoutine();

        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Returns the same field as the non-generic getter.
        /// </summary>
        object IEnumerator<object>.Current
        {
            get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Only marks the routine finished; a load already started keeps running and may still call
        /// the holder's callbacks.
        /// </summary>
        public void Dispose()
        {
            IsAborted = true;
            State = -1;
        }

        /// <summary>
        /// Rewinding is not supported; a new enumerator is needed for another load.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Holds the caller's callback and the sprite of the first load, so state 1 can fall back.
        /// </summary>
        private sealed class LoadCallbackHolder
        {
            /// <summary>
            /// Link to the enumerator, set on the state-0 pass.
            /// </summary>
            internal SpriteLoadEnumerator2 Owner;

            internal Action<ulong, ResourceHandle, Sprite> Callback;

            /// <summary>
            /// Null until a first load reports a sprite; read by state 1 to decide on the fallback.
            /// </summary>
            internal Sprite LoadedSprite;

            /// <summary>
            /// Forwards only real sprites but records every result, null included, so a failed
            /// first load leaves LoadedSprite null and triggers the fallback.
            /// </summary>
            internal void HandleCharaThumbLoaded(ulong key, ResourceHandle handle, Sprite sprite)
            {
                if (sprite != null)
                {
                    Callback(key, handle, sprite);
                }
                LoadedSprite = sprite;
            }

            /// <summary>
            /// Forwards the result with no null check and does not touch LoadedSprite, since no
            /// later step reads it.
            /// </summary>
            internal void ForwardCharaThumbFallback(ulong key, ResourceHandle handle, Sprite sprite)
            {
                Callback(key, handle, sprite);
            }
        }
    }
}
