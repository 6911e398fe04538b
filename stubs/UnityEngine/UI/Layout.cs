// Stand-in for the Unity engine: UI layout (layout groups, LayoutElement, LayoutRebuilder).
// A layout group places its active children from the group's top left corner, each child taken
// as anchored there with its pivot at its centre: a grid fills rows of cellSize cells, a horizontal
// group puts children side by side at their own widths. Layout runs when LayoutRebuilder is asked
// (there is no end of frame to defer it to).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        /// <summary>Places the active children of this group.</summary>
        public abstract void SetLayout();

        protected System.Collections.Generic.List<RectTransform> ActiveChildren()
        {
            var list = new System.Collections.Generic.List<RectTransform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i) as RectTransform;
                if (child != null && child.gameObject.activeSelf) list.Add(child);
            }
            return list;
        }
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
            float x = 0f;
            foreach (RectTransform child in ActiveChildren())
            {
                Vector2 size = child.sizeDelta;
                child.anchoredPosition = new Vector2(x + size.x / 2f, -size.y / 2f);
                x += size.x + spacing;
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
            var rect = transform as RectTransform;
            float width = rect != null ? rect.sizeDelta.x : 0f;
            float pitchX = m_CellSize.x + m_Spacing.x, pitchY = m_CellSize.y + m_Spacing.y;
            int columns = pitchX > 0 ? Mathf.Max(1, Mathf.FloorToInt((width + m_Spacing.x) / pitchX)) : 1;
            var children = ActiveChildren();
            for (int i = 0; i < children.Count; i++)
            {
                children[i].sizeDelta = m_CellSize;
                children[i].anchoredPosition = new Vector2((i % columns) * pitchX + m_CellSize.x / 2f, -((i / columns) * pitchY + m_CellSize.y / 2f));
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
