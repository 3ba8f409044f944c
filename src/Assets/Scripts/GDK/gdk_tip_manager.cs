using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 提示层
    /// </summary>
    public class gdk_tip_manager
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
            // The loaded item is not returned. Use the callback overload to get the instance.
            gdk_scene_manager.addTip(item);
        }

        //唤起 显示预制体 itemID/Path 完成回调
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            GameObject item = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addTip(item);
            // The callback is called synchronously after the tip is added. A null callback throws.
            callback.Invoke(item);
        }


        //唤起 显示预制体 预制item数组
        public static void _show()
        {

        }

        //移除 显示预制体
        public static void hide(GameObject node)
        {
            gdk_scene_manager.delTip(node);
        }

        //移除 显示预制体 预制item数组
        public static void _hide()
        {

        }
    }
}
