/*
 * Shows and hides guide-layer prefabs through static calls: show loads a prefab by path and gives
 * the new GameObject to gdk_scene_manager as a guide layer, and hide gives that same object back
 * to gdk_scene_manager.delGuide for removal.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    /**
     * 对引导层的统一管理
     */
    public class gdk_guide_manager
    {
        public static object[] items;

        public gdk_guide_manager()
        {

        }

        //隐藏所有的引导层
        public static void hideAll()
        {

        }

        //显示引导层
        public static void show(string itemID)
        {
            GameObject node = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addGuide(node);
        }

        //显示引导层
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            GameObject node = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addGuide(node);
            // The callback runs only after addGuide has received the node, so it gets the object
            // already handed to the scene manager.
            callback(node);
        }

        public static void _show()
        {

        }
        //关闭引导层
        public static void hide(GameObject node)
        {
            gdk_scene_manager.delGuide(node);
        }
        public static void _hide()
        {
        }
    }
}
