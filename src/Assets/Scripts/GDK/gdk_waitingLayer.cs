/*
 * Waiting-indicator layer, which gdk_scene_manager creates at index 12, z -240. show and hide
 * scale an item over 0.2 seconds with the eases of its gdk_dotween component when it has one.
 * Otherwise the item goes straight to the base layer's show and hide.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 转圈圈
    /// </summary>
    public class gdk_waitingLayer : gdk_baseLayer<gdk_waitingLayer>
    {
        public gdk_waitingLayer()
        {
        }

        public override bool isMask()
        {
            // Returns false. The panel and setting layers are the ones that return true.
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
                // Zero scale after the base show lets DOScale grow the item to 1 in 0.2 seconds.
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
                // Removal is deferred to the tween's completion, so the item shrinks fully before
                // the base hide runs.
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
