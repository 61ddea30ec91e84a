// Stand-in for Unity's UI package: the values the scripts set and read; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Scrollbar : Behaviour
    {
        float m_Value;
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, 0, 1); } }
    }
}
