// Stand-in for Unity UI's Image and TextMeshPro's UI text component.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text { get; private set; }

        public void SetText(string p_text) => text = p_text;
    }
}
