/*
 * Part of the nested enumerator that loads gacha result icons for the owning menu. The
 * current-value getters all hand back the same current field, the Reset variants reject rewinding,
 * and Dispose2 flags the enumerator as finished. The nested SpriteLoadClosure binds one slot index
 * to the enumerator. Its callbacks put a loaded sprite into the owner's standSprites or
 * kamonSprites array at that slot, then add the card id to the owner's resultCardIds list.
 */
#define ENABLE_LOG
#define ENABLE_PROFILE
using UnityEngine;
using System;

public partial class GachaResultAnimation :  BaseMenu
{
	private sealed partial class GachaIconLoadEnumerator
	{
		/// <summary>
		/// All four getters return the same current field, the value the enumerator last produced.
		/// None of them advance it or change its state.
		/// </summary>
		private object GetCurrentObject () {
			return current;
		}

		/// <summary>
		/// Every Reset variant throws NotSupportedException, so a restarted load needs a new
		/// enumerator instance rather than a rewind.
		/// </summary>
		public void Reset3 () {
			throw new NotSupportedException();
		}

		private object GetCurrentValue () {
			return current;
		}

		public void Dispose2 () {
			// Dispose2 does not release sprites already stored on the owner. It only sets disposed
			// and moves State to -1.
			disposed = true;
			State = -1;
		}

		private object GetCurrentSprite () {
			return current;
		}

		public void ResetMissionLoad () {
			throw new NotSupportedException();
		}

		private object GetCurrentResult () {
			return current;
		}

		public void ResetBlurLoad () {
			throw new NotSupportedException();
		}

		public void ResetCardLoad () {
			throw new NotSupportedException();
		}

		private sealed partial class SpriteLoadClosure
		{
			/// <summary>
			/// This is the slot in the owner's sprite arrays that every callback on this closure
			/// writes to. It must be below the array length, or the store throws
			/// IndexOutOfRangeException.
			/// </summary>
			internal int SpriteIndex;
			internal GachaIconLoadEnumerator Iterator;

			/// <summary>
			/// The handle argument is ignored. The card id is appended only after the sprite store
			/// succeeds, so an out-of-range SpriteIndex leaves resultCardIds unchanged.
			/// </summary>
			internal void StoreMainSprite1 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			/// <summary>
			/// Alt callbacks write kamonSprites instead of standSprites. If a main and an alt
			/// callback both fire for card 42 at slot 0, resultCardIds receives 42 twice.
			/// </summary>
			internal void StoreAltSprite1 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite2 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite3 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite2 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite4 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite3 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite4 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite5 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite5 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite6 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite6 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite7 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite7 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite8 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreMainSprite8 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite9 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			internal void StoreAltSprite10 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.kamonSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}

			/// <summary>
			/// Like the other numbered variants, this overwrites any sprite already in its slot, so
			/// the last callback to fire for an index wins.
			/// </summary>
			internal void StoreMainSprite9 (ulong cardId, ResourceHandle handle, Sprite sprite) {
				Iterator.Owner.standSprites[SpriteIndex] = sprite;
				Iterator.Owner.resultCardIds.Add(cardId);
			}
		}
	}
}
