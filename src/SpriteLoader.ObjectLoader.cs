/*
 * Runs as a Unity coroutine iterator that loads a standing sprite by frame number and falls back
 * to frame 101 when the first load yields nothing. MoveNext advances on the integer State, and
 * between its two resumptions the CallbackHolder keeps the callback delegate and the last loaded
 * object. Each step starts the nested load coroutine on ResourceManagerInstance and yields it, so
 * the caller waits for that load before resuming.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public static partial class SpriteLoader {
    private sealed partial class ObjectLoader : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CurrentValue;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public ObjectLoader() {
        }
        public bool MoveNext() {
            uint currentState = (uint)State;
            // Marking the state finished first means that a cancelled run, or one that throws,
            // returns false on the next call.
            State = -1;
            switch (currentState) {
            case 0:
                Context = new SpriteLoader.ObjectLoader.CallbackHolder();
                Context.Owner = this;
                Context.onValueChanged = OnLoaded;
                AssetId = 0ul;
                AssetId = ResourceHandle.PackKeyLayoutD(8u, 0u, FrameIndex, 3u, 2u);
                // The frame is zero-padded to five digits, so frame 7 gives "stand/st_00007".
                AssetKey = "stand/st_" + FrameIndex.ToString("00000");
                Context.lastValue = null;
                CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadObjectByHandle(AssetKey, AssetId, new System.Action<ulong, UnityEngine.Object>(Context.NotifyAndStore18)));
                // If Dispose set IsCancelled, State stays -1 and the next MoveNext returns false
                // without checking the result.
                if (!IsCancelled) {
                    State = 1;
                }
                return true;
            case 1:
                break;
            default:
                return false;
            }
            // lastValue was cleared before the first load, so null here means that load produced
            // no object; the code then retries with frame 101, "stand/st_00101".
            if (Context.lastValue == null) {
                FrameIndex = 101u;
                AssetId = ResourceHandle.PackKeyLayoutD(8u, 0u, FrameIndex, 3u, 2u);
                AssetKey = "stand/st_" + FrameIndex.ToString("00000");
                // This load passes OnLoaded directly rather than a Context method.
                CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadObjectByHandle(AssetKey, AssetId, Context.onValueChanged));
                if (!IsCancelled) {
                    State = 2;
                }
                return true;
            }
            State = -1;
            return false;
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset() {
            // Once this enumerator has run, a new instance is needed to run the load again.
            throw new System.NotSupportedException();
        }
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get {
                return CurrentValue;
            }
        }
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose() {
            IsCancelled = true;
            State = -1;
        }
        private sealed partial class CallbackHolder {
            internal System.Action<ulong, UnityEngine.Object> onValueChanged;
            internal UnityEngine.Object lastValue;
            internal SpriteLoader.ObjectLoader Owner;
        }

        internal uint FrameIndex;
        internal ulong AssetId;
        internal string AssetKey;
        internal System.Action<ulong, UnityEngine.Object> OnLoaded;
        internal object CurrentValue;
        internal bool IsCancelled;
        /// <summary>
        /// 0 starts the load, 1 checks its result, 2 and -1 end the iteration.
        /// </summary>
        internal int State;
        private SpriteLoader.ObjectLoader.CallbackHolder Context;
    }
}
