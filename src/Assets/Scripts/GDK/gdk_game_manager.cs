/*
 * Gives the game one static entry point that forwards each call to a specialised manager: the
 * layer managers for panels, alerts, settings and guides, gdk_scene_manager for scenes,
 * gdk_EventManager for events, gdk_music for sound, and Resources or gdk_www for assets. The only
 * state it keeps itself is the previous start time. init reads that time from local storage and
 * then stores the current time, so init belongs before the first scene loads and getLastTime comes
 * after it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 框架总入口
    /// The static front that the game calls instead of the managers beside it: layers (panel,
    /// alert, setting, guide, message, log), scenes, resources, events, sound and the last
    /// recorded time. GameManager derives from it, so it is not a static class.
    /// </summary>
    public class gdk_game_manager
    {
        /// <summary>
        /// Local-storage key under which init keeps a start time as a SimpleJson string.
        /// </summary>
        private static string LAST_TIME = "gdk_lastTime";
        /// <summary>
        /// Start time read by this session's init; null until init runs, and equal to the current
        /// start on a first run when nothing is stored yet.
        /// </summary>
        private static TimeModel lastTime;

        public gdk_game_manager()
        {
        }

        /// <summary>
        /// 框架初始化 (场景加载前调用一次)
        /// Reads the time recorded at the previous start, then records this start's time.
        /// </summary>
        public static void init()
        {
            // Cleared first so that when nothing is stored, the fallback to the current time below
            // applies instead of a value from an earlier call.
            lastTime = null;
            if (gdk_localStorage.hasKey(LAST_TIME))
            {
                lastTime = SimpleJson.SimpleJson.DeserializeObject<TimeModel>(gdk_localStorage.getString(LAST_TIME));
            }
            TimeModel now = gdk_utils.getTimeModel();
            if (lastTime == null)
            {
                lastTime = now;
            }
            // Written after the read, so storage holds the latest start; a second init in the same
            // session would therefore return this session's first start rather than the previous
            // session's.
            gdk_localStorage.setString(LAST_TIME, SimpleJson.SimpleJson.SerializeObject(now));
        }

        //获取上次记录时间
        public static TimeModel getLastTime()
        {
            // Lazy fallback when init was skipped; it also overwrites the stored time as a side
            // effect.
            if (lastTime == null)
            {
                init();
            }
            return lastTime;
        }

        /*************日志**************/
        //日志 控制台和屏幕日志层 time 秒后消失
        public static void log(string str, float time)
        {
            // Debug.Log also raises Application.logMessageReceived, so the line reaches
            // gdk_debugConsole once one has woken.
            Debug.Log(str);
            gdk_log_manager.log(str, time);
        }

        //文字提示 (toast)
        public static void message(string str)
        {
            gdk_message_manager.show(MessageID.TextMessage, str);
        }

        /*************声音**************/
        public static void PlaySound(string path)
        {
            // gdk_music already returns early when the stored volume is 0 or the clip is missing,
            // so these sound calls need no checks of their own.
            gdk_music.Instance.PlaySound(path);
        }

        public static void PlayHitSound()
        {
            PlaySound(AudioID.hit);
        }

        public static void PlaySheXianSound()
        {
            PlaySound(AudioID.shexian);
        }

        /*************资源**************/
        //加载图片 不存在时为 null
        public static Sprite loadSprite(string path)
        {
            // A missing path or an asset of another type gives null rather than an exception.
            return Resources.Load(path, typeof(Sprite)) as Sprite;
        }

        //加载预制体 返回实例
        public static GameObject loadPrefab(string path)
        {
            return gdk_load.loadPrefab(path);
        }

        //加载 StreamingAssets 下的 json 文件 不存在时为 null
        public static T loadJsonS<T>(string path)
        {
            string json = null;
            try
            {
                // Only IOException counts as a missing file; other exceptions, including any from
                // the deserialization below, reach the caller.
                json = gdk_www.Instance.loadJson(path);
            }
            catch (IOException)
            {
                json = null;
            }
            if (string.IsNullOrEmpty(json))
            {
                // default(T) is null for reference types but zero or false for value types, so a
                // caller asking for a value type cannot tell a missing file from stored zeros.
                return default(T);
            }
            return SimpleJson.SimpleJson.DeserializeObject<T>(json);
        }

        /*************事件**************/
        public static void AddEventListener(string eventType, global::Callback handler)
        {
            gdk_EventManager.Instance.AddEventListener(eventType, handler);
        }

        public static void AddEventListener<T>(string eventType, global::Callback<T> handler)
        {
            gdk_EventManager.Instance.AddEventListener<T>(eventType, handler);
        }

        public static void AddEventListener<T, T2>(string eventType, global::Callback<T, T2> handler)
        {
            gdk_EventManager.Instance.AddEventListener<T, T2>(eventType, handler);
        }

        public static void RemoveEventListener(string eventType, global::Callback handler)
        {
            gdk_EventManager.Instance.RemoveEventListener(eventType, handler);
        }

        public static void RemoveEventListener<T>(string eventType, global::Callback<T> handler)
        {
            gdk_EventManager.Instance.RemoveEventListener<T>(eventType, handler);
        }

        public static void RemoveEventListener<T, T2>(string eventType, global::Callback<T, T2> handler)
        {
            gdk_EventManager.Instance.RemoveEventListener<T, T2>(eventType, handler);
        }

        public static void DispachEvent(string eventType)
        {
            gdk_EventManager.Instance.DispachEvent(eventType);
        }

        public static void DispachEvent<T>(string eventType, T arg1)
        {
            gdk_EventManager.Instance.DispachEvent<T>(eventType, arg1);
        }

        public static void DispachEvent<T, T2>(string eventType, T arg1, T2 arg2)
        {
            gdk_EventManager.Instance.DispachEvent<T, T2>(eventType, arg1, arg2);
        }

        /*************层**************/
        public static void showPanel(string itemID)
        {
            gdk_panel_manager.show(itemID);
        }

        public static void showPanel(string itemID, Action<GameObject> callback)
        {
            gdk_panel_manager.show(itemID, callback);
        }

        public static void hidePanel(GameObject node)
        {
            gdk_panel_manager.hide(node);
        }

        public static void showAlert(string itemID, Action<GameObject> callback)
        {
            gdk_alert_manager.show(itemID, callback);
        }

        public static void hideAlert(GameObject node)
        {
            gdk_alert_manager.hide(node);
        }

        public static void showSetting(string itemID)
        {
            gdk_setting_manager.show(itemID);
        }

        public static void hideSetting(GameObject node)
        {
            gdk_setting_manager.hide(node);
        }

        public static void showGuide(string itemID)
        {
            gdk_guide_manager.show(itemID);
        }

        /*************场景**************/
        public static void loadScene(string sceneName)
        {
            gdk_scene_manager.loadScene(sceneName);
        }

        //返回上一个场景
        public static void backScene()
        {
            gdk_scene_manager.backScene();
        }

        //禁用/启用 场景中所有按钮
        public static void setButtonEnabled(bool enabled)
        {
            // FindObjectsOfType returns only active buttons, so buttons under hidden objects keep
            // their current state and appear later unchanged.
            Button[] buttons = GameObject.FindObjectsOfType<Button>();
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].interactable = enabled;
            }
        }
    }
}
