// Stand-in of UnityEngine.RectTransform: not the real thing. Every object's transform; holds the size
// (sizeDelta), anchors and pivot; anchoredPosition is the local x,y.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// This stub treats anchoredPosition as the local x and y; in Unity they differ unless the
        /// anchor reference point sits at the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { var p = localPosition; return new Vector2(p.x, p.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        /// <summary>Size = sizeDelta plus the parent's size times the anchor spread, as in Unity.</summary>
        public Rect rect
        {
            get
            {
                var s = sizeDelta;
                if (parent is RectTransform p && anchorMin != anchorMax)
                {
                    var ps = p.rect.size;
                    s = new Vector2(s.x + (anchorMax.x - anchorMin.x) * ps.x, s.y + (anchorMax.y - anchorMin.y) * ps.y);
                }
                return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y);
            }
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool h = edge == Edge.Left || edge == Edge.Right;
            float a = edge == Edge.Right || edge == Edge.Top ? 1f : 0f;
            Vector2 min = anchorMin, max = anchorMax, sd = sizeDelta, ap = anchoredPosition;
            if (h) { min.x = max.x = a; sd.x = size; ap.x = a == 0f ? inset + size * pivot.x : -inset - size * (1f - pivot.x); }
            else { min.y = max.y = a; sd.y = size; ap.y = a == 0f ? inset + size * pivot.y : -inset - size * (1f - pivot.y); }
            anchorMin = min; anchorMax = max; sizeDelta = sd; anchoredPosition = ap;
        }
    }
}
