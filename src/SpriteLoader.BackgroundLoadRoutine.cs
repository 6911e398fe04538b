/*
 * Loads a card thumbnail sprite for Index as a hand-driven coroutine whose integer State selects
 * the next step. The first step builds a key and path from Index, then starts the load through the
 * resource manager's coroutine runner. A CallbackRelay passes the caller's callback only a
 * non-null sprite and keeps the result, so the second step can retry with Index 1 when a
 * non-downloaded load gave null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader {
	private sealed partial class BackgroundLoadRoutine : IEnumerator, IDisposable, IEnumerator<object> {
		[DebuggerHidden]
		public BackgroundLoadRoutine() {
		}

		object IEnumerator<object>.Current {
			[DebuggerHidden]
			get {
				return Current;
			}
		}

		object IEnumerator.Current {
			[DebuggerHidden]
			get {
				return Current;
			}
		}

		public bool MoveNext() {
			uint num = (uint)State;
			// State is cleared first, so a step that throws or gets disposed ends the routine, and
			// later calls return false.
			State = -1;
			switch (num) {
			case 0u:
			{
				captureContext = new CallbackRelay();
				captureContext.owner = this;
				captureContext.onLoaded = OnLoaded;
				AssetId = 0uL;
				AssetId = ResourceHandle.PackKeyLayoutD(10u, 0u, Index, 6u, 3u);
				// Index is padded to nine digits, so 42 becomes "ca_btl_thum_000000042".
				AssetPath = "card_btl_thum/ca_btl_thum_" + Index.ToString("000000000");
				if (ResourceManager.loadType == ResourceManager.LoadSource.Downloaded) {
					string p = AssetPath;
					string el = string.Empty;
					ResolveDownloadPaths(AssetPath, ref p, ref el);
					// For downloaded content, a missing file switches to Index 1 before any load
					// starts.
					if (!ResourceManager.IsFileExists(p, AssetId, el)) {
						Index = 1u;
						AssetId = ResourceHandle.PackKeyLayoutD(10u, 0u, Index, 6u, 3u);
						AssetPath = "card_btl_thum/ca_btl_thum_" + Index.ToString("000000000");
					}
				}
				captureContext.sprite = null;
				Current = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.RelaySprite9));
				// A disposal during StartCoroutine leaves State at -1, so the next MoveNext
				// returns false.
				if (!IsDisposed) {
					State = 1;
				}
				return true;
			}
			case 1u:
				// Other sources are only checked after the load, through the sprite the relay
				// kept.
				if (ResourceManager.loadType != ResourceManager.LoadSource.Downloaded && captureContext.sprite == null) {
					Index = 1u;
					AssetId = ResourceHandle.PackKeyLayoutD(10u, 0u, Index, 6u, 3u);
					AssetPath = "card_btl_thum/ca_btl_thum_" + Index.ToString("000000000");
					Current = ResourceManagerInstance.StartCoroutine(LoadSpriteByHandleKey(AssetPath, AssetId, captureContext.onLoaded));
					if (!IsDisposed) {
						State = 2;
					}
					return true;
				}
				break;
			case 2u:
				break;
			default:
				return false;
			}
			State = -1;
			return false;
		}

		[DebuggerHidden]
		public void Dispose() {
			// Any later MoveNext call falls to the default case and returns false.
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Holds the caller's callback and the sprite of the first load, so step 1 can fall back.
		/// </summary>
		private sealed class CallbackRelay {
			internal BackgroundLoadRoutine owner;

			internal Action<ulong, ResourceHandle, Sprite> onLoaded;

			internal Sprite sprite;

			internal void RelaySprite9(ulong key, ResourceHandle handle, Sprite loaded) {
				// Only a real sprite is forwarded; a null is still kept for the fallback check.
				if (loaded != null) {
					onLoaded(key, handle, loaded);
				}
				sprite = loaded;
			}
		}
	}
}
