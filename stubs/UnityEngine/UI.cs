// Stand-in for the Unity engine's UI and event system: the controls hold the values the scripts set;
// the host delivers the pointer events. Only the members the game's scripts call.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text = "";
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }

    public class Button : Behaviour {
        public bool interactable = true;
    }

    public class GridLayoutGroup : Behaviour {
        public RectOffset padding = new RectOffset();
        public Vector2 cellSize, spacing;
    }

    public class RectOffset {
        public int left, top;
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData {
        public Vector2 position;
    }

    public interface IPointerDownHandler {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler {
        void OnPointerUp(PointerEventData eventData);
    }
}
