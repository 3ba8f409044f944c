/*
 * Log layer that puts short-lived text lines on screen. gdk_scene_manager.addLog calls log, which
 * cuts the message into 40-character lines and passes each one to _log. _log builds a Text,
 * schedules its destruction, and then attaches it through the base layer's show. setNode must run
 * first, through scene initialization, because it turns the node into a self-sizing vertical stack
 * and lets lines be shown.
 */
using System.Collections.Generic;
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// log层
    /// </summary>
    public class gdk_logLayer : gdk_baseLayer<gdk_logLayer>
    {
        public gdk_logLayer()
        {
        }

        public override bool isMask()
        {
            return false;
        }

        public override void setNode(GameObject _node)
        {
            base.setNode(_node);
            // A vertical layout stacks the log lines, and the size fitter resizes the node to the
            // lines' preferred width and height.
            _node.AddComponent<VerticalLayoutGroup>();
            ContentSizeFitter cf = _node.AddComponent<ContentSizeFitter>();
            cf.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            cf.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
        }

        public void log(string str,float time)
        {
            //一行40文字，截取后日志显示
            int cellCount = 40;
            // A string longer than 40 characters is split: 100 characters log 40, then 40, then 20.
            int strLength = str.Length;
            // Caps the loop at 100 chunks. A 4041-character string logs 100 lines of 40, then
            // returns on the 101st pass and does not log the last 41 characters.
            int error = 100;
            while(strLength>cellCount)
            {
                error--;
                if(error<0)
                {
                    return;
                }
                int max = cellCount;
                if(max>strLength)
                {
                    max = strLength;
                }
                string result = str.Substring(0,max);
                str = str.Remove(0,max);
                strLength = str.Length;
                _log(result,time);
            }
            // The remainder is at most 40 characters, and an empty input logs nothing.
            if(str!=string.Empty)
            {
                _log(str,time);
            }
        }

        private void _log(string str, float time)
        {
            Text item = gdk_utils.NewText();
            item.text = str;
            item.fontSize = 20;
            RectTransform rect = item.GetComponent<RectTransform>();
            rect.sizeDelta = gdk_utils.getSceneSize();
            rect.localPosition = new Vector2(0, 0);

            GameObject _node = item.gameObject;
            // Destruction is scheduled before the node check, so a Text created too early is still
            // removed after the timeout plus Destroy's 1-second delay.
            gdk_runTime.setTimeOut(() =>
            {
                if(gdk_runTime.isValid(_node))
                {
                    Object.Destroy(_node,1);
                }
                else
                {
                    Debug.Log("item end Destroy");
                }
            }, time, _node);

            //逻辑层未初始化前执行日志
            if(getNode()==null)
            {
                // Before the layer node is set, the Text is created but never shown.
                Debug.Log("禁止在场景onload执行log");
                return;
            }

            show(rect.gameObject);
        }
    }
}
