// Stand-in for the Unity engine: the UI elements the scripts read and write.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string current = "";
        internal bool changed;

        public string text
        {
            get => current;
            set
            {
                changed |= value != current;
                current = value;
            }
        }
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }
}
