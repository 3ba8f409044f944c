/*
 * Static entry point for logging that forwards the text and its display time to the log layer
 * through gdk_scene_manager.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// log层
    /// </summary>
    public class gdk_log_manager
    {
        public static object[] items;

        public static void log(string str,float time)
        {
            gdk_scene_manager.addLog(str,time);
        }
    }

}
