/*
 * Menu layer whose items pop in and out by scaling when they carry a gdk_dotween component, and
 * otherwise appear and vanish at once through the base layer. gdk_scene_manager creates this
 * layer's node at index 3, which places it at z -60.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 菜单层
    /// </summary>
    public class gdk_menuLayer : gdk_baseLayer<gdk_menuLayer>
    {
        public gdk_menuLayer()
        {
        }

        public override bool isMask()
        {
            // Returns false, unlike the panel and setting layers, which return true.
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
                // Scale is set to zero after the base show, so the 0.2-second tween grows the item
                // to full size using the show ease from gdk_dotween.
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
                // The base hide waits for the shrink tween to complete, so the item stays attached
                // while it scales down to zero.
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
        /// Calls the base hide and serves as the tween's completion step.
        /// </summary>
        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
