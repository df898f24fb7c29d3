// Stand-in for Unity's UI components (UnityEngine.UI): Image, Text and Slider. Each prints a line
// when what it shows changes.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = Color.white;

        public float fillAmount
        {
            get => fill;
            // Stored as given here, unlike Unity, which clamps fillAmount to 0..1.
            set => Show(ref fill, value, "fill");
        }

        internal override string Seen => (sprite == null ? "" : sprite.name + " ") + $"{color} fill {fill}";
    }

    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set => Show(ref shown, value, "text");
        }

        internal override string Seen => $"text \"{shown}\"";
    }

    public class Slider : Behaviour
    {
        float current;

        public float value
        {
            get => current;
            set => Show(ref current, value, "slider");
        }

        internal override string Seen => $"slider {current}";
    }
}
