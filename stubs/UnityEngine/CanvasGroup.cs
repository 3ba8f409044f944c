// Stand-in of UnityEngine.CanvasGroup: not the real thing; holds alpha and the input flags.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
