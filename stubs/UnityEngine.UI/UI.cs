// Stand-in for the game engine's UI components (UnityEngine.UI): texts, images, sliders and buttons
// keep what scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        /// <summary>Kept in 0..1, as the engine keeps it.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }
    public class Slider : Behaviour
    {
        float current;
        public float minValue, maxValue = 1f;
        /// <summary>Kept in minValue..maxValue, as the engine keeps it.</summary>
        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
