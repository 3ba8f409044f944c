using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 调试控制台; Instance is the console present in the scene, null when there is none.
    /// The on-screen console of the game's log: it keeps the last MAX_LINES lines logged since it
    /// woke, and stays hidden until Show().
    /// </summary>
    public class gdk_debugConsole : MonoBehaviour
    {
        public static gdk_debugConsole Instance;
        private const int MAX_LINES = 50;

        public Text logText;
        private Queue<string> lines = new Queue<string>();

        void Awake()
        {
            Instance = this;
            Application.logMessageReceived += OnLog;
            gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            Application.logMessageReceived -= OnLog;
        }

        //显示控制台
        public void Show()
        {
            gameObject.SetActive(true);
        }

        //记录一行日志
        void OnLog(string condition, string stackTrace, LogType type)
        {
            lines.Enqueue(condition);
            if (lines.Count > MAX_LINES)
            {
                lines.Dequeue();
            }
            logText.text = string.Join("\n", lines.ToArray());
        }
    }
}
