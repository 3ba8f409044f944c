/*
 * Static hub for scenes and UI layers. loadEndScene must be called once a scene has loaded. It
 * stores the scene object and calls initLayer, which finds the Canvas, gives it a fresh
 * gdk_canvas, creates a "layer" plane with one child plane per layer singleton, and then adds a
 * gdk_info plane. The add and del pairs route a GameObject to one layer singleton's show or hide.
 * loadScene and backScene clear the stored scene and keep a history of scene names so backScene
 * can return to the previous scene, falling back to build index 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Assets.Scripts.GDK;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 场景
    /// 由于场景更换 预制绑定gameObject会消失 但字段内容依旧存在
    /// 所以需要手动处理 已实例化的预制层级变动问题
    /// </summary>
    public class gdk_scene_manager
    {
        /// <summary>
        /// Set by loadEndScene and cleared by every load call, so getScene returns null between a
        /// load request and the next loadEndScene.
        /// </summary>
        static GameObject Scene;
        static GameObject canvas;
        static RectTransform GUILayer;

        // 加载场景后执行
        static void initLayer()
        {
            // If no object is named Canvas, only a log is written, and initialization continues
            // with canvas null.
            canvas = GameObject.Find("Canvas");//逻辑CanvasEx
            if (!canvas)
            {
                UnityEngine.Debug.Log("Canvas 节点不存在");
            }
            else
            {
                // Destroy followed by AddComponent gives the Canvas a new gdk_canvas on each
                // initialization. Because Destroy is deferred to the end of the frame, both
                // components exist for that frame.
                GameObject.Destroy(canvas.GetComponent<gdk_canvas>());
                canvas.AddComponent<gdk_canvas>();
            }

            // Order matters. instantiatePanel and addInfo pass GUILayer's GameObject to
            // gdk_utils.NewPlane, so GUILayer must be created first, and gdk_info is added after
            // every layer plane.
            instantiateGUILayer();
            initLayerPanels();
            addInfo();
        }

        //设置层
        static void instantiateGUILayer()
        {
            GUILayer = gdk_utils.NewPlane(canvas, "layer");
        }

        //主层实例化后,先实例
        //根据配置 判断是否应当设置父节点
        static void initLayerPanels()
        {
            //显示在最低层
            //生成层
            gdk_baseLayer<gdk_floorLayer>.Instance.setNode(instantiatePanel(UIBoxType.floorLayer, 1));
            //生成层
            gdk_baseLayer<gdk_menuLayer>.Instance.setNode(instantiatePanel(UIBoxType.menuLayer, 3));
            //生成层
            gdk_baseLayer<gdk_panelLayer>.Instance.setNode(instantiatePanel(UIBoxType.panelLayer, 5));
            //生成层
            gdk_baseLayer<gdk_popMenuLayer>.Instance.setNode(instantiatePanel(UIBoxType.popMenuLayer, 6));
            //生成层
            gdk_baseLayer<gdk_settingLayer>.Instance.setNode(instantiatePanel(UIBoxType.settingLayer, 7));
            //生成层
            gdk_baseLayer<gdk_alertLayer>.Instance.setNode(instantiatePanel(UIBoxType.alertLayer, 8));
            //生成层
            gdk_baseLayer<gdk_messageLayer>.Instance.setNode(instantiatePanel(UIBoxType.messageLayer, 9));
            //生成层
            gdk_baseLayer<gdk_guideLayer>.Instance.setNode(instantiatePanel(UIBoxType.guideLayer, 10));
            //生成层
            gdk_baseLayer<gdk_tipLayer>.Instance.setNode(instantiatePanel(UIBoxType.tipLayer, 11));
            //生成层
            gdk_baseLayer<gdk_waitingLayer>.Instance.setNode(instantiatePanel(UIBoxType.waitingLayer, 12));
            //生成层
            gdk_baseLayer<gdk_loadingLayer>.Instance.setNode(instantiatePanel(UIBoxType.loadingLayer, 13));
            //生成层
            gdk_baseLayer<gdk_systemPopLayer>.Instance.setNode(instantiatePanel(UIBoxType.systemPopLayer, 14));
            //生成层
            gdk_baseLayer<gdk_debugLayer>.Instance.setNode(instantiatePanel(UIBoxType.debugLayer, 15));
            //生成层
            gdk_baseLayer<gdk_logLayer>.Instance.setNode(instantiatePanel(UIBoxType.logLayer, 16));

        }

        //实例化层图层
        static GameObject instantiatePanel(string name, int index = 0)
        {
            //生成层
            GameObject item = gdk_utils.NewPlane(GUILayer.gameObject, name).gameObject;
            // Each layer's z is -index*20. For example, panelLayer at index 5 gets z -100 and
            // logLayer at index 16 gets z -320, while the default index 0 leaves z at 0.
            item.GetComponent<RectTransform>().position = new Vector3(0, 0, -index * 20);
            return item;
        }

        /// <summary>
        /// Adds a plane holding a gdk_info component after all layer planes.
        /// </summary>
        static void addInfo()
        {
            GameObject item = gdk_utils.NewPlane(GUILayer.gameObject, "gdk_info").gameObject;
            item.AddComponent<gdk_info>();
        }

        /// <summary>
        /// Returns null, and writes a log, until loadEndScene has run for the current scene.
        /// </summary>
        public static GameObject getScene()
        {
            if (Scene == null)
            {
                UnityEngine.Debug.Log("禁止在Awake未完成时获取Scene=Null");
                return null;
            }
            return Scene;
        }

        /// <summary>
        /// History of scene names loaded by name, where the last entry is the current scene.
        /// Loading by build index records nothing here.
        /// </summary>
        static List<string> sceneList = new List<string>();
        public static void loadScene(string sceneName)
        {
            Scene = null;
            UnityEngine.Debug.Log(">>>Canvas loadScene scene " + sceneName);
            // Removing before adding keeps each name only once and moves a reloaded scene to the
            // end. For example, history [A,B,C] followed by loadScene(B) gives [A,C,B].
            sceneList.Remove(sceneName);
            sceneList.Add(sceneName);
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }

        /// <summary>
        /// Returns to the previous named scene. History [A,B] drops B and loads A. History [A]
        /// drops A, finds the list empty and loads build index 0. An empty history loads build
        /// index 0 directly.
        /// </summary>
        public static void backScene()
        {
            Scene = null;

            if(sceneList.Count<=0)
            {
                loadScene(0);
                return;
            }

            sceneList.RemoveAt(sceneList.Count-1);
            if(sceneList.Count<=0)
            {
                loadScene(0);
                return;
            }
            string sceneName = sceneList[sceneList.Count-1];
            // The target stays as the last history entry, so it becomes the current scene for the
            // next backScene.
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }

        public static void loadScene(int sceneIndex)
        {
            Scene = null;
            UnityEngine.Debug.Log(">>>Canvas loadScene sceneIndex " + sceneIndex);
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneIndex, UnityEngine.SceneManagement.LoadSceneMode.Single);
        }

        /// <summary>
        /// Entry point after a scene has loaded. It stores the scene object, rebuilds the whole
        /// layer tree, and sets the global target frame rate to 60.
        /// </summary>
        public static void loadEndScene(GameObject _scene)
        {
            Scene = _scene;

            initLayer();
            Application.targetFrameRate = 60;//设置默认全局帧率
            UnityEngine.Debug.Log("Canvas initLayer");
        }

        /// <summary>
        /// Each add and del method below forwards to one layer singleton's show or hide, so that
        /// layer class decides whether a tween or fade is used.
        /// </summary>
        public static void addPanel(GameObject item)
        {
            gdk_baseLayer<gdk_panelLayer>.Instance.show(item);
        }

        public static void delPanel(GameObject item)
        {
            gdk_baseLayer<gdk_panelLayer>.Instance.hide(item);
        }

        //设置
        public static void addSetting(GameObject item)
        {
            gdk_baseLayer<gdk_settingLayer>.Instance.show(item);
        }

        public static void delSetting(GameObject item)
        {
            gdk_baseLayer<gdk_settingLayer>.Instance.hide(item);
        }

        //message
        public static void addMessage(GameObject item)
        {
            gdk_baseLayer<gdk_messageLayer>.Instance.show(item);

        }

        public static void delMessage(GameObject item)
        {
            gdk_baseLayer<gdk_messageLayer>.Instance.hide(item);
        }

        //Alert
        public static void addAlert(GameObject item)
        {
            gdk_baseLayer<gdk_alertLayer>.Instance.show(item);
        }

        public static void delAlert(GameObject item)
        {
            gdk_baseLayer<gdk_alertLayer>.Instance.hide(item);
        }

        //tip
        public static void addTip(GameObject item)
        {
            gdk_baseLayer<gdk_tipLayer>.Instance.show(item);
        }

        public static void delTip(GameObject item)
        {
            gdk_baseLayer<gdk_tipLayer>.Instance.hide(item);
        }

        //log
        public static void addLog(string str,float time)
        {
            // Logging takes text rather than a prefab, because the log layer builds its own Text
            // lines.
            gdk_baseLayer<gdk_logLayer>.Instance.log(str,time);
        }

        //debug
        public static void addDebug(GameObject item)
        {
            gdk_baseLayer<gdk_debugLayer>.Instance.show(item);
        }

        public static void delDebug(GameObject item)
        {
            gdk_baseLayer<gdk_debugLayer>.Instance.hide(item);
        }

        //系统
        public static void addSystemUI(GameObject item)
        {
            gdk_baseLayer<gdk_systemPopLayer>.Instance.show(item);
        }

        public static void delSystemUI(GameObject item)
        {
            gdk_baseLayer<gdk_systemPopLayer>.Instance.hide(item);
        }

        //add loading
        public static void addLoading(GameObject item)
        {
            gdk_baseLayer<gdk_loadingLayer>.Instance.show(item);
        }

        public static void delLoading(GameObject item)
        {
            gdk_baseLayer<gdk_loadingLayer>.Instance.hide(item);
        }

        //add guide
        public static void addGuide(GameObject item)
        {
            gdk_baseLayer<gdk_guideLayer>.Instance.show(item);
        }

        public static void delGuide(GameObject item)
        {
            gdk_baseLayer<gdk_guideLayer>.Instance.hide(item);
        }
    }
}
