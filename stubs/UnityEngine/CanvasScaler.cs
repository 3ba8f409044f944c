// Stand-in of UnityEngine.UI.CanvasScaler: not the real thing; holds its width/height match and scales nothing.
namespace UnityEngine.UI
{
    public class CanvasScaler : UnityEngine.EventSystems.UIBehaviour
    {
        public float matchWidthOrHeight;
    }
}
