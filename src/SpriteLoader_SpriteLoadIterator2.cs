/*
 * Runs a set of two-stage sprite loads for one card id, each written as a resumable state machine
 * over the shared State field. On its first call, a Load method builds a fresh LoadContext linked
 * back to this iterator and builds an asset key from CardId with a ResourceHandle packing helper.
 * It also builds a path from a fixed prefix plus the formatted CardId, starts
 * LoadSpriteByHandleKey as a coroutine on ResourceManagerInstance and stores the returned handle.
 * On a later call it checks Context.LoadedSprite: a sprite skips the fallback, while null starts a
 * second load under a fixed path and key that reports straight to Context.OnLoaded. The GetCurrent
 * getters expose the stored handle, and the cancel methods set IsDisposed and force State to -1 so
 * later steps land in the default branch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {
    private sealed partial class SpriteLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// Returns the handle of the coroutine most recently started by a Load step. The cancel
        /// methods only touch IsDisposed and State, so after a cancel this still returns the last
        /// handle.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentHandle() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same value as GetCurrentHandle. Each GetCurrent getter in this class reads
        /// CoroutineHandle and changes nothing, so they can be read any number of times between
        /// steps.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentObject() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Reads the same field as the other getters. Between a step that starts a load and the
        /// next step, this is the handle of that load.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentSnapshot() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Sets IsDisposed as well as State because a step already running resets State to -1 on
        /// entry and only stores its next state when IsDisposed is false. A cancel that lands while
        /// the coroutine is being started therefore still leaves State at -1.
        /// </summary>
        public void CancelLoad() {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Another view of CoroutineHandle. It holds nothing until a Load step has run case 0.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentBoxed() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same effect as CancelLoad. The next Load call finds State at -1, read as uint.MaxValue,
        /// and takes the default branch, which starts no load.
        /// </summary>
        public void AbortLoad() {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// First call loads the card-frame sprite and returns true. The second call returns false
        /// if that sprite arrived, and otherwise starts the fallback load and returns true. The
        /// default branch returns false.
        /// </summary>
        public bool LoadBushoCardFrame() {
            // The cast turns -1 into uint.MaxValue so finished or cancelled iterators fall to
            // default.
            uint num = (uint)this.State;
            // State is reset before any work so that a throw or a re-entrant call part-way through
            // the step leaves the machine finished instead of repeating the step.
            this.State = -1;
            switch (num) {
            case 0u:
                // A new context per run carries a back-reference to this iterator and the caller's
                // OnLoaded callback. The first load reports to this context, and state 1 reads its
                // LoadedSprite.
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 0uL;
                // The key is packed from CardId and fixed parameters by the layout-C helper. The
                // path below is a prefix plus CardId formatted with the given format string, and
                // both go to LoadSpriteByHandleKey together.
                this.AssetHash = ResourceHandle.PackKeyLayoutC(4294967286u, 2u, this.CardId, 3u, 6u);
                this.AssetPath = "busho_status_card_flame/img_cardflame_" + this.CardId.ToString("battle_wave_reward_title");
                // LoadedSprite is cleared before the load starts so that state 1 judges only what
                // arrives for this load.
                this.Context.LoadedSprite = null;
                // The first load reports to the context's HandleSpriteLoaded20 wrapped in a new
                // Action, not to OnLoaded directly. The returned handle is kept so the Current
                // getters hand it to whoever steps this iterator.
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                // State 1 is set only if no cancel happened while the coroutine was starting.
                // Otherwise State stays -1 and the next call ends in default.
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                return true;
            case 1u:
                // A sprite from the first load skips the fallback, and the method returns false
                // after the switch.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                // For the fallback, a fixed path and a layout-B key replace the card-specific
                // ones, and the result goes straight to Context.OnLoaded instead of through the
                // context's handler.
                this.AssetPath = "tutorial/battleResult";
                this.AssetHash = ResourceHandle.PackKeyLayoutB(4294967242u, 4u, this.CardId, 8u, 4u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 7 matches no case, so the call after the fallback takes default and
                    // returns false.
                    this.State = 7;
                }
                return true;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        /// <summary>
        /// Throws instead of resetting. There is no way here to put State back to its starting
        /// value on request.
        /// </summary>
        public void RewindUnsupported() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same handle as the other getters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentResult() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentEntry() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same two-stage pattern as LoadBushoCardFrame. The first key comes from the layout-D
        /// helper and the fallback key from layout A.
        /// </summary>
        public bool LoadPurchaseTokenImage() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 0uL;
                // The key is packed from CardId by the layout-D helper, and the path is the prefix
                // plus CardId formatted with the given format string.
                this.AssetHash = ResourceHandle.PackKeyLayoutD(4294967168u, 2u, this.CardId, 2u, 2u);
                this.AssetPath = "purchaseToken" + this.CardId.ToString("count");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                return true;
            case 1u:
                // A sprite at this point ends the method with false. Null goes on to the fallback.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "common_filter";
                this.AssetHash = ResourceHandle.PackKeyLayoutA(4294967227u, 4u, this.CardId, 0u, 0u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State returns to 1 after the fallback. The next call checks LoadedSprite
                    // again and, if it is still null, starts the same fallback once more,
                    // repeating while the sprite stays null and no cancel intervenes.
                    this.State = 1;
                }
                return true;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        /// <summary>
        /// IDisposable entry with the same two assignments as the other cancel methods. It does not
        /// itself call StopCoroutine, so a load already started keeps running while this iterator
        /// stops advancing.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public void Dispose() {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Exposes CoroutineHandle like every other GetCurrent getter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentToken() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws rather than restarting. A new iterator is the only way shown to run a load again.
        /// </summary>
        public void RestartUnsupported() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Standard pattern: true after starting either load, and false once a sprite is found, in
        /// state 2 or in default. The first key uses layout A and the fallback key layout D.
        /// </summary>
        public bool LoadLotsPopup() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 0uL;
                // The first key is packed from CardId by the layout-A helper with fixed
                // parameters. It is paired with the prefix-plus-formatted-id path below.
                this.AssetHash = ResourceHandle.PackKeyLayoutA(4294967184u, 5u, this.CardId, 1u, 6u);
                this.AssetPath = "lotsID" + this.CardId.ToString("PopupCardSort");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                return true;
            case 1u:
                // With a sprite already present, the fallback is skipped and the method returns
                // false.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "menu_com_title_mainstory";
                this.AssetHash = ResourceHandle.PackKeyLayoutD(121u, 6u, this.CardId, 6u, 0u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 2 ends the load on the next call, once the fallback has been waited on.
                    this.State = 2;
                }
                return true;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        /// <summary>
        /// Each case ends with break and the method returns true after the switch, so only the
        /// default branch returns false. A found sprite in state 1 and state 2 both return true,
        /// and the call after that finds State at -1 and returns false.
        /// </summary>
        public bool LoadEffectResource() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 0uL;
                // The key is packed from CardId by layout A. The path prefix is joined directly to
                // the formatted id.
                this.AssetHash = ResourceHandle.PackKeyLayoutA(117u, 8u, this.CardId, 1u, 2u);
                this.AssetPath = "effectResouse : " + this.CardId.ToString("chara");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                // Returns true through the shared return after the switch, so the caller steps
                // again.
                break;
            case 1u:
                // A found sprite breaks out with State already -1. This call still returns true,
                // and the next returns false.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "processType";
                this.AssetHash = ResourceHandle.PackKeyLayoutC(80u, 1u, this.CardId, 0u, 8u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 6 has no case, so the call after the fallback returns false.
                    this.State = 6;
                }
                break;
            case 2u:
                break;
            default:
                // An unknown or finished state (-1 read as uint.MaxValue) ends the load.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same effect as Dispose. A Load call afterwards starts nothing.
        /// </summary>
        public void StopLoad() {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Returns the stored coroutine handle.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentItem() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentPayload() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Another cancel entry point, identical in effect to StopLoad and Dispose.
        /// </summary>
        public void TerminateLoad() {
            this.IsDisposed = true;
            this.State = -1;
        }

        /// <summary>
        /// Returns CoroutineHandle without side effects.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentOutput() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentSlot() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same value as the other getters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentCursor() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentMarker() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Same break-then-return-true shape as LoadEffectResource. Starting either load returns
        /// true, a found sprite returns true once with State at -1, and only the default branch
        /// returns false.
        /// </summary>
        public bool LoadFriendTypeIcon() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 0uL;
                // The key is packed from CardId by layout A. The fallback below uses layout B.
                this.AssetHash = ResourceHandle.PackKeyLayoutA(61u, 2u, this.CardId, 8u, 3u);
                this.AssetPath = "friendType" + this.CardId.ToString("cardLevel");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                break;
            case 1u:
                // With a sprite present, the fallback is skipped. State is already -1, so the
                // following call ends in default.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "billing_purchase_error_message";
                this.AssetHash = ResourceHandle.PackKeyLayoutB(103u, 1u, this.CardId, 8u, 5u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 5 has no case, so the next call returns false.
                    this.State = 5;
                }
                break;
            case 2u:
                break;
            default:
                // A finished or unknown state (-1 read as uint.MaxValue) ends the load.
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentRecord() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentFrame() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws rather than replaying a finished load.
        /// </summary>
        public void ReplayUnsupported() {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentTicket() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Standard pattern: true after starting either load and false once a sprite is found. The
        /// first key uses layout A and the fallback key layout C.
        /// </summary>
        public bool LoadPresentList() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 0uL;
                this.AssetHash = ResourceHandle.PackKeyLayoutA(91u, 2u, this.CardId, 3u, 0u);
                this.AssetPath = "presentList" + this.CardId.ToString("userData");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                return true;
            case 1u:
                // A sprite here ends the method with false. Null starts the fallback.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "userDeckDataList";
                this.AssetHash = ResourceHandle.PackKeyLayoutC(40u, 4u, this.CardId, 1u, 4u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 5 matches no case, so the call after the fallback returns false.
                    this.State = 5;
                }
                return true;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentSignal() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentProbe() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws rather than moving the iterator to another state.
        /// </summary>
        public void SeekUnsupported() {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentTrace() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentNode() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentRef() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Both load-starting cases end with break, and the method returns false after the switch.
        /// A coroutine is started and its handle stored, yet the call returns false.
        /// </summary>
        public bool LoadCharaMessage() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 1uL;
                // The key is packed from CardId by layout B. The path is the prefix plus the
                // formatted id.
                this.AssetHash = ResourceHandle.PackKeyLayoutB(4294967219u, 4u, this.CardId, 8u, 7u);
                this.AssetPath = "mst_chara_message" + this.CardId.ToString("not applicable");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                break;
            case 1u:
                // A found sprite skips the fallback. The method still returns false, as every path
                // here does.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "sr";
                this.AssetHash = ResourceHandle.PackKeyLayoutD(6u, 4u, this.CardId, 1u, 4u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 0 after the fallback means a further call rebuilds the context and
                    // starts the first load again.
                    this.State = 0;
                }
                break;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentBuffer() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws rather than undoing any step.
        /// </summary>
        public void RollbackUnsupported() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starting either load returns false, while a found sprite, state 2 and the default branch
        /// return true. A cancelled iterator therefore returns true here without starting anything.
        /// </summary>
        public bool LoadFileNameIcon() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 1uL;
                // The key is packed from CardId by layout D. The fallback key below comes from
                // layout A.
                this.AssetHash = ResourceHandle.PackKeyLayoutD(2u, 7u, this.CardId, 6u, 7u);
                this.AssetPath = "file_name" + this.CardId.ToString("mst_union_id");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    // State 0 means the next call runs case 0 again, building a new context and
                    // restarting the first load.
                    this.State = 0;
                }
                return false;
            case 1u:
                // A found sprite breaks to the final return true, with State at -1.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "skinshipcardstatus";
                this.AssetHash = ResourceHandle.PackKeyLayoutA(4294967288u, 4u, this.CardId, 5u, 8u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 3 has no case, so the next call takes default, which returns true in
                    // this method.
                    this.State = 3;
                }
                return false;
            case 2u:
                break;
            default:
                return true;
            }
            return true;
        }

        /// <summary>
        /// Same two assignments as the other cancel methods.
        /// </summary>
        public void InterruptLoad() {
            this.IsDisposed = true;
            this.State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentSource() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentLink() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws rather than returning to the first step.
        /// </summary>
        public void ReturnToStartUnsupported() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns false after every branch. Starting the first load leaves State at 0, so the next
        /// call restarts it, and the fallback leaves State at 4, which has no case.
        /// </summary>
        public bool LoadUnionIcon() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 1uL;
                // The key is packed from CardId by layout D. The path is the prefix plus the
                // formatted id.
                this.AssetHash = ResourceHandle.PackKeyLayoutD(29u, 2u, this.CardId, 3u, 3u);
                this.AssetPath = "Up" + this.CardId.ToString("common_ask_use_really");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 0;
                }
                break;
            case 1u:
                // A found sprite skips the fallback. The method returns false either way.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "mst_union_id";
                this.AssetHash = ResourceHandle.PackKeyLayoutB(4294967172u, 6u, this.CardId, 6u, 7u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 4 matches no case, so the next call returns false without starting a
                    // load.
                    this.State = 4;
                }
                break;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns false after every branch. The first load moves to state 1, and the fallback
        /// moves back to state 1 as well.
        /// </summary>
        public bool LoadBackMenu() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 1uL;
                // The key is packed from CardId by layout A. The fallback uses layout C.
                this.AssetHash = ResourceHandle.PackKeyLayoutA(4294967267u, 2u, this.CardId, 7u, 1u);
                this.AssetPath = "back_menu" + this.CardId.ToString("st_a_00001");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                break;
            case 1u:
                // A sprite ends the sequence with State at -1. Null starts the fallback.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "open_flg";
                this.AssetHash = ResourceHandle.PackKeyLayoutC(53u, 0u, this.CardId, 8u, 6u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // Returning to state 1 means the next call re-checks LoadedSprite and, while
                    // it stays null, starts the fallback again.
                    this.State = 1;
                }
                break;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        /// <summary>
        /// Throws rather than resetting the cursor.
        /// </summary>
        public void ResetCursorUnsupported() {
            throw new NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentPointer() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentCarrier() {
            return this.CoroutineHandle;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentHolder() {
            return this.CoroutineHandle;
        }

        /// <summary>
        /// Throws rather than reinitializing. State can only move through the Load steps and the
        /// cancel methods.
        /// </summary>
        public void ReinitializeUnsupported() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Standard pattern: true after starting either load and false once a sprite is found. The
        /// first key uses layout C and the fallback key layout B.
        /// </summary>
        public bool LoadSkinshipPoint() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 1uL;
                // The key is packed from CardId by layout C. It is paired with the
                // prefix-plus-formatted-id path.
                this.AssetHash = ResourceHandle.PackKeyLayoutC(38u, 3u, this.CardId, 6u, 0u);
                this.AssetPath = "skinshipPoint4" + this.CardId.ToString("biteMarkScript");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                return true;
            case 1u:
                // A sprite present means no fallback, and the method returns false.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "八";
                // The fallback key comes from layout B, and the fixed path above replaces the
                // card-specific one.
                this.AssetHash = ResourceHandle.PackKeyLayoutB(34u, 2u, this.CardId, 2u, 4u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 7 has no case, so the call after the fallback returns false.
                    this.State = 7;
                }
                return true;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }

        /// <summary>
        /// Standard pattern: true after starting either load and false once a sprite is found or
        /// state 2 is reached. Both keys use the layout-C helper.
        /// </summary>
        public bool LoadStatusTotalPower() {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num) {
            case 0u:
                this.Context = new LoadContext();
                this.Context.Iterator = this;
                this.Context.OnLoaded = this.OnLoaded;
                this.AssetHash = 1uL;
                // The key is packed from CardId by layout C. The path is the prefix plus CardId
                // formatted with the given format string.
                this.AssetHash = ResourceHandle.PackKeyLayoutC(4294967212u, 6u, this.CardId, 0u, 0u);
                this.AssetPath = "status_total_power" + this.CardId.ToString("1.0.0");
                this.Context.LoadedSprite = null;
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, new Action<ulong, ResourceHandle, Sprite>(this.Context.HandleSpriteLoaded20)));
                if (!this.IsDisposed) {
                    this.State = 1;
                }
                return true;
            case 1u:
                // A sprite here ends the method with false. Null moves on to the fallback.
                if (!(this.Context.LoadedSprite == null)) {
                    break;
                }
                this.AssetPath = "mstCardID";
                // The fallback key is again packed by layout C, with different fixed parameters
                // from the first key.
                this.AssetHash = ResourceHandle.PackKeyLayoutC(113u, 5u, this.CardId, 7u, 0u);
                this.CoroutineHandle = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(this.AssetPath, this.AssetHash, this.Context.OnLoaded));
                if (!this.IsDisposed) {
                    // State 2 ends the load on the next call, once the fallback has been waited on.
                    this.State = 2;
                }
                return true;
            case 2u:
                break;
            default:
                return false;
            }
            return false;
        }
    }
}
