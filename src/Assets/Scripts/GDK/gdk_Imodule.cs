using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 模块基类; gdk_module_manger keeps one instance of each module type.
    /// </summary>
    public class gdk_Imodule
    {
        public gdk_Imodule()
        {
        }
    }
}
