/*
 * Renders the character into a texture shown on a raw image, hides the real character, then slides
 * the group left while fading it out, and finally disposes the texture object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class BattleCutInHeal : BattleCutInBase {

	public IEnumerator Show(){
		GameObject texObj = null;
		RenderTextureCreate.CreateRenderTexture(m_Chara.gameObject, (tex, obj, size) => {
			m_CharaRawImg.gameObject.SetActive(true);
			m_CharaRawImg.texture = tex;
			m_CharaRawImg.rectTransform.sizeDelta = size;
			texObj = obj;
		}, null);
		// Waits at least one frame, then until the callback assigns texObj.
		do { yield return null; } while(texObj == null);

		m_Chara.Hide(null, null);

		#region // * アニメーション開始 * //
		StartCoroutine(Move(m_CharaParentGroup.gameObject,
							new Vector3(0f, 0f, 0f),
							new Vector3(-302.5f, 0f, 0f),
							0.5f));
		// Move is not awaited, but both it and the fade last 0.5s, so they finish together.
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.5f, val =>
				m_CharaParentGroup.alpha = val, null));
		#endregion 

		/* レンダーテクスチャ破棄 */
		HideCharaRenderTex(texObj);
	}
}
