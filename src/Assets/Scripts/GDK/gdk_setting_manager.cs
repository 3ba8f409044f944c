/*
 * Static front for the settings layer. show loads a prefab by ID and passes it to
 * gdk_scene_manager.addSetting, and it can also call back with the new instance. hide sends a node
 * back through delSetting.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 设置层
    /// </summary>
    public class gdk_setting_manager
    {
        public static object[] items;

        //移除所有设置
        public static void hideAll()
        {
        }

        //唤起 显示预制体 itemID/Path
        public static void show(string itemID)
        {
            GameObject item = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addSetting(item);
        }

        //唤起 显示预制体 itemID/Path 完成回调
        public static void show(string itemID, System.Action<GameObject> callback)
        {
            GameObject item = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addSetting(item);
            // Runs right after the item is added, so a show tween may still be in progress. A null
            // callback throws here.
            callback.Invoke(item);
        }


        //唤起 显示预制体 预制item数组
        public static void _show()
        {

        }

        //移除 显示预制体
        public static void hide(GameObject node)
        {
            gdk_scene_manager.delSetting(node);
        }

        //移除 显示预制体 预制item数组
        public static void _hide()
        {

        }
    }

}
