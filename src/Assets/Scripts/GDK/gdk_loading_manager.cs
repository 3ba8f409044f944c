using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// loading 层
    /// </summary>
    public class gdk_loading_manager
    {
        public static object[] items;

        //移除所有面板
        public static void hideAll()
        {
        }

        //唤起 显示预制体 itemID/Path
        public static void show(string itemID)
        {
            GameObject item = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addLoading(item);
        }

        //唤起 显示预制体 itemID/Path 完成回调
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            // The callback runs synchronously, after the item is already on the loading layer. A
            // null callback throws.
            GameObject item = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addLoading(item);
            callback.Invoke(item);
        }


        //唤起 显示预制体 预制item数组
        public static void _show()
        {

        }

        //移除 显示预制体
        public static void hide(GameObject node)
        {
            // The same node returned by show must be passed back here to remove it.
            gdk_scene_manager.delLoading(node);
        }

        //移除 显示预制体 预制item数组
        public static void _hide()
        {

        }
    }

}
