/*
 * Settings layer, reached through gdk_scene_manager.addSetting and delSetting and created at index
 * 7, z -140. Items with a gdk_dotween component scale in from zero and scale out to zero over 0.2
 * seconds with that component's eases. Any other item goes straight to the base layer.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 设置
    /// </summary>
    public class gdk_settingLayer : gdk_baseLayer<gdk_settingLayer>
    {
        public gdk_settingLayer()
        {
        }

        public override bool isMask()
        {
            // Returns true, the same as the panel layer.
            return true;
        }

        /// <summary>
        /// 关闭层下所有预制体
        /// </summary>
        public virtual void hideAll()
        {
        }

        /// <summary>
        /// 显示预制体
        /// </summary>
        /// <param name="item"></param>
        public override void show(GameObject item)
        {
            gdk_dotween gdk_dotween = item.GetComponent<gdk_dotween>();
            if (gdk_dotween)
            {
                base.show(item);
                // Scale is reset to zero after the base show so the item grows to full size during
                // the tween.
                item.transform.localScale = Vector3.zero;
                TweenCallback callback = () =>
                {

                };
                item.transform.DOScale(1, 0.2f)
                .SetEase(gdk_dotween.getShowEase())
                .OnComplete(callback);
            }
            else
            {
                base.show(item);
            }
        }

        /// <summary>
        /// 隐藏预制体
        /// </summary>
        /// <param name="item"></param>
        public override void hide(GameObject item)
        {
            gdk_dotween gdk_dotween = item.GetComponent<gdk_dotween>();
            if (gdk_dotween)
            {
                // The base hide runs only in the tween's OnComplete, so the item stays attached
                // while it shrinks.
                TweenCallback callback = () =>
                {
                    hide_base(item);
                };
                item.transform.DOScale(0, 0.2f)
                .SetEase(gdk_dotween.getHideEase())
                .OnComplete(callback);
            }
            else
            {
                base.hide(item);
            }
        }

        /// <summary>
        /// Calls the base hide from the completion callback.
        /// </summary>
        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
