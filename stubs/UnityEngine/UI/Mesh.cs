// Stand-in for the Unity engine: the UI mesh (UIVertex, VertexHelper) and mesh effects (BaseMeshEffect, Shadow, Outline).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.UI
{
    /// <summary>A mesh under construction: vertices and the triangle index list.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }

        /// <summary>Adds vertices and the triangles over them (indices relative to the first added vertex).</summary>
        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
        {
            int start = m_Verts.Count;
            m_Verts.AddRange(verts);
            if (indices != null) foreach (int i in indices) m_Indices.Add(start + i);
        }

        /// <summary>Adds a stream of triangles: every three vertices make one.</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = m_Verts.Count;
            m_Verts.AddRange(verts);
            for (int i = start; i < m_Verts.Count; i++) m_Indices.Add(i);
        }

        /// <summary>Writes the mesh as a triangle stream: three vertices per triangle, shared vertices repeated.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }
    }

    /// <summary>A component that changes the mesh of the Graphic on its object.</summary>
    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>Draws a copy of the mesh in effectColor, offset by effectDistance, beneath it.</summary>
    public class Shadow : BaseMeshEffect
    {
        [SerializeField] protected Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] protected Vector2 m_EffectDistance = new Vector2(1f, -1f);

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }

        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; ++i)
            {
                UIVertex vt = verts[i];
                verts.Add(vt);
                vt.position = new Vector3(vt.position.x + x, vt.position.y + y, vt.position.z);
                Color32 c = color;
                c.a = (byte)(c.a * verts[i].color.a / 255);
                vt.color = c;
                verts[i] = vt;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            ApplyShadow(verts, m_EffectColor, 0, verts.Count, m_EffectDistance.x, m_EffectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }

    /// <summary>A shadow in the four diagonal directions.</summary>
    public class Outline : Shadow
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            int n = verts.Count;
            float x = m_EffectDistance.x, y = m_EffectDistance.y;
            ApplyShadow(verts, m_EffectColor, 0, n, x, y);
            ApplyShadow(verts, m_EffectColor, n, n * 2, x, -y);
            ApplyShadow(verts, m_EffectColor, n * 2, n * 3, -x, y);
            ApplyShadow(verts, m_EffectColor, n * 3, n * 4, -x, -y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
