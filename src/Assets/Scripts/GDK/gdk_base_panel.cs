/*
 * Panel view whose close passes its own GameObject to gdk_game_manager.hidePanel instead of the
 * base class's error log.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 上层面板包含弹窗和需要实例化的view
    /// </summary>
    public class gdk_base_panel : gdk_base_view 
    {
        public gdk_base_panel() : base()
        {

        }
        public override void close()
        {
            gdk_game_manager.hidePanel(gameObject);
        }

    }
}
