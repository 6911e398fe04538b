/*
 * Gives the background-announce iterator its fields and the object that its load callbacks write
 * into. Each sprite callback, whatever its name, passes only the key and sprite to one handler,
 * which keeps the sprite and records the key in the owner's m_uKetList. Each blur callback passes
 * only the texture to one handler, which puts it on the owner's m_BackBlurImg. The handle, target
 * and size arguments are never read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state of EventAnnounce.AnnounceIterator (the hand-written form of the background load with
/// its blurred copy) and the scope its load callbacks write into.
/// </summary>
public partial class EventAnnounce
{
	private sealed partial class AnnounceIterator
	{
		internal EventAnnounce Owner;
		internal int state;
		/// <summary>
		/// The value last yielded, returned through IEnumerator.Current.
		/// </summary>
		internal object current;
		internal bool IsStopped;
		internal ImageCallbackScope Result;

		object IEnumerator.Current { get { return current; } }

		/// <summary>
		/// Receives the loaded background sprite (kept for the next step and released on exit) and
		/// the blurred render of it (shown on the blurred background image).
		/// </summary>
		internal sealed class ImageCallbackScope
		{
			/// <summary>
			/// The iterator whose Owner the handlers write into; it must be set before any callback
			/// runs.
			/// </summary>
			internal AnnounceIterator Parent;
			/// <summary>
			/// Holds only the latest sprite; each sprite callback overwrites it.
			/// </summary>
			internal Sprite LoadedSprite;

			private void OnSprite(ulong key, Sprite sprite)
			{
				LoadedSprite = sprite;
				// The key is recorded only when the owner's list exists; the sprite is kept either
				// way.
				if (Parent.Owner.m_uKetList != null)
				{
					Parent.Owner.m_uKetList.Add(key);
				}
			}

			private void OnBlur(RenderTexture texture)
			{
				// Replaces whatever texture the blurred image showed; the previous texture is not
				// released here.
				Parent.Owner.m_BackBlurImg.texture = texture;
			}

			/// <summary>
			/// These nine callbacks differ only in name, and so do the blur callbacks after them.
			/// </summary>
			internal void ApplyBackSprite02(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackSprite03(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackSprite04(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackSprite08(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackSprite09(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackSprite13(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackSprite14(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void HandleSpriteLoadedD(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void HandleSpriteLoadedF(ulong key, ResourceHandle handle, Sprite sprite) { OnSprite(key, sprite); }
			internal void ApplyBackBlur01(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur04(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur08(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur09(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur12(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur14(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur19(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur21(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
			internal void ApplyBackBlur23(RenderTexture texture, GameObject target, Vector2 size) { OnBlur(texture); }
		}
	}
}
