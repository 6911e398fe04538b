/*
 * Runs sprite loads as hand-written coroutine state machines nested inside SpriteLoader. Each load
 * method reads State and parks it at -1. On step 0 it packs Index into AssetId through a
 * ResourceHandle.PackKeyLayout call, builds AssetPath from Index, and starts
 * SpriteLoader.LoadSpriteByHandleKey on ResourceManagerInstance. It keeps the returned coroutine
 * in Current, so an enclosing Unity coroutine waits on it, and a step-1 call sets State back to
 * -1. BackgroundLoadRoutine can also switch to a fallback key and path before loading when a file
 * check fails, and it routes the first result through a CallbackRelay whose sprite field decides
 * in step 1 whether a second load starts with the caller's own callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
    private sealed partial class AssetLoadSequence
        : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Clears the disposed flag but parks State at -1 rather than 0, so a load method called
        /// afterwards matches no case and returns its fall-through value without starting a load.
        /// </summary>
        public void ClearFlagsForRestart()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Has the same effect as ClearFlagsForRestart: State becomes -1, not 0, so step 0 does not
        /// run again until State is set to 0.
        /// </summary>
        public void RewindToStart()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Marks the instance disposed. A later step 0 still starts its load, but it then leaves
        /// State at -1, so the following call finishes.
        /// </summary>
        public void SetDisposedFlag()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// Returns the shared Current field, which after a step-0 call holds the Coroutine returned
        /// by StartCoroutine and otherwise holds whatever was last stored.
        /// </summary>
        private object GetCurrentValue()
        {
            return Current;
        }

        /// <summary>
        /// This non-generic IEnumerator view is what Unity reads when the object runs as a
        /// coroutine. After a step-0 call it yields the inner Coroutine, so Unity resumes this
        /// sequence only after that load coroutine has finished.
        /// </summary>
        object IEnumerator.Current
        {
            // Keeps the debugger from stepping into this getter.
            [DebuggerHidden]
            get { return GetCurrentValue(); }
        }

        /// <summary>
        /// Same effect as SetDisposedFlag: IsDisposed becomes true and State becomes -1.
        /// </summary>
        public void SetFinishedFlag()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentResult()
        {
            return Current;
        }

        /// <summary>
        /// Current cannot be written through this path; every call throws NotSupportedException.
        /// </summary>
        public void RejectWriteCurrent()
        {
            throw new NotSupportedException();
        }

        public void RejectReset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clears IsDisposed while parking State at -1, so the instance is neither disposed nor
        /// able to run another step until State is set to 0.
        /// </summary>
        public void ClearFlagsOnDispose()
        {
            IsDisposed = false;
            State = -1;
        }

        private object GetCurrentItem()
        {
            return Current;
        }

        public void ResetFlagsOnce()
        {
            IsDisposed = false;
            State = -1;
        }

        public void RejectSeek()
        {
            throw new NotSupportedException();
        }

        public void RejectRewind()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Two-step load for the window-title sprite. The step-0 call starts the load and returns
        /// true so the caller waits on Current; the step-1 call returns false.
        /// </summary>
        public bool AdvanceSkinshipWindowLoad()
        {
            // State is read and then set to -1 before any work. If starting the load throws, State
            // stays -1 and the next call ends instead of repeating step 0.
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutB(4294967274u, 1u, Index, 1u, 2u);
                // Index is zero-padded to at least three digits: Index 7 gives
                // skinship_window_title007, and 1234 gives skinship_window_title1234.
                AssetPath = $"skinship_window_title{Index:000}";
                // LoadSpriteByHandleKey receives the path, the key and OnLoaded. StartCoroutine
                // runs it on ResourceManagerInstance, and the returned Coroutine is kept in
                // Current for the caller to yield.
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                // Unity runs a started coroutine synchronously up to its first yield. If
                // IsDisposed is true by this point, State stays -1 and the next call falls through
                // to the end.
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            case 1:
                State = -1;
                break;
            }

            return false;
        }

        /// <summary>
        /// Disposal only sets flags: it stops no coroutine that is already running, and State -1
        /// makes the next load-method call fall through.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        public bool AdvanceDevCdnLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutD(55u, 0u, Index, 6u, 3u);
                AssetPath = $"https://dev-cdn.example{Index:id}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return false;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        public bool AdvanceEventStoryLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutB(4294967276u, 0u, Index, 4u, 3u);
                AssetPath = "eventstory_title" + Index.ToString("{1}");
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 0;
                }

                return false;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        private object GetCurrentObjectAlt()
        {
            return Current;
        }

        /// <summary>
        /// Sets no fields, so whatever starts the sequence must supply Index, OnLoaded and State
        /// before the first step; a State of 0 selects step 0.
        /// </summary>
        [DebuggerHidden]
        public AssetLoadSequence() { }

        private object GetCurrentHandleAlt()
        {
            return Current;
        }

        public bool AdvanceCoopRankingLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutD(4294967177u, 1u, Index, 5u, 4u);
                AssetPath = $"coop_ranking_title{Index:freeStoneCount}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 0;
                }

                return true;
            case 1:
                State = -1;
                break;
            }

            return false;
        }

        private object GetCurrentItemAlt()
        {
            return Current;
        }

        private object GetCurrentSlot()
        {
            return Current;
        }

        private object GetCurrentEntry()
        {
            return Current;
        }

        public void RejectRemove()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentPayload()
        {
            return Current;
        }

        public void SetFinishedFlagB()
        {
            IsDisposed = true;
            State = -1;
        }

        public void RejectInsert()
        {
            throw new NotSupportedException();
        }

        public void RejectClear()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentBox()
        {
            return Current;
        }

        public void SetDisposedFlagB()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentSource()
        {
            return Current;
        }

        /// <summary>
        /// Generic IEnumerator&lt;object&gt; view. It reads the same Current field as the
        /// non-generic property, so both views return the same object.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get { return GetCurrentSource(); }
        }

        private object GetCurrentCursor()
        {
            return Current;
        }

        public void ClearFlagsB()
        {
            IsDisposed = false;
            State = -1;
        }

        public void ClearFlagsC()
        {
            IsDisposed = false;
            State = -1;
        }

        public void RejectAddAll()
        {
            throw new NotSupportedException();
        }

        public void RejectCopy()
        {
            throw new NotSupportedException();
        }

        public void SetFinishedFlagC()
        {
            IsDisposed = true;
            State = -1;
        }

        public bool AdvanceFriendFollowLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutB(116u, 0u, Index, 8u, 2u);
                AssetPath = $"friend/followList{Index:album/albumList}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        private object GetCurrentFrame()
        {
            return Current;
        }

        public void SetFinishedFlagD()
        {
            IsDisposed = true;
            State = -1;
        }

        public void RejectSort()
        {
            throw new NotSupportedException();
        }

        public void ClearFlagsD()
        {
            IsDisposed = false;
            State = -1;
        }

        private object GetCurrentKey()
        {
            return Current;
        }

        private object GetCurrentToken()
        {
            return Current;
        }

        private object GetCurrentMarker()
        {
            return Current;
        }

        public void RejectTrim()
        {
            throw new NotSupportedException();
        }

        public bool AdvanceStageSelectLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutD(126u, 0u, Index, 6u, 2u);
                AssetPath = $"000{Index:MenuStageBattleSelect}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        public void RejectSplice()
        {
            throw new NotSupportedException();
        }

        public void RejectPush()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentTag()
        {
            return Current;
        }

        public bool AdvanceFirstRewardsLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutA(4294967274u, 1u, Index, 4u, 1u);
                AssetPath = $"first_rewards{Index:story_name}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 0;
                }

                return false;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        public void RejectPop()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Rewinding is not supported: every call to IEnumerator.Reset throws
        /// NotSupportedException.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        public bool AdvanceStoryOffLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutC(4294967270u, 1u, Index, 6u, 1u);
                AssetPath = $"off{Index:story/}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        public void RejectShift()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// IEnumerator.MoveNext for the standing character sprite. Step 0 starts the load and
        /// returns true so Unity yields Current; the step-1 call returns false and the coroutine
        /// ends.
        /// </summary>
        public bool MoveNext()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutD(13u, 0u, Index, 6u, 3u);
                // Index is padded to four digits: Index 12 gives chara_stand/chara_al_0012, and
                // Index 12345 gives chara_stand/chara_al_12345.
                AssetPath = $"chara_stand/chara_al_{Index:0000}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                // A disposal seen here skips the move to step 1, so the next call returns false.
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            // Reached when Unity resumes after the inner load coroutine has finished. This method
            // reads no result; only the OnLoaded delegate passed at step 0 can receive one.
            case 1:
                State = -1;
                break;
            }

            // Any state other than 0 and 1, including the -1 left by Dispose or by the flag
            // setters, ends here.
            return false;
        }

        private object GetCurrentStamp()
        {
            return Current;
        }

        private object GetCurrentLabel()
        {
            return Current;
        }

        private object GetCurrentNote()
        {
            return Current;
        }

        private object GetCurrentMark()
        {
            return Current;
        }

        public void SetFinishedFlagE()
        {
            IsDisposed = true;
            State = -1;
        }

        private object GetCurrentTrace()
        {
            return Current;
        }

        public bool AdvanceUserOpenMenuLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutD(24u, 1u, Index, 8u, 2u);
                AssetPath = $"userID{Index:open_menu}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 0;
                }

                return false;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        public bool AdvanceCoopTitleRewardLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutA(9u, 0u, Index, 2u, 2u);
                AssetPath = $"result_reward_title_reward{Index:coop_title}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return false;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        public void RejectFill()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentMeta()
        {
            return Current;
        }

        private object GetCurrentHeader()
        {
            return Current;
        }

        public void ClearFlagsE()
        {
            IsDisposed = false;
            State = -1;
        }

        private object GetCurrentFooter()
        {
            return Current;
        }

        public bool AdvanceSettlementAgreementLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutC(4294967280u, 0u, Index, 5u, 1u);
                AssetPath = $"settlementID{Index:/webview/tos/agreement.html}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 0;
                }

                return false;
            case 1:
                State = -1;
                break;
            }

            return true;
        }

        /// <summary>
        /// Gacha result list load: the step-0 call starts the load and returns true, and the step-1
        /// call returns false.
        /// </summary>
        public bool AdvanceGachaResultListLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                AssetId = 1UL;
                AssetId = ResourceHandle.PackKeyLayoutC(4294967226u, 1u, Index, 4u, 7u);
                AssetPath = $"gachaResultList{Index:num}";
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, OnLoaded));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            case 1:
                State = -1;
                break;
            }

            return false;
        }

        public void RejectReverse()
        {
            throw new NotSupportedException();
        }

        public void SetFinishedFlagF()
        {
            IsDisposed = true;
            State = -1;
        }
    }

    private sealed partial class BackgroundLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Packed ulong key of the sprite currently requested. It is rewritten whenever a fallback
        /// branch picks another layout.
        /// </summary>
        internal ulong AssetId;
        /// <summary>
        /// Number that the key and path are built from. Fallback branches overwrite it with a fixed
        /// value (1 or 0) before repacking.
        /// </summary>
        internal uint Index;
        /// <summary>
        /// Path or name paired with AssetId. The step-0 existence check resolves this value through
        /// ResolveDownloadPaths.
        /// </summary>
        internal string AssetPath;
        /// <summary>
        /// Caller's callback taking key, handle and sprite. The relay keeps a copy that is handed
        /// to a second load when one is needed.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> OnLoaded;
        /// <summary>
        /// Object last yielded: the Coroutine of the most recent load this routine started.
        /// </summary>
        internal object Current;
        /// <summary>
        /// Set by the disposal helpers. When true after StartCoroutine, it stops State from moving
        /// to the next step.
        /// </summary>
        internal bool IsDisposed;
        /// <summary>
        /// Step read by each Advance method: 0 starts the first load, 1 checks its outcome, and -1
        /// or any value without a case ends the routine.
        /// </summary>
        internal int State;
        /// <summary>
        /// Relay created anew on each step-0 run. It holds a back reference, the original callback
        /// and the sprite slot that step 1 tests.
        /// </summary>
        private SpriteLoader.BackgroundLoadRoutine.CallbackRelay captureContext;

        public void RejectWriteCurrentB()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns Current, the Coroutine from the most recent load.
        /// </summary>
        private object GetCurrentValueB()
        {
            return Current;
        }

        private object GetCurrentResultB()
        {
            return Current;
        }

        private object GetCurrentBoxB()
        {
            return Current;
        }

        private object GetCurrentSlotB()
        {
            return Current;
        }

        /// <summary>
        /// Clears IsDisposed and parks State at -1, so no step runs until State is set to 0.
        /// </summary>
        public void ClearFlagsF()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Deck sprite load with two fallbacks: one picked before loading when a file check fails,
        /// and a second load when the relay's sprite is still null after the first.
        /// </summary>
        public bool AdvanceDeckLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                // A new relay per run ties the sprite slot to this run; its owner field points
                // back at this routine.
                captureContext = new SpriteLoader.BackgroundLoadRoutine.CallbackRelay();
                captureContext.owner = this;
                captureContext.onLoaded = OnLoaded;
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutA(62u, 1u, Index, 8u, 5u);
                AssetPath = $"deckID{Index:shop/deleteSettlement}";
                // The existence check runs only when loadType is Resources. With any other source,
                // the first key and path are used as built.
                if (ResourceManager.loadType == ResourceManager.LoadSource.Resources)
                {
                    string resolvedPath = AssetPath;
                    // ResolveDownloadPaths fills both values by ref. They start as AssetPath and
                    // an empty string, which is what IsFileExists receives if the resolver leaves
                    // them unchanged.
                    string resolvedFile = string.Empty;
                    ResolveDownloadPaths(AssetPath, ref resolvedPath, ref resolvedFile);
                    // When the file is missing, Index is forced to 1, and a different key layout
                    // and path replace the first choice before any load starts.
                    if (!ResourceManager.IsFileExists(resolvedPath, AssetId, resolvedFile))
                    {
                        Index = 1u;
                        AssetId = ResourceHandle.PackKeyLayoutD(75u, 1u, Index, 5u, 6u);
                        AssetPath = $"百{Index:story}";
                    }
                }

                // Cleared before the load, because step 1 decides on a retry by testing this slot.
                captureContext.sprite = null;
                // The relay's RelaySprite9 receives this load's result instead of OnLoaded
                // directly.
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.RelaySprite9));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            // Runs after the first load coroutine has finished. A second attempt starts only when
            // loadType is not Downloaded and the relay's sprite is still null; otherwise break
            // sets State to -1 and returns false.
            case 1:
                if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && captureContext.sprite == null)
                {
                    // The second attempt uses Index 1, another key layout and the caller's own
                    // callback from the relay, so its result does not pass through RelaySprite9.
                    Index = 1u;
                    AssetId = ResourceHandle.PackKeyLayoutA(4294967169u, 0u, Index, 3u, 7u);
                    AssetPath = $"userLevel{Index: OutOfBounds}";
                    Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.onLoaded));
                    if (!IsDisposed)
                    {
                        // State 3 has no case, so the call after this load falls into default and
                        // returns false with State already at -1.
                        State = 3;
                    }

                    return true;
                }

                break;
            // Step 2 only finishes; State is set to -1 after the switch.
            case 2:
                break;
            // Unknown steps, including -1 after completion or disposal, end the routine at once
            // without touching State.
            default:
                return false;
            }

            State = -1;
            return false;
        }

        public void RejectResetB()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentEntryB()
        {
            return Current;
        }

        /// <summary>
        /// Same shape as AdvanceDeckLoad with BGM key values. Here the step-1 retry needs loadType
        /// other than Resources, while the step-0 file check runs only for Resources.
        /// </summary>
        public bool AdvanceBgmLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                // New relay for this run, carrying the back reference and the caller's callback.
                captureContext = new SpriteLoader.BackgroundLoadRoutine.CallbackRelay();
                captureContext.owner = this;
                captureContext.onLoaded = OnLoaded;
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutA(4294967187u, 1u, Index, 3u, 0u);
                AssetPath = $"bgm{Index:userCardList}";
                if (ResourceManager.loadType == ResourceManager.LoadSource.Resources)
                {
                    string resolvedPath = AssetPath;
                    string resolvedFile = string.Empty;
                    ResolveDownloadPaths(AssetPath, ref resolvedPath, ref resolvedFile);
                    if (!ResourceManager.IsFileExists(resolvedPath, AssetId, resolvedFile))
                    {
                        // Index 1 and a second PackKeyLayoutA key replace the first choice when
                        // the resolved file is missing.
                        Index = 1u;
                        AssetId = ResourceHandle.PackKeyLayoutA(4294967239u, 1u, Index, 3u, 1u);
                        AssetPath = $"scriptName{Index:status_before_evolution}";
                    }
                }

                captureContext.sprite = null;
                // The first result again goes to the relay rather than straight to OnLoaded.
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.RelaySprite9));
                if (!IsDisposed)
                {
                    State = 1;
                }

                return true;
            case 1:
                // A retry runs only for non-Resources sources whose first load left the relay's
                // sprite null.
                if (ResourceManager.loadType != ResourceManager.LoadSource.Resources && captureContext.sprite == null)
                {
                    // The retry uses Index 0 and a PackKeyLayoutD key with the caller's own
                    // callback.
                    Index = 0u;
                    AssetId = ResourceHandle.PackKeyLayoutD(4294967252u, 0u, Index, 0u, 6u);
                    AssetPath = $"userID{Index:gachaResultList}";
                    Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.onLoaded));
                    if (!IsDisposed)
                    {
                        // State 7 has no case either, so the next call ends through default.
                        State = 7;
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

        public void RejectSeekB()
        {
            throw new NotSupportedException();
        }

        public void RejectRewindB()
        {
            throw new NotSupportedException();
        }

        public bool AdvanceBattleMissionLoad()
        {
            int step = State;
            State = -1;
            switch (step)
            {
            case 0:
                captureContext = new SpriteLoader.BackgroundLoadRoutine.CallbackRelay();
                captureContext.owner = this;
                captureContext.onLoaded = OnLoaded;
                AssetId = 0UL;
                AssetId = ResourceHandle.PackKeyLayoutB(97u, 0u, Index, 2u, 3u);
                AssetPath = $"PopupBattleMissionDic{Index:h}";
                // Unlike the deck and BGM routines, the existence check here runs only when
                // loadType is Downloaded.
                if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded)
                {
                    string resolvedPath = AssetPath;
                    string resolvedFile = string.Empty;
                    ResolveDownloadPaths(AssetPath, ref resolvedPath, ref resolvedFile);
                    if (!ResourceManager.IsFileExists(resolvedPath, AssetId, resolvedFile))
                    {
                        Index = 1u;
                        // Missing files switch to Index 1 and a PackKeyLayoutD key before the load
                        // starts.
                        AssetId = ResourceHandle.PackKeyLayoutD(107u, 0u, Index, 8u, 4u);
                        AssetPath = $"四{Index:mainstory_unlock_title}";
                    }
                }

                captureContext.sprite = null;
                Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.RelaySprite9));
                if (!IsDisposed)
                {
                    State = 0;
                }

                return false;
            case 1:
                if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && captureContext.sprite == null)
                {
                    Index = 0u;
                    AssetId = ResourceHandle.PackKeyLayoutC(4294967285u, 1u, Index, 4u, 6u);
                    AssetPath = $"result_reward_cammaformat{Index:atkSeNo}";
                    Current = ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.onLoaded));
                    if (!IsDisposed)
                    {
                        State = 0;
                    }

                    return false;
                }

                break;
            case 2:
                break;
            default:
                return true;
            }

            State = -1;
            return true;
        }

        private object GetCurrentTagB()
        {
            return Current;
        }

        /// <summary>
        /// As in AssetLoadSequence, Reset throws NotSupportedException on every call.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentCursorB()
        {
            return Current;
        }

        public void RejectRemoveB()
        {
            throw new NotSupportedException();
        }

        public void RejectInsertB()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentKeyB()
        {
            return Current;
        }

        /// <summary>
        /// Clears IsDisposed and sets State to -1; like ClearFlagsF, it does not bring back step 0.
        /// </summary>
        public void ClearFlagsG()
        {
            IsDisposed = false;
            State = -1;
        }
    }
}
