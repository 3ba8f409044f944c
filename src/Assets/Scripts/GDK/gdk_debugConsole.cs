using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 调试控制台; Instance is the console present in the scene, null when there is none.
    /// </summary>
    public class gdk_debugConsole : MonoBehaviour
    {
        public static gdk_debugConsole Instance;

        void Awake()
        {
            Instance = this;
        }

        //显示控制台
        public void Show()
        {
            gameObject.SetActive(true);
        }
    }
}
