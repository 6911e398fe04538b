/*
 * Tints a UI graphic's mesh with a gradient each time Unity rebuilds it. ModifyMesh expands the
 * mesh into a triangle vertex list, and ModifyVertices recolors each vertex by its position within
 * the mesh bounds. The list is then written back in place of the original geometry. The color
 * fields and direction are read on every rebuild, so changes to them show after Refresh.
 */
namespace UiEffect
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    [AddComponentMenu("UI/Effects/Gradient Color")]
    [RequireComponent(typeof(Graphic))]
    public class GradientColor : BaseMeshEffect
    {
        public GradientDirection direction = GradientDirection.Both;
        public Color colorTop = Color.white;
        public Color colorBottom = Color.black;
        public Color colorLeft = Color.red;
        public Color colorRight = Color.blue;

        /// <summary>
        /// Marks the vertices dirty so Unity calls ModifyMesh again with the current field values.
        /// </summary>
        public void Refresh() { if (graphic != null) graphic.SetVerticesDirty(); }

        public override void ModifyMesh(VertexHelper vertexHelper)
        {
            if (!IsActive())
            {
                return;
            }

            List<UIVertex> vertexList = new List<UIVertex>();
            vertexHelper.GetUIVertexStream(vertexList);
            ModifyVertices(vertexList);
            // Clearing must come after the stream is read; the triangle list then replaces the
            // indexed mesh.
            vertexHelper.Clear();
            vertexHelper.AddUIVertexTriangleStream(vertexList);
        }

        public void ModifyVertices(List<UIVertex> vertexList)
        {
            if (!IsActive() || vertexList == null || vertexList.Count == 0)
            {
                return;
            }

            // The bounds start at zero, so they always include the local origin: x values from 10
            // to 50 give xMin 0 and width 50.
            float xMax = 0f;
            float yMax = 0f;
            float xMin = 0f;
            float yMin = 0f;
            for (int i = 0; i < vertexList.Count; i++)
            {
                UIVertex vert = vertexList[i];
                xMax = Mathf.Max(xMax, vert.position.x);
                yMax = Mathf.Max(yMax, vert.position.y);
                xMin = Mathf.Min(xMin, vert.position.x);
                yMin = Mathf.Min(yMin, vert.position.y);
            }

            float width = xMax - xMin;
            float height = yMax - yMin;
            UIVertex v = vertexList[0];
            for (int i = 0; i < vertexList.Count; i++)
            {
                v = vertexList[i];

                byte oldAlpha = v.color.a;
                Color oldColor = v.color;
                // This is the fraction of the height above the bottom. Color.Lerp clamps it to
                // 0..1, so the bottom edge gets colorBottom and the top edge gets colorTop.
                Color newBottomColor = Color.Lerp(colorBottom, colorTop, (v.position.y
                    - yMin) / height);
                Color newLeftColor = Color.Lerp(colorLeft, colorRight, (v.position.x
                    - xMin) / width);
                switch (direction)
                {
                    case GradientDirection.Both:
                        // Color multiplication works per channel, so the tints darken the existing
                        // vertex color rather than replace it.
                        v.color = oldColor * newBottomColor * newLeftColor;
                        break;
                    case GradientDirection.Vertical:
                        v.color = oldColor * newBottomColor;
                        break;
                    case GradientDirection.Horizontal:
                        v.color = oldColor * newLeftColor;
                        break;
                }

                // Restores the original byte alpha, so the gradient never changes transparency.
                v.color.a = oldAlpha;
                vertexList[i] = v;
            }
        }

        public enum GradientDirection
        {
            Vertical = 0,
            Horizontal = 1,
            Both = 2,
        }
    }
}
