/*
 * Loads a mini standing card sprite for ChapterId as a two-step coroutine, falling back to chapter
 * 1 when the first load yields no sprite. CallbackClosure records the first result so the next
 * MoveNext can decide whether to retry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader {
	private sealed partial class SpriteLoadEnumerator4 : IEnumerator, IDisposable, IEnumerator<object> {
		object IEnumerator<object>.Current {
			[System.Diagnostics.DebuggerHidden]
			get {
				return CurrentValue;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public SpriteLoadEnumerator4() {
		}

		public bool MoveNext() {
			int currentState = state;
			// Clearing state first means a step that throws ends iteration.
			state = -1;
			switch (currentState) {
			case 0:
				Closure = new CallbackClosure();
				Closure.owner = this;
				Closure.OnLoaded = OnLoaded;
				AssetKey2 = 0uL;
				AssetKey2 = ResourceHandle.PackKeyLayoutD(25u, 6u, ChapterId, 6u, 3u);
				// The id is zero-padded to seven digits, so 42 becomes ca_stand_mini_0000042.
				AssetKey = "card_stand/ca_stand_mini_" + ChapterId.ToString("0000000");
				Closure.LoadedSprite = null;
				CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, Closure.HandleSpriteLoaded03));
				// If disposed, state stays -1 and the next MoveNext returns false.
				if (!IsDisposed) {
					state = 1;
				}
				return true;
			case 1:
				// LoadedSprite is set by HandleSpriteLoaded03 during the first load.
				if ((UnityEngine.Object)Closure.LoadedSprite == (UnityEngine.Object)null) {
					ChapterId = 1u;
					AssetKey2 = ResourceHandle.PackKeyLayoutD(25u, 6u, ChapterId, 6u, 3u);
					AssetKey = "card_stand/ca_stand_mini_" + ChapterId.ToString("0000000");
					// The callback is passed directly, so this result never updates LoadedSprite
					// and state 2 just ends.
					CurrentValue = SpriteLoader.ResourceManagerInstance.StartCoroutine(SpriteLoader.LoadSpriteByHandleKey(AssetKey, AssetKey2, Closure.OnLoaded));
					if (!IsDisposed) {
						state = 2;
					}
					return true;
				}
				break;
			}
			state = -1;
			return false;
		}

		object IEnumerator.Current {
			get {
				return CurrentValue;
			}
		}

		void IEnumerator.Reset() => Reset42();

		/// <summary>
		/// Holds the caller's callback and the sprite of the first load, so step 1 can fall back.
		/// </summary>
		private sealed class CallbackClosure {
			internal SpriteLoadEnumerator4 owner;

			internal Action<ulong, ResourceHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;

			internal void HandleSpriteLoaded03(ulong key, ResourceHandle handle, Sprite sprite) {
				// The caller hears only of non-null sprites, but null is still recorded for the
				// fallback check.
				if (sprite != null) {
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}
}
