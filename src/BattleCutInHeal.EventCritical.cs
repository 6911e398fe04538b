/*
 * Shows a render-texture snapshot of the character in place of the live model, then fades the
 * group out and passes the snapshot object to HideCharaRenderTex.
 */
using System.Collections;
using UnityEngine;

public partial class BattleCutInHeal : BattleCutInBase
{
    private IEnumerator EventCritical()
    {
        GameObject cacheObject = null;
        RenderTextureCreate.CreateRenderTexture(m_Chara.gameObject, delegate(RenderTexture rt, GameObject obj, Vector2 imgSize)
        {
            m_CharaRawImg.gameObject.SetActive(true);
            m_CharaRawImg.texture = rt;
            m_CharaRawImg.rectTransform.sizeDelta = imgSize;
            cacheObject = obj;
        }, null);
        // The one-frame wait lets the callback set cacheObject; if it is still null, the character
        // is neither hidden nor faded.
        yield return null;
        if (cacheObject != null)
        {
            m_Chara.Hide();
            // Fades the parent group's alpha from 1 to 0.
            yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.2f, delegate(float value)
            {
                m_CharaParentGroup.alpha = value;
            }));
            HideCharaRenderTex(cacheObject);
        }
        yield break;
    }
}
