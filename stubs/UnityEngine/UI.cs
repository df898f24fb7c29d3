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
            set
            {
                if (fill != value)
                {
                    Engine.Print($"{gameObject.name} fill {value}");
                }
                fill = value;
            }
        }

        internal override string Seen => (sprite == null ? "" : sprite.name + " ") + $"{color} fill {fill}";
    }

    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (shown != value)
                {
                    Engine.Print($"{gameObject.name} text {value}");
                }
                shown = value;
            }
        }

        internal override string Seen => $"text \"{shown}\"";
    }

    public class Slider : Behaviour
    {
        float current;

        public float value
        {
            get => current;
            set
            {
                if (current != value)
                {
                    Engine.Print($"{gameObject.name} slider {value}");
                }
                current = value;
            }
        }

        internal override string Seen => $"slider {current}";
    }
}
