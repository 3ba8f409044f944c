/*
 * Base for pop-up layers; close only logs an error, so subclasses such as the alert and setting
 * layers override it.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 弹出层基类
    /// </summary>
    public class gdk_base_layer : gdk_v_component
    {
        public gdk_base_layer()
        {
        }
        //关闭弹出层
        public virtual void close()
        {
            gdk_game_manager.log("error 必须子类调用", 2);
        }
    }
}
