/*
 * Stand-in for the Unity engine's UI (not the engine): Text, Image and Button keep the values that
 * the scripts set.
 */
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
