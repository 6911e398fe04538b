// Stand-in for the engine-side UI plug-in that draws images split into colour and alpha textures
// (UnityEngine.UI.AlphaSplitImage and its atlas). Nothing is drawn: the image shows the atlas sprite
// picked by name, as an Image shows its sprite.
namespace UnityEngine.UI
{
    /// <summary>Sprites looked up by name.</summary>
    public class AlphaSplitAtlas : MonoBehaviour
    {
        [SerializeField] private Sprite[] m_Sprites = new Sprite[0];

        /// <summary>The first sprite with that name, or null.</summary>
        public Sprite GetSprite(string name) { return System.Array.Find(m_Sprites, s => s != null && s.name == name); }
    }

    public class AlphaSplitImage : Image
    {
        [SerializeField] private AlphaSplitAtlas m_Atlas;
        public AlphaSplitAtlas Atlas { get { return m_Atlas; } set { m_Atlas = value; } }

        /// <summary>Shows the atlas sprite of that name (none if missing), sized to it if asked.</summary>
        public void SetSprite(string spriteName, bool setNativeSize)
        {
            sprite = m_Atlas != null ? m_Atlas.GetSprite(spriteName) : null;
            if (setNativeSize) SetNativeSize();
        }
    }
}
