/*
 * Pop-up menu layer created by gdk_scene_manager at index 6, which gives z -120, just above the
 * panel layer. Items that carry gdk_dotween animate their scale over 0.2 seconds with that
 * component's show and hide eases. Items without gdk_dotween are passed unchanged to the base show
 * and hide.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 菜单层
    /// </summary>
    public class gdk_popMenuLayer : gdk_baseLayer<gdk_popMenuLayer>
    {
        public gdk_popMenuLayer()
        {
        }

        public override bool isMask()
        {
            // Returns false, as do most of these layers. The panel and setting layers return true.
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
                // Zero scale after attaching lets DOScale grow the item to 1 within 0.2 seconds.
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
                // The base hide is the tween's completion step, so removal comes after the item
                // has shrunk to zero.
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
        /// Calls the base hide for the completion callback.
        /// </summary>
        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
