/*
 * Base for views; close only logs an error, so panels and scenes override it with their own
 * behaviour.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 组件的view基类
    /// </summary>
    public class gdk_base_view : gdk_v_component
    {
        public gdk_base_view() : base()
        {
        }

        //关闭
        public virtual void close()
        {
            gdk_game_manager.log("error 必须子类调用", 2);
        }
    }
}
