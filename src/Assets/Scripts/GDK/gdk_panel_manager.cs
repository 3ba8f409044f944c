using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 主层
    /// </summary>
    public class gdk_panel_manager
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
            gdk_scene_manager.addPanel(item);
        }

        //唤起 显示预制体 itemID/Path 完成回调
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            GameObject item = gdk_load.loadPrefab(itemID);
            // The callback runs after the item is added to the panel layer. A null callback
            // throws.
            gdk_scene_manager.addPanel(item);
            callback.Invoke(item);
        }


        //唤起 显示预制体 预制item数组
        public static void _show()
        {

        }

        //移除 显示预制体
        public static void hide(GameObject node)
        {
            // Pass the same GameObject that show loaded and added to remove it.
            gdk_scene_manager.delPanel(node);
        }

        //移除 显示预制体 预制item数组
        public static void _hide()
        {

        }
    }

}
