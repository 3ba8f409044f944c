/*
 * Shows a transient message. show loads a prefab by ID, adds it to the message layer, writes the
 * text into the prefab's child named "Text", and hides it again one second later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 消息层
    /// </summary>
    public class gdk_message_manager
    {
        public static object[] items;

        //移除所有面板
        public static void hideAll()
        {
        }

        //唤起 显示预制体 itemID/Path
        public static void show(string itemID,string msg)
        {
            GameObject item = gdk_load.loadPrefab(itemID);
            gdk_scene_manager.addMessage(item);

            // The prefab is expected to contain a child named Text that carries a Text component.
            Transform tf = gdk_utils.FindChild(item.transform,"Text");
            tf.GetComponent<Text>().text = msg;

            // After 1 second the item is hidden only if it still exists, which skips items that
            // were already destroyed, for example by a scene change.
            gdk_runTime.setTimeOut(() =>
            {
                if(item)
                {
                    hide(item);
                }
            }, 1, item);
        }


        //唤起 显示预制体 预制item数组
        public static void _show()
        {

        }

        //移除 显示预制体
        public static void hide(GameObject node)
        {
            gdk_scene_manager.delMessage(node);
        }

        //移除 显示预制体 预制item数组
        public static void _hide()
        {

        }
    }

}
