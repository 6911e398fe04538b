/*
 * Builds a UI graphic's mesh as a fan of triangles around a center point, spanning an arc set by
 * Circumference at size Radius. OnPopulateMesh sizes the arrays and BuildPolygon fills their
 * positions, indices and texture coordinates; each vertex then gets the graphic's color before the
 * stream replaces the old mesh.
 */
using UnityEngine;
using UnityEngine.UI;

public class PolygonalImage : PolygonalUIBase {
    private void BuildPolygon(Vector3[] vertices, int[] triangles, Vector2[] uvs) {
        // The last slot is the fan center; all rim points come before it.
        int center = vertices.Length - 1;
        Vector2 uvCenter = Vector2.one / 2f;
        vertices[center] = Vector2.zero;
        vertices[center].z = base.transform.position.z;
        uvs[center] = uvCenter;
        // Rim angles run from 0 to 360 times Circumference: VertexCount 4 with Circumference 0.5
        // gives 45-degree steps and a half disc.
        float angleStep = 360f * Circumference / VertexCount;
        for (int n = 0; n < center; n++) {
            float angle = n * angleStep;
            int triangle = n * 3;
            vertices[n] = PolygonalUIBase.AngleToDirection(angle) * Radius;
            vertices[n].z = base.transform.position.z;
            triangles[triangle] = n % vertices.Length;
            triangles[triangle + 1] = center % vertices.Length;
            triangles[triangle + 2] = (n + 1) % vertices.Length;
            // Texture coordinates follow the unit direction, not Radius, so the texture fills its
            // square at any size.
            uvs[n] = uvCenter + PolygonalUIBase.AngleToDirection(angle) * 0.5f;
        }
    }
    protected override void OnPopulateMesh(VertexHelper vertexHelper) {
        // Keeps at least three sides and writes the clamped value back.
        VertexCount = Mathf.Max(VertexCount, 3);
        // One extra rim point closes the arc; one more is the center.
        Vector3[] vertices = new Vector3[VertexCount + 1 + 1];
        int[] triangles = new int[(VertexCount + 1) * 3];
        Vector2[] uvs = new Vector2[vertices.Length];
        BuildPolygon(vertices, triangles, uvs);
        System.Collections.Generic.List<UIVertex> stream = new System.Collections.Generic.List<UIVertex>();
        for (int n = 0; n < vertices.Length; n++) {
            UIVertex vertex;
            vertex = new UIVertex();
            vertex.position = vertices[n];
            vertex.color = color;
            vertex.uv0 = uvs[n];
            stream.Add(vertex);
        }
        vertexHelper.Clear();
        vertexHelper.AddUIVertexStream(stream, new System.Collections.Generic.List<int>(triangles));
    }
    public float Circumference {
        get {
            return m_Circumference;
        }
        protected set {
            m_Circumference = value;
        }
    }

    [SerializeField] private float m_Radius = 1f;
    [SerializeField, Range(0f, 1f)] private float m_Circumference = 1f;

    public float Radius {
        get {
            return m_Radius;
        }
        protected set {
            m_Radius = value;
        }
    }
}
