// Stand-in for the Unity engine, which can't run here: the UI components the scripts read and set.
// There is no renderer: they only keep their state, and Images have no sprite.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
