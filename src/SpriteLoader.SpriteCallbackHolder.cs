/*
 * Runs sprite loads as hand-written coroutine state machines. Each enumerator builds an asset path
 * and a packed key from an item or effect number, then starts SpriteLoader.LoadSpriteByHandleKey
 * on SpriteLoader.ResourceManagerInstance. It yields the returned coroutine, so the code stepping
 * it waits until that load finishes. SpriteCallbackHolder sends its first load through
 * SpriteCallbackClosure, which records whatever sprite came back; on its next step it checks that
 * record and, if it is empty, loads a fallback item. AssetLoadEnumerator7 makes a single load and
 * hands its callback straight to the loader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {
  private sealed partial class SpriteCallbackHolder : IEnumerator, IDisposable, IEnumerator<object> {
    private sealed partial class SpriteCallbackClosure {
      /// <summary>
      /// This is the first-load callback. The caller's LoadCompleted runs only for a non-null
      /// sprite, but LoadedSprite is written on every call, null included, so MoveNext can tell a
      /// miss from a hit. The relays numbered 02 to 29 have identical bodies.
      /// </summary>
      internal void RelaySpriteLoaded01(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded02(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded03(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded04(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded05(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded06(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded07(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded08(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded09(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded18(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded19(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded20(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded21(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded22(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded23(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded24(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded25(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded26(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded27(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded28(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }
      internal void RelaySpriteLoaded29(ulong key, ResourceHandle handle, Sprite sprite) {
        if (sprite != null) {
          LoadCompleted(key, handle, sprite);
        }
        LoadedSprite = sprite;
      }

        /// <summary>
        /// Copied from the holder's OnLoaded before the first load. It is also passed as-is as the
        /// fallback load's callback, so that load skips the relay's null check.
        /// </summary>
        internal Action<ulong, ResourceHandle, Sprite> LoadCompleted;

        /// <summary>
        /// Stays null until the relay runs; state 1 treats null as a miss.
        /// </summary>
        internal Sprite LoadedSprite;
    }

      /// <summary>
      /// The item number to load. It is overwritten with 999999 when the first load comes back
      /// empty, so after the fallback it no longer holds the caller's number.
      /// </summary>
      internal uint EntryIndex;

      internal ulong AssetHash;

      internal string AssetPath;

      /// <summary>
      /// The caller's callback. It is reached through the relay for the first load and directly for
      /// the fallback.
      /// </summary>
      internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

      /// <summary>
      /// The coroutine returned by StartCoroutine. It is exposed as Current, so the code running
      /// this enumerator waits until that load has finished before calling MoveNext again.
      /// </summary>
      internal object CoroutineHandle;

      /// <summary>
      /// Set by Dispose. If it is true when a step ends, State stays -1 and the next MoveNext
      /// returns false.
      /// </summary>
      internal bool IsDisposed;

      /// <summary>
      /// State 0 starts the first load and state 1 checks its result. State 2 and -1 both fall to
      /// default and end the sequence.
      /// </summary>
      internal int State;

      private SpriteCallbackClosure closure;

      /// <summary>
      /// Loads the thumbnail of item EntryIndex; when none comes back, the placeholder item 999999 goes
      /// to the caller instead.
      /// </summary>
      public bool MoveNext() {
        // State is read, then set to -1 before branching, so a step that throws leaves the
        // enumerator finished rather than repeating the step.
        int previous = State;
        State = -1;
        switch (previous) {
          case 0:
            closure = new SpriteCallbackClosure();
            closure.LoadCompleted = OnLoaded;
            // The fallback below packs its key the same way; EntryIndex is the only argument that
            // varies.
            AssetHash = ResourceHandle.PackKeyLayoutD(30u, 11u, EntryIndex, 6u, 3u);
            // D6 pads to six digits, so EntryIndex 42 gives "item/item_thum_000042". Numbers above
            // 999999 print in full.
            AssetPath = "item/item_thum_" + EntryIndex.ToString("D6");
            closure.LoadedSprite = null;
            // The relay is passed here instead of OnLoaded, so a miss is recorded rather than
            // forwarded.
            CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHash, closure.RelaySpriteLoaded01));
            if (!IsDisposed) {
              State = 1;
            }
            // Returning true hands CoroutineHandle out as Current; state 1 runs only after that
            // load completes.
            return true;
          case 1:
            // A non-null sprite was already forwarded by the relay, so a hit simply ends the
            // sequence here.
            if (closure.LoadedSprite == null) {
              EntryIndex = 999999u;
              AssetHash = ResourceHandle.PackKeyLayoutD(30u, 11u, EntryIndex, 6u, 3u);
              AssetPath = "item/item_thum_" + EntryIndex.ToString("D6");
              // The path becomes "item/item_thum_999999". The fallback result goes straight to the
              // caller's callback, and nothing reads LoadedSprite after this; the next call lands
              // in default and returns false.
              CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetHash, closure.LoadCompleted));
              if (!IsDisposed) {
                State = 2;
              }
              return true;
            }
            return false;
          default:
            return false;
        }
      }

      /// <summary>
      /// Ends the sequence. Nothing here stops a load already started by StartCoroutine.
      /// </summary>
      public void Dispose() {
        IsDisposed = true;
        State = -1;
      }

      /// <summary>
      /// The enumerator cannot be restarted; another load needs a fresh instance with State 0.
      /// </summary>
      public void Reset() {
        throw new NotSupportedException();
      }

      /// <summary>
      /// Both Current implementations return the same handle, which is null before the first step.
      /// </summary>
      object IEnumerator.Current {
        get {
          return CoroutineHandle;
        }
      }

      object IEnumerator<object>.Current {
        get {
          return CoroutineHandle;
        }
      }
  }

  private sealed partial class AssetLoadEnumerator7 : IEnumerator, IDisposable, IEnumerator<object> {
    /// <summary>
    /// The packed key for the present thumbnail, built from EffectId with the same fixed arguments
    /// as the item thumbnails.
    /// </summary>
    internal ulong AssetKey;

    internal int EffectId;

    internal string AssetPath;

    /// <summary>
    /// Given to the loader unwrapped, so whatever it delivers reaches the caller. There is no miss
    /// check or fallback in this class.
    /// </summary>
    internal Action<ulong, ResourceHandle, Sprite> LoadCompleted;

    internal object CoroutineHandle;

    /// <summary>
    /// Set by Dispose. If it is set when step 0 ends, State stays -1 and the next MoveNext returns
    /// false.
    /// </summary>
    internal bool StopRequested;

    internal int State;

    object IEnumerator.Current {
      get {
        return CoroutineHandle;
      }
    }

    /// <summary>
    /// This runs in two steps. State 0 starts the load and yields its coroutine; state 1 ends once
    /// that load has finished.
    /// </summary>
    public bool MoveNext() {
      var step = State;
      State = -1;
      switch (step) {
        case 0:
          AssetKey = ResourceHandle.PackKeyLayoutD(30U, 11U, (uint)EffectId, 6U, 3U);
          // The "000" format pads to at least three digits: EffectId 7 gives
          // "item/present_thum_007" and 1234 gives "item/present_thum_1234".
          AssetPath = "item/present_thum_" + EffectId.ToString("000");
          CoroutineHandle = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetPath, AssetKey, LoadCompleted));
          if (!StopRequested) {
            State = 1;
          }

          return true;
        // Reached after the yielded load coroutine completes. No result is read here, because the
        // callback already received it.
        case 1:
          State = -1;
          break;
      }

      return false;
    }

      /// <summary>
      /// Ends the sequence like the holder's Dispose; the started load is not stopped here.
      /// </summary>
      public void Dispose() {
        StopRequested = true;
        State = -1;
      }

      /// <summary>
      /// Cannot be restarted; a new instance with State 0 is needed to load again.
      /// </summary>
      public void Reset() {
        throw new NotSupportedException();
      }

      object IEnumerator<object>.Current {
        get {
          return CoroutineHandle;
        }
      }
  }
}
