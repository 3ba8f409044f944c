// Stand-in of UnityEngine.Camera: not the real thing. Orthographic only: 1 world unit = 1 screen pixel
// of the 720 x 1280 screen, the screen's centre looking at the camera's x,y.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float orthographicSize = 640f;

        /// <summary>First enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in World.AllInOrder())
                    if (go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        var c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position; float k = UnitsPerPixel;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
        }
        internal Vector3 WorldToScreenPoint(Vector3 w)
        {
            var c = transform.position; float k = UnitsPerPixel;
            return new Vector3((w.x - c.x) / k + Screen.width / 2f, (w.y - c.y) / k + Screen.height / 2f, w.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
        }
    }
}
