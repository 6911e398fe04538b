/*
 * Drives a character preview image on the owning BattleCutInHeal. Numbered Show and Hide methods
 * turn the owner's m_CharaRawImg on or off while giving it a render texture and a size, and
 * numbered SetCharaAlpha methods write a single fade value to the owner's m_CharaParentGroup.
 * CharaPreviewState reaches the owner through ParentSequence.owner, so both links must be set
 * before any call. All Show variants share one body, as do all Hide variants and all alpha
 * variants, so the numbers do not change behaviour and the visible result depends only on the
 * order the calls arrive in. Each Show or Hide also records the last preview object passed in.
 */
using UnityEngine;

public partial class BattleCutInHeal : BattleCutInBase
{
	private sealed partial class CharaPreviewIterator
	{
		/// <summary>
		/// Back-reference to the cut-in whose UI fields every state method writes. It must be
		/// non-null before any CharaPreviewState method runs, or the first dereference throws
		/// NullReferenceException.
		/// </summary>
		internal BattleCutInHeal owner;

		private sealed partial class CharaPreviewState
		{
			/// <summary>
			/// Link from the state to its iterator. Every method goes through ParentSequence.owner,
			/// so a null here fails the same way as a null owner.
			/// </summary>
			internal CharaPreviewIterator ParentSequence;
			/// <summary>
			/// Holds only the most recent previewObject given to a Show or Hide call. A later call
			/// replaces it, passing null clears it, and nothing in this class releases or destroys
			/// the object it replaced.
			/// </summary>
			internal GameObject PreviewObject;

			/// <summary>
			/// Makes the image visible, then swaps in the texture and resizes it. All three writes
			/// go to the one shared image, so whichever Show or Hide call runs last decides what is
			/// on screen.
			/// </summary>
			internal void ShowCharaImage1( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				// sizeDelta equals the on-screen size only when the rect's anchors meet at one
				// point. For example, size (512, 512) then gives a 512 by 512 image, while with
				// stretched anchors the same value is added to the anchored area instead.
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			/// <summary>
			/// Writes the fade value straight through, with no clamping or interpolation here. A
			/// fade-in is a series of calls made by the caller, such as 0, then 0.5, then 1, and
			/// the last value written stays until another alpha call.
			/// </summary>
			internal void SetCharaAlpha1( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void ShowCharaImage2( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage3( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage4( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha2( float alpha )
			{
				// m_CharaParentGroup is a different field from m_CharaRawImg. Show and Hide never
				// touch it, so an alpha set here carries over across later Show and Hide calls.
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// Deactivates the image but still assigns the texture, size and preview object. Those
			/// values sit on the inactive image until a later Show call overwrites all three.
			/// </summary>
			internal void HideCharaImage1( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				// Deactivating the image's GameObject hides it whatever alpha m_CharaParentGroup
				// holds, so a hide needs no alpha change beforehand.
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha3( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void HideCharaImage2( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha4( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha5( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha6( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void HideCharaImage3( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			/// <summary>
			/// Same single assignment as the other alpha variants. A run of consecutive alpha calls
			/// with no Show or Hide between them leaves the texture, size and PreviewObject
			/// untouched.
			/// </summary>
			internal void SetCharaAlpha7( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha8( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha9( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha10( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// When this follows a Hide, the texture and size passed here replace the ones the Hide
			/// left on the image, so the hidden values do not reach the screen through this call.
			/// </summary>
			internal void ShowCharaImage5( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void HideCharaImage4( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void HideCharaImage5( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage6( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage7( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage8( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha11( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void ShowCharaImage9( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha12( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void ShowCharaImage10( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha13( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha14( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha15( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha16( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha17( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// Calling a Hide twice in a row leaves the image inactive, and the second call simply
			/// overwrites the texture, size and preview object stored by the first.
			/// </summary>
			internal void HideCharaImage6( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage11( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha18( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void HideCharaImage7( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha19( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha20( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void HideCharaImage8( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha21( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// Calling Show while the image is already visible keeps it visible and swaps the
			/// texture and size in place. One preview can therefore replace another with no hidden
			/// frame in between.
			/// </summary>
			internal void ShowCharaImage12( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha22( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha23( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha24( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void HideCharaImage9( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void HideCharaImage10( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			/// <summary>
			/// The size vector is stored as given, and a zero component is not rejected here. With
			/// point anchors, a size of (0, 300) gives a rect of zero width, so nothing is drawn
			/// even though the image is active.
			/// </summary>
			internal void ShowCharaImage13( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha25( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void ShowCharaImage14( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage15( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha26( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha27( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// After this Hide, PreviewObject reports the object passed here even though the image
			/// is no longer drawn.
			/// </summary>
			internal void HideCharaImage11( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage16( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void HideCharaImage12( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha28( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha29( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// Follows the same visible-then-assign order as every other Show variant. A texture
			/// passed here is displayed at the size given in the same call.
			/// </summary>
			internal void ShowCharaImage17( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void HideCharaImage13( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(false);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void ShowCharaImage18( RenderTexture texture, GameObject previewObject, Vector2 size )
			{
				ParentSequence.owner.m_CharaRawImg.gameObject.SetActive(true);
				ParentSequence.owner.m_CharaRawImg.texture = texture;
				ParentSequence.owner.m_CharaRawImg.rectTransform.sizeDelta = size;
				PreviewObject = previewObject;
			}

			internal void SetCharaAlpha30( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha31( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha32( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha33( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha34( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha35( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			internal void SetCharaAlpha36( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}

			/// <summary>
			/// Alpha is a float written unchanged, so a value such as 1.2 or -0.1 reaches
			/// m_CharaParentGroup as is. Any limit on it comes from that field's own type, not from
			/// this method.
			/// </summary>
			internal void SetCharaAlpha37( float alpha )
			{
				ParentSequence.owner.m_CharaParentGroup.alpha = alpha;
			}
		}
	}
}
