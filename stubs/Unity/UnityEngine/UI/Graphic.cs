// Stand-in for UnityEngine.UI's graphics (Unity's engine is not available here): they keep what
// they would draw, and the screen print shows their text and sprite.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [SerializeField] internal Color m_Color = Color.white;
        [SerializeField] internal Material m_Material;
        public bool raycastTarget = true;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            // A graphic with no material makes its own new one, whereas Unity returns one shared
            // default UI material.
            get { return m_Material ?? (m_Material = new Material { name = "Default UI Material" }); }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        // what the screen print shows of it
        internal virtual string ScreenLabel
        {
            get { return null; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled,
        }

        [SerializeField] internal Sprite m_Sprite;
        public Type type;
        public float fillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        /// <summary>
        /// This does nothing, whereas Unity resizes the rect to the sprite's size.
        /// </summary>
        public void SetNativeSize()
        {
        }

        internal override string ScreenLabel
        {
            get { return null == m_Sprite ? null : "[" + m_Sprite.name + "]"; }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] internal Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] internal string m_Text = string.Empty;
        public Font font;
        public int fontSize = 14;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        internal override string ScreenLabel
        {
            get { return string.IsNullOrEmpty(m_Text) ? null : "\"" + m_Text + "\""; }
        }
    }

    public class Outline : UIBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}
