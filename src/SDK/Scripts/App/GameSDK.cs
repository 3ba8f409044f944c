/*
 * Sets up the SDK in a fixed order. The static constructor first links the SDK's log and
 * preference hooks to the engine. It then chooses the platform object and builds the module
 * manager. The persistent object created before the first scene gives its name to that platform.
 * That object passes every OnCallBack string to the platform and flushes queued cross-thread
 * messages every frame.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using SDK.Scripts.Module;
using SDK.Scripts.Plat;
using SDK.Scripts.Utils;

namespace SDK.Scripts.App
{
    /// <summary>
    /// SDK 宿主: 按平台选出 GamePlat, 随后建 ModuleMgr (GFW_* 模块在构造时订阅 GamePlat.gamePlatEvent);
    /// 常驻对象接收平台回调 (OnCallBack), 每帧把子线程结果交回主线程.
    /// </summary>
    public class GameSDK : MonoBehaviour
    {
        public static BaseGamePlat GamePlat;

        public static ModuleManager ModuleMgr;

        static GameSDK()
        {
            Debuger.debugerEvent += (methonName, msg) => Debug.Log(msg);
            // For type "SET" the value is stored and returned. Any other type returns the stored
            // value, or the passed value when the key is missing.
            Prefs.PrefsEvent += (type, key, value) =>
            {
                if (type == "SET")
                {
                    gdk_localStorage.setString(key, value);
                    return value;
                }
                return gdk_localStorage.hasKey(key) ? gdk_localStorage.getString(key) : value;
            };

            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    GamePlat = new GamePlatAndroid();
                    break;
                case RuntimePlatform.IPhonePlayer:
                    GamePlat = new GamePlatIos();
                    break;
                default:
                    GamePlat = new GamePlatWin();
                    break;
            }
            // This must come after the switch, because the modules subscribe to GamePlat's event
            // while they are being built.
            ModuleMgr = new ModuleManager();
        }

        // 场景加载前建常驻对象, 平台回调经 UnitySendMessage(对象名, "OnCallBack", json) 送到这里
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void CreateListener()
        {
            GameObject go = new GameObject("GameSDK");
            DontDestroyOnLoad(go);
            go.AddComponent<GameSDK>();
            // The platform sends callbacks by this object's name, so renaming the object stops
            // delivery.
            GamePlat.RegisterListing(go.name);
        }

        void Update()
        {
            Common.SendMessageByMainThread();
        }

        public void OnCallBack(string msg)
        {
            GamePlat.OnCallBack(msg);
        }
    }
}
