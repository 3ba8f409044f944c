/*
 * Base for scene roots: Unity's RuntimeInitializeOnLoadMethod hooks run startup code independent
 * of any scene object, and each scene object reports its GameObject to gdk_scene_manager from
 * _OnAwake.
 */
using UnityEngine;


namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 所有的场景
    /// </summary>
	public class gdk_base_scene : gdk_base_view
    {
        public gdk_base_scene() : base()
        {
        }

        /// <summary>
        /// RuntimeInitializeOnLoadMethod 表示
        /// 此方法将在场景加载前，同步调用。
        /// 此方法会从前向后把所有的脚本中的 脚本都会调用一次。
        /// 可用于在场景初始化前用来做一些预初始化操作（如：做一些实体缓存等）
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void OnBeforeSceneLoadRuntimeMethod()
        {
            Debug.Log("Before scene loaded");
            // BeforeSceneLoad runs this before the first scene loads, so gdk_game_manager is
            // initialised before any scene object's _OnAwake.
            gdk_game_manager.init();
            // DontDestroyOnLoad keeps the debug console instance alive across later scene changes.
            GameObject.DontDestroyOnLoad(gdk_load.loadPrefab("Prefabs/Debugs/DebugConsole"));   //调试控制台, 常驻
        }

        /// <summary>
        /// 表示此方法在场景加载之后加载
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        static void OnAfterSceneLoadRuntimeMethod()
        {
            Debug.Log("After scene loaded");
        }

        /// <summary>
        /// RuntimeInitializeOnLoadMethod可用于自动执行此方法不需要依赖于任何脚本或类。
        /// 这里是加载后。
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        static void OnRuntimeMethodLoad()
        {
            Debug.Log("RuntimeMethodLoad: After scene loaded");
        }

        public override sealed void _OnAwake()
        {
            // Hands this scene's root GameObject to gdk_scene_manager when _OnAwake is invoked.
            gdk_scene_manager.loadEndScene(gameObject);
        }

        public override sealed void close()
        {
            // Sealed no-op, so no scene subclass can be closed through close.
            return;
        }
    }
}
