/*
 * Alert layer whose close hands its own GameObject to gdk_game_manager.hideAlert for removal.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    public class gdk_base_alert_layer : gdk_base_layer
    {
        public gdk_base_alert_layer() : base()
        {
        }

        public override void close()
        {
            gdk_game_manager.hideAlert(gameObject);
        }
    }
}
