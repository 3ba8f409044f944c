using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 一步动画: action is called with the callback that ends the step; await is the step's length
    /// in seconds.
    /// </summary>
    public class gdk_coroutineAnimatorStruct
    {
        public GameObject gameObject;
        public Action<Action> action;
        public float await;
    }

    /// <summary>
    /// 顺序播放动画
    /// </summary>
    public class gdk_coroutineAnimators
    {
        /// <summary>
        /// Plays the steps one after another: a step lasts its await seconds and until its action
        /// has called back. callback runs after the last step. Steps whose object is gone are
        /// skipped.
        /// </summary>
        public static void playAnimators(List<gdk_coroutineAnimatorStruct> list, Action callback)
        {
            gdk_runTime.startCoroutine(play(list, callback));
        }

        static IEnumerator play(List<gdk_coroutineAnimatorStruct> list, Action callback)
        {
            for (int i = 0; i < list.Count; i++)
            {
                gdk_coroutineAnimatorStruct item = list[i];
                if (!gdk_runTime.isValid(item.gameObject))
                {
                    continue;
                }
                bool done = false;
                item.action(() =>
                {
                    done = true;
                });
                yield return new WaitForSeconds(item.await);
                while (!done)
                {
                    yield return null;
                }
            }
            callback();
        }
    }
}
