// Stand-in for the Unity engine: UnityEngine.UI graphics (Graphic, MaskableGraphic, Text, Image, RawImage).
// Nothing is drawn: each graphic keeps the state the game sets and reads back. A change that would
// redraw marks the graphic dirty; the mesh is built on demand by OnPopulateMesh and the graphic's
// mesh effects (Rebuild), as a canvas would before drawing.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Material m_Material;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public virtual Material material { get { return m_Material; } set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); } }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); } }

        /// <summary>True while the mesh (vertices) or the material must be rebuilt before the next draw.</summary>
        public bool verticesDirty { get; private set; } = true;
        public bool materialDirty { get; private set; } = true;
        public bool layoutDirty { get; private set; } = true;

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { layoutDirty = true; }
        public virtual void SetVerticesDirty() { verticesDirty = true; }
        public virtual void SetMaterialDirty() { materialDirty = true; }

        /// <summary>Sizes the rect to the graphic's natural size (the sprite's or texture's pixels).</summary>
        public virtual void SetNativeSize() { }

        /// <summary>Fills the mesh: by default one quad over the rect in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            RectTransform rt = rectTransform;
            Vector2 size = rt != null ? rt.sizeDelta : Vector2.zero;
            float x0 = -size.x / 2, y0 = -size.y / 2, x1 = size.x / 2, y1 = size.y / 2;
            Color32 c = color;
            vh.AddVert(new Vector3(x0, y0, 0), c, new Vector2(0, 0));
            vh.AddVert(new Vector3(x0, y1, 0), c, new Vector2(0, 1));
            vh.AddVert(new Vector3(x1, y1, 0), c, new Vector2(1, 1));
            vh.AddVert(new Vector3(x1, y0, 0), c, new Vector2(1, 0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>Builds the mesh as a canvas does before drawing: OnPopulateMesh, then every mesh
        /// effect on the object in order. Clears the dirty flags and keeps the result in canvasRenderer.</summary>
        public virtual void Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (var effect in GetComponents<BaseMeshEffect>())
                if (effect.enabled) effect.ModifyMesh(vh);
            var stream = new List<UIVertex>();
            vh.GetUIVertexStream(stream);
            canvasRenderer.SetVertices(stream);
            canvasRenderer.SetMaterial(material, mainTexture);
            verticesDirty = materialDirty = layoutDirty = false;
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = string.Empty;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;

        public virtual string text { get { return m_Text; } set { value = value ?? string.Empty; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetVerticesDirty(); } }
        public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public int resizeTextMinSize { get { return m_MinSize; } set { m_MinSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }

        // There is no font here: a glyph is taken as half the font size wide (full width for
        // characters beyond Latin, such as kana and kanji), a line as fontSize high; lines wrap
        // at the rect's width. Rich-text tags take no room.
        static float GlyphWidth(char c, int size) { return c < 0x2E80 ? size * 0.5f : size; }

        static string StripTags(string s)
        {
            return System.Text.RegularExpressions.Regex.Replace(s, "</?(b|i|size|color|material|quad)(=[^>]*)?>", string.Empty);
        }

        /// <summary>Width the text takes laid out on its own lines, unwrapped.</summary>
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0;
                foreach (string line in StripTags(m_Text).Split('\n'))
                {
                    float w = 0;
                    foreach (char c in line) w += GlyphWidth(c, m_FontSize);
                    widest = Math.Max(widest, w);
                }
                return widest;
            }
        }

        /// <summary>Height the text takes wrapped to the rect's width (when it wraps).</summary>
        public virtual float preferredHeight
        {
            get
            {
                RectTransform rt = rectTransform;
                float width = rt != null ? rt.sizeDelta.x : 0f;
                bool wrap = width > 0;
                int lines = 0;
                foreach (string line in StripTags(m_Text).Split('\n'))
                {
                    lines++;
                    if (!wrap) continue;
                    float w = 0;
                    foreach (char c in line)
                    {
                        float g = GlyphWidth(c, m_FontSize);
                        if (w > 0 && w + g > width) { lines++; w = 0; }
                        w += g;
                    }
                }
                return lines * (float)m_FontSize;
            }
        }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; SetVerticesDirty(); } }
        /// <summary>Part of a Filled image that shows, kept within 0..1.</summary>
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public override Texture mainTexture { get { return m_Sprite != null ? m_Sprite.texture : null; } }

        public override void SetNativeSize()
        {
            if (m_Sprite == null) return;
            RectTransform rt = rectTransform;
            if (rt == null) return;
            rt.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
            SetAllDirty();
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); } }
        public Rect uvRect { get { return m_UVRect; } set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture { get { return m_Texture; } }

        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            RectTransform rt = rectTransform;
            if (rt == null) return;
            rt.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
            SetAllDirty();
        }
    }
}
