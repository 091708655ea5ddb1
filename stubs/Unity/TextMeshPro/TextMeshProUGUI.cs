// Stand-in for TMPro.TextMeshProUGUI (TextMesh Pro is not available here): a UI graphic that keeps
// its text, shown by the screen print as UnityEngine.UI.Text is.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        [SerializeField] internal string m_Text = string.Empty;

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
}
