/*
 * Setting layer whose close passes its own GameObject to gdk_game_manager.hideSetting.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    public class gdk_base_setting_layer : gdk_base_layer
    {
        public gdk_base_setting_layer() : base()
        {
        }
        public override void close()
        {
            gdk_game_manager.hideSetting(gameObject);
        }
    }
}
