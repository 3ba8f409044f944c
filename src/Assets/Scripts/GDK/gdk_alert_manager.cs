/*
 * Shows and hides alert-layer prefabs through static calls: show loads a prefab by path and gives
 * the new GameObject to gdk_scene_manager as an alert, and hide gives that same object back to
 * gdk_scene_manager.delAlert for removal.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /**
     * 对弹出层的统一管理
     */
    public class gdk_alert_manager
    {
        public static object[] items;

        public gdk_alert_manager()
        {

        }

        //隐藏所有的弹出层
        public static void hideAll()
        {
          
        }

        //显示弹出层
        public static void show(string itemID)
        {
            GameObject node = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addAlert(node);
        }

        //显示弹出层
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            GameObject node = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addAlert(node);
            // The callback runs only after addAlert has received the node, so it gets the object
            // already handed to the scene manager.
            callback(node);
        }

        public static void _show()
        {
        }
        //关闭弹出层
        public static void hide(GameObject node)
        {
            gdk_scene_manager.delAlert(node);
        }
        public static void _hide()
        {
        }
    }
}
