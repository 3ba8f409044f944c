/*
 * System pop-up layer, reached through gdk_scene_manager.addSystemUI and delSystemUI and placed at
 * index 14 (z -280) above most other layers. Items carrying gdk_dotween scale in and out over 0.2
 * seconds with its eases. Items without it are attached and removed at once by the base layer.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 系统UI层
    /// </summary>
    public class gdk_systemPopLayer : gdk_baseLayer<gdk_systemPopLayer>
    {
        public gdk_systemPopLayer()
        {
        }

        public override bool isMask()
        {
            // Returns false. Only the panel and setting layers return true.
            return false;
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
                // Collapsing the item to zero scale after attaching it makes the 0.2-second
                // DOScale grow it from nothing.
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
                // The base hide is deferred to the tween's completion, so removal waits until the
                // item reaches zero scale.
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
        /// Calls the base hide and serves as the shrink tween's completion step.
        /// </summary>
        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
