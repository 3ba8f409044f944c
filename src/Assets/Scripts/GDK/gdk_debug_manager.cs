/*
 * Shows and hides debug-layer prefabs through static calls: show loads a prefab by path and gives
 * the new GameObject to gdk_scene_manager as a debug layer, and hide gives that same object back
 * to gdk_scene_manager.delDebug for removal.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /**
     * 对调试层的统一管理
     */
    public class gdk_debug_manager
    {
        public static object[] items;

        public gdk_debug_manager()
        {

        }

        //隐藏所有的调试层
        public static void hideAll()
        {
          
        }

        //显示调试层
        public static void show(string itemID)
        {
            GameObject node = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addDebug(node);
        }

        //显示调试层
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            GameObject node = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addDebug(node);
            // The callback runs only after addDebug has received the node, so it gets the object
            // already handed to the scene manager.
            callback(node);
        }

        public static void _show()
        {
        }
        //关闭调试层
        public static void hide(GameObject node)
        {
            gdk_scene_manager.delDebug(node);
        }
        public static void _hide()
        {
        }
    }
}
