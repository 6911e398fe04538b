/*
 * Draws a shadow under a UI graphic's mesh by copying each triangle vertex, shifting and
 * recoloring the earlier copies, and appending the untouched originals so they draw on top.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShadow : UnityEngine.UI.BaseMeshEffect {

    private void ApplyShadowZeroAlloc(List<UIVertex> verts, int start, int end, float x, float y) {
		// end is read once, so vertices appended inside the loop are not shadowed again.
		for (int i = start, count = end; i < count; ++i)
		{
			var vertex = verts[i];
			verts.Add(vertex);
			
			Vector3 position = vertex.position;
			position.x += x;
			position.y += y;
			vertex.position = position;
			Color32 shadowColor = m_EffectColor;
			
			if (m_UseGraphicAlpha)
				shadowColor.a = (byte)(shadowColor.a * verts[i].color.a / 255);
			vertex.color = shadowColor;
			verts[i] = vertex;
		}
    }

    [SerializeField]
    private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
    [SerializeField]
    private Vector2 m_EffectDistance = Vector2.down * -3;
    [SerializeField]
    private bool m_UseGraphicAlpha = true;

    private void ApplyShadow(List<UIVertex> verts) { ApplyShadowZeroAlloc(verts, 0, verts.Count, m_EffectDistance.x, m_EffectDistance.y); }

    public override void ModifyMesh(UnityEngine.UI.VertexHelper vh) {
		
        if (!IsActive())
            return;
        
        var output = new List<UIVertex>();
        vh.GetUIVertexStream(output);
        ApplyShadow(output);
        vh.Clear();
        vh.AddUIVertexTriangleStream(output);
    }
}
