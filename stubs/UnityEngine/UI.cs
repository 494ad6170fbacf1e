// Stand-in for Unity's UI (UnityEngine.UI): the state of each widget, nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    // The host moves the value; the method its OnValueChanged calls is clicked after it.
    public class Slider : Behaviour
    {
        public float value;
    }
}
