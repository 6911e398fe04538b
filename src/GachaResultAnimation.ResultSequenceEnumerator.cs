using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class GachaResultAnimation : BaseMenu {
	private sealed partial class GachaIconLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
		private sealed partial class SpriteLoadClosure {
			/// <summary>
			/// Stores the loaded sprite in the owner's standSprites at SpriteIndex and appends
			/// cardId to resultCardIds. Nothing checks for an existing entry, so each completed
			/// load adds one id, in the order the loads finish.
			/// </summary>
			internal void OnSpriteLoaded01(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded02(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded03(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			/// <summary>
			/// Works like the stand-sprite callbacks but writes into kamonSprites; the numbered
			/// callbacks differ only in which of the two arrays they fill.
			/// </summary>
			internal void OnSpriteLoaded04(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded05(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded06(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded07(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded08(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded09(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded10(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded11(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded12(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded13(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded14(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void OnSpriteLoaded15(ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}
		}

		/// <summary>
		/// Holds SlotIndex and the loading enumerator so a texture callback can write into the
		/// owner's blurTextures at that slot.
		/// </summary>
		private sealed class BlurLoadClosure {
			internal int SlotIndex;

			internal GachaIconLoadEnumerator Owner2;

			/// <summary>
			/// Stores the rendered texture at SlotIndex and ignores source and size; the six
			/// numbered callbacks do the same thing.
			/// </summary>
			internal void OnTextureLoaded01(RenderTexture texture, GameObject source, Vector2 size) {
				Owner2.Owner.blurTextures[SlotIndex] = texture;
			}

			internal void OnTextureLoaded02(RenderTexture texture, GameObject source, Vector2 size) {
				Owner2.Owner.blurTextures[SlotIndex] = texture;
			}

			internal void OnTextureLoaded03(RenderTexture texture, GameObject source, Vector2 size) {
				Owner2.Owner.blurTextures[SlotIndex] = texture;
			}

			internal void OnTextureLoaded04(RenderTexture texture, GameObject source, Vector2 size) {
				Owner2.Owner.blurTextures[SlotIndex] = texture;
			}

			internal void OnTextureLoaded05(RenderTexture texture, GameObject source, Vector2 size) {
				Owner2.Owner.blurTextures[SlotIndex] = texture;
			}

			internal void OnTextureLoaded06(RenderTexture texture, GameObject source, Vector2 size) {
				Owner2.Owner.blurTextures[SlotIndex] = texture;
			}
		}
	}

	private sealed partial class ResultSequenceEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
		internal string AnimatorKey;

		internal CharacterMaster DetailRecord;

		internal GachaResultAnimation Owner;

		internal object CurrentValue;

		internal bool IsDisposed;

		/// <summary>
		/// Resume point of MoveNext: 0 starts, 1 sets up rarity, 2 follows the portrait load, 3
		/// follows the fade-in, and 4 polls the animator. -1 or any other value ends the sequence.
		/// </summary>
		internal int State;

		/// <summary>
		/// Shared with the fade-in callback; it holds the card record resolved in state 0 and a
		/// reference back to this enumerator.
		/// </summary>
		private RevealCallbacks revealCallbacks;

		object IEnumerator<object>.Current {
			get { return CurrentValue; }
		}

		object IEnumerator.Current {
			get { return CurrentValue; }
		}

		public void Reset() {
			throw new NotSupportedException();
		}

		public bool MoveNext() {
			int state = State;
			// Set to -1 before a step runs, so if the step throws or returns without advancing,
			// the next call falls to the default case and returns false.
			State = -1;
			switch (state) {
			case 0:
				// With no pulled ids there is nothing to reveal; otherwise only the first id
				// drives this sequence.
				if (Owner.resultCharacterIds.Count == 0)
					return false;
				revealCallbacks = new RevealCallbacks();
				revealCallbacks.Enumerator = this;
				Owner.lastPlayedStateHash = 0;
				revealCallbacks.Busho = MasterTable<CardMaster>.Get(Owner.resultCharacterIds[0].ToString());
				if (revealCallbacks.Busho == null)
					return false;
				// Only cards with rarity 5 get the stand voice before the reveal.
				if (revealCallbacks.Busho.CardRare == 5)
					Owner.ApplyStandVoice(revealCallbacks.Busho);
				// Yielding null resumes the coroutine on the next frame.
				CurrentValue = null;
				// State advances only while IsDisposed is false; otherwise it stays -1 and the
				// next call ends the sequence.
				if (!IsDisposed)
					State = 1;
				return true;
			case 1:
				AnimatorKey = Owner.GetRarityKey(revealCallbacks.Busho.CardRare);
				Owner.m_GachaResultAnimator.SetBool(AnimatorKey, true);

				// Turns on one icon per rarity level. For CardRare 3, CardRare - 1 is 2, so icons
				// 0, 1 and 2 are active and the rest are off.
				for (int j = 0; j < Owner.m_RareIcons.Length; j++)
					Owner.m_RareIcons[j].SetActive(revealCallbacks.Busho.CardRare - 1 >= j);

				DetailRecord = MasterTable<CharacterMaster>.Get(revealCallbacks.Busho.CharaId.ToString());
				// If the character record is missing, the portrait load is skipped and the fade-in
				// starts in this same call.
				if (DetailRecord != null) {
					// Yields the loading coroutine, so the fade-in waits until the portrait images
					// are loaded.
					CurrentValue = Owner.LoadBushoImages(0, DetailRecord.UnionId);
					if (!IsDisposed)
						State = 2;
					return true;
				}
				return StartFadeIn();
			case 2:
				return StartFadeIn();
			case 3:
				Owner.isReady = false;
				// Records the hash that WaitForAnimationState checks against animator layer 0.
				Owner.lastPlayedStateHash = ResultHash;
				return WaitForAnimationState();
			case 4:
				// Keeps polling one frame at a time until isReady is set. Because the flag is read
				// on the call after it is set, at least one extra frame passes before playState
				// becomes END.
				if (!Owner.isReady)
					return WaitForAnimationState();
				Owner.playState = AnimationPhase.END;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Enables the animator only here, after the rarity bool is set, then yields the fade-in
		/// with OnFadeInEnd as its completion callback.
		/// </summary>
		private bool StartFadeIn() {
			Owner.m_GachaResultAnimator.enabled = true;
			CurrentValue = ScreenManager.FadeIn(new Action(revealCallbacks.OnFadeInEnd));
			if (!IsDisposed)
				State = 3;
			return true;
		}

		/// <summary>
		/// Sets isReady once layer 0 is in the recorded state, then yields a frame and moves to
		/// state 4 either way.
		/// </summary>
		private bool WaitForAnimationState() {
			if (Owner.IsStateInProgress(Owner.lastPlayedStateHash, 0))
				Owner.isReady = true;
			CurrentValue = null;
			if (!IsDisposed)
				State = 4;
			return true;
		}

		public void Dispose() {
			IsDisposed = false;
			// With State at -1, any later MoveNext returns false.
			State = -1;
		}
	}
}
