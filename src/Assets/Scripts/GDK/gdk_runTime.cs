using System;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 定时器
    /// Timers run as coroutines on one persistent "[runTimeNode]" object (a gdk_www_component
    /// host), so they outlive scene changes. A timer given an owner fires only while the owner
    /// still exists.
    /// </summary>
    public class gdk_runTime
    {
        static gdk_www_component runner;

        /// <summary>
        /// One pending call: waits its seconds, then calls its action unless cleared or its owner
        /// is gone.
        /// </summary>
        class gdk_timeOut : IEnumerator
        {
            public Action action;
            public float seconds;
            public GameObject owner;
            public bool hasOwner;
            public bool cleared;
            int step;
            object current;

            public object Current
            {
                get { return current; }
            }

            public bool MoveNext()
            {
                if (cleared)
                {
                    return false;
                }
                if (step == 0)
                {
                    step = 1;
                    current = new WaitForSeconds(seconds);
                    return true;
                }
                cleared = true;
                if (hasOwner && !isValid(owner))
                {
                    return false;
                }
                action();
                return false;
            }

            public void Reset()
            {
            }
        }

        //延时执行
        public static IEnumerator setTimeOut(Action action, float seconds)
        {
            gdk_timeOut item = new gdk_timeOut();
            item.action = action;
            item.seconds = seconds;
            startCoroutine(item);
            return item;
        }

        //延时执行 (owner 销毁后不再执行)
        public static IEnumerator setTimeOut(Action action, float seconds, GameObject owner)
        {
            gdk_timeOut item = new gdk_timeOut();
            item.action = action;
            item.seconds = seconds;
            item.owner = owner;
            item.hasOwner = true;
            startCoroutine(item);
            return item;
        }

        //清除延时
        public static void clear(IEnumerator ie)
        {
            gdk_timeOut item = ie as gdk_timeOut;
            if (item != null)
            {
                item.cleared = true;
            }
        }

        //对象是否还存在 (未被销毁)
        public static bool isValid(GameObject obj)
        {
            return obj != null;
        }

        internal static void startCoroutine(IEnumerator routine)
        {
            // Remade when missing, e.g. after the engine cleared the world.
            if (runner == null)
            {
                GameObject go = new GameObject("[runTimeNode]");
                GameObject.DontDestroyOnLoad(go);
                runner = go.AddComponent<gdk_www_component>();
            }
            runner.startCoroutine(routine);
        }
    }
}
