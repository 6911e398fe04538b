// Stand-in for the Unity engine: Canvas, CanvasGroup, CanvasRenderer, GraphicRaycaster and the text enums.
// Nothing is drawn or hit-tested: these keep the state the game sets and reads back.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum VerticalWrapMode { Truncate, Overflow }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    /// <summary>Fades and blocks a whole subtree: Selectable.IsInteractable honours interactable here and in parents.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    /// <summary>Holds what a Graphic last built for drawing (Graphic.Rebuild).</summary>
    public sealed class CanvasRenderer : Component
    {
        readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        public int vertexCount { get { return m_Vertices.Count; } }
        public void SetVertices(List<UIVertex> vertices) { m_Vertices.Clear(); m_Vertices.AddRange(vertices); }
        public void GetVertices(List<UIVertex> result) { result.Clear(); result.AddRange(m_Vertices); }
        public Material material { get; private set; }
        public Texture texture { get; private set; }
        public void SetMaterial(Material material, Texture texture) { this.material = material; this.texture = texture; }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour { }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : BaseRaycaster { }
}
