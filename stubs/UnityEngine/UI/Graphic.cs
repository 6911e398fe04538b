// Stand-in for the Unity engine: UnityEngine.UI graphics (Graphic, MaskableGraphic, Text, Image, RawImage).
// Nothing is drawn: each graphic keeps the state the game sets and reads back. No canvas builds
// meshes here, so OnPopulateMesh and the mesh effects are not run and marking a graphic dirty
// (for a redraw) has nothing to do.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Material m_Material;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual Material material { get { return m_Material; } set { m_Material = value; } }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual void SetAllDirty() { }
        public virtual void SetVerticesDirty() { }

        /// <summary>Sizes the rect to the graphic's natural size (the sprite's or texture's pixels).</summary>
        public virtual void SetNativeSize() { }

        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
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

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; } }
        public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; } }
        public int resizeTextMinSize { get { return m_MinSize; } set { m_MinSize = value; } }
        public int resizeTextMaxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
        public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; } }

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
                float width = rt != null ? rt.rect.width : 0f;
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

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; } }
        /// <summary>Part of a Filled image that shows, kept within 0..1.</summary>
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        public override void SetNativeSize()
        {
            if (m_Sprite == null) return;
            RectTransform rt = rectTransform;
            if (rt == null) return;
            rt.sizeDelta = new Vector2(m_Sprite.rect.width, m_Sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }

        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            RectTransform rt = rectTransform;
            if (rt == null) return;
            rt.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
        }
    }
}
