/*
 * Holds the state behind portrait loading for the story menu: an enumerator shell tied to the
 * owning menu, and a closure that receives finished sprite loads. Each of the closure's nineteen
 * callbacks does the same three steps. It stores the sprite as the Portrait of the character entry
 * for CharaId, passes the sprite to the optional OnLoaded callback, then records the load key in
 * the menu's m_uKeyList. Results reach the menu through the shared Owner chain, from closure to
 * iterator to menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuStoryCorrelation : BaseMenu
{
	private sealed partial class ImageLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The menu whose m_CharaDataDic and m_uKeyList the sprite callbacks update; it is read
		/// through the closure's Owner.Owner chain, so it must be set before any load completes.
		/// </summary>
		internal MenuStoryCorrelation Owner;
		/// <summary>
		/// Returned by both the generic and non-generic Current properties; nothing in this class
		/// assigns it.
		/// </summary>
		internal object Current;

		/// <summary>
		/// Always reports no further element, so iterating this object, or running it as a
		/// coroutine, finishes at the first step without yielding.
		/// </summary>
		bool IEnumerator.MoveNext() { return false; }
		/// <summary>
		/// Restarting is not supported; calling Reset through IEnumerator always throws
		/// NotSupportedException.
		/// </summary>
		void IEnumerator.Reset() { throw new NotSupportedException(); }
		/// <summary>
		/// No resources are held here, so disposal does nothing.
		/// </summary>
		void IDisposable.Dispose() { }
		object IEnumerator.Current { get { return Current; } }
		object IEnumerator<object>.Current { get { return Current; } }

		private sealed partial class SpriteLoadClosure
		{
			/// <summary>
			/// The iterator that links this closure back to the menu whose data the callbacks
			/// change.
			/// </summary>
			internal ImageLoadIterator Owner;
			/// <summary>
			/// Key used in the menu's m_CharaDataDic to pick the entry whose Portrait each callback
			/// sets.
			/// </summary>
			internal uint CharaId;
			/// <summary>
			/// Optional; when null, the callbacks still store the portrait and record the key.
			/// </summary>
			internal Action<Sprite> OnLoaded;

			/// <summary>
			/// The Portrait is set before OnLoaded runs, so the callback already sees the new
			/// sprite in the character data. The key is added last, so if OnLoaded throws, this key
			/// is not recorded in m_uKeyList.
			/// </summary>
			internal void OnSpriteLoaded1(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// Same body as OnSpriteLoaded1, as are all variants up to OnSpriteLoaded19. A change
			/// to how portraits are stored or keys recorded has to be repeated in every one of them
			/// to keep them consistent.
			/// </summary>
			internal void OnSpriteLoaded2(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded3(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded4(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded5(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded6(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded7(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded8(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded9(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded10(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded11(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded12(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded13(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded14(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded15(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded16(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded17(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			internal void OnSpriteLoaded18(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}

			/// <summary>
			/// The last variant. It adds its key to m_uKeyList like the others, so every completed
			/// load is recorded once per callback call.
			/// </summary>
			internal void OnSpriteLoaded19(ulong key, ResourceHandle handle, Sprite sprite)
			{
				Owner.Owner.m_CharaDataDic[CharaId].Portrait = sprite;
				if (OnLoaded != null)
				{
					OnLoaded(sprite);
				}
				Owner.Owner.m_uKeyList.Add(key);
			}
		}
	}
}
