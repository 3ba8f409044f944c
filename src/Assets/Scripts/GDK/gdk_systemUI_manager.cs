using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 系统提示
    /// </summary>
    public class gdk_systemUI_manager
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
            // There is no callback overload here. The loaded item is not returned to the caller.
            gdk_scene_manager.addSystemUI(item);
        }


        //唤起 显示预制体 预制item数组
        public static void _show()
        {

        }

        //移除 显示预制体
        public static void hide(GameObject node)
        {
            // Pass the node that show added to the system pop layer.
            gdk_scene_manager.delSystemUI(node);
        }

        //移除 显示预制体 预制item数组
        public static void _hide()
        {

        }
    }

}
