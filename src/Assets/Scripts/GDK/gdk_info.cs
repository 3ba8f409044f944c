using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 信息节点 (gdk_scene_manager adds it as the last child of the layer root)
    /// </summary>
    public class gdk_info : MonoBehaviour
    {
    }
}
