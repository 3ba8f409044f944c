/*
 * Main panel layer, reached through gdk_scene_manager.addPanel and delPanel and created at index 5
 * (z -100). Items with a gdk_dotween component scale from zero to one over 0.2 seconds on show and
 * back to zero on hide, using that component's eases. Other items go straight to the base layer.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 主层
    /// </summary>
    public class gdk_panelLayer : gdk_baseLayer<gdk_panelLayer>
    {
        public gdk_panelLayer()
        {
        }

        public override bool isMask()
        {
            // Returns true. The setting layer is the only other layer here that does.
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
                // The item is attached first and then collapsed to zero scale, so the tween starts
                // from nothing.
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
                // Detaching happens only when the shrink tween finishes, so the 0.2-second
                // animation stays visible.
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
        /// Reaches the base hide from the tween completion callback.
        /// </summary>
        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
