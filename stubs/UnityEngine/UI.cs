// Stand-in for the Unity engine's UI (Unity cannot run here): Text, Image and RectTransform,
// with only the members that the project and its host call. Nothing is drawn.
namespace UnityEngine
{
    public class RectTransform
    {
        public Vector2 sizeDelta;

        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public RectTransform rectTransform { get; } = new RectTransform();
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
