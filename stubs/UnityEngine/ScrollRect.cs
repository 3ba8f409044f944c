// Stand-in of UnityEngine.UI.ScrollRect and Mask: not the real thing; nothing scrolls or clips.
namespace UnityEngine.UI
{
    public class ScrollRect : UnityEngine.EventSystems.UIBehaviour
    {
        public RectTransform content;
        public Vector2 velocity;

        public void StopMovement() { velocity = Vector2.zero; }
    }

    public class Mask : UnityEngine.EventSystems.UIBehaviour { }
}
