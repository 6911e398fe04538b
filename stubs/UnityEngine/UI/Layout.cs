// Stand-in for the Unity engine: UI layout (layout groups, LayoutElement, LayoutRebuilder).
// A layout group places its active children from the top left corner of its rect, as the engine's
// groups do with their default upper-left alignment and no padding: a grid fills rows of cellSize
// cells, a horizontal group puts children side by side at their own widths. Layout runs when
// LayoutRebuilder is asked (there is no end of frame to defer it to).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        /// <summary>Places the active children of this group.</summary>
        public abstract void SetLayout();

        protected List<RectTransform> ActiveChildren()
        {
            var list = new List<RectTransform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i) as RectTransform;
                if (child != null && child.gameObject.activeSelf) list.Add(child);
            }
            return list;
        }

        // Puts a child's top left corner at (left, top) of this group's rect.
        protected static void Place(RectTransform child, float left, float top)
        {
            Rect r = child.rect;
            child.anchoredPosition = new Vector2(left - r.xMin, top - r.yMax);
        }

        protected Rect GroupRect { get { return ((RectTransform)transform).rect; } }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] private float m_Spacing;
        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void SetLayout()
        {
            Rect g = GroupRect;
            float x = g.xMin;
            foreach (RectTransform child in ActiveChildren())
            {
                Place(child, x, g.yMax);
                x += child.rect.width + spacing;
            }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] private Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] private Vector2 m_Spacing = Vector2.zero;
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }

        /// <summary>Rows as wide as the group's rect allows (at least one cell), filled left to right, top down.</summary>
        public override void SetLayout()
        {
            Rect g = GroupRect;
            float pitchX = m_CellSize.x + m_Spacing.x, pitchY = m_CellSize.y + m_Spacing.y;
            int columns = pitchX > 0 ? Mathf.Max(1, Mathf.FloorToInt((g.width + m_Spacing.x) / pitchX)) : 1;
            var children = ActiveChildren();
            for (int i = 0; i < children.Count; i++)
            {
                children[i].sizeDelta = m_CellSize;
                Place(children[i], g.xMin + (i % columns) * pitchX, g.yMax - (i / columns) * pitchY);
            }
        }
    }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField] private float m_MinHeight = -1f;
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; } }
    }

    public static class LayoutRebuilder
    {
        /// <summary>Lays out every layout group in the rect and under it, parents before children.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            foreach (LayoutGroup group in layoutRoot.GetComponentsInChildren<LayoutGroup>())
                if (group.enabled) group.SetLayout();
        }

        /// <summary>Marks the rect for layout; with no frame end to wait for, it is laid out at once.</summary>
        public static void MarkLayoutForRebuild(RectTransform rect) { ForceRebuildLayoutImmediate(rect); }
    }
}
