/*
 * Tip layer, reached through gdk_scene_manager.addTip and delTip and created at index 11, z -220.
 * When an item carries gdk_dotween, show grows it from zero scale and hide shrinks it to zero over
 * 0.2 seconds using that component's eases. Other items pass straight to the base show and hide.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 提示层
    /// </summary>
    public class gdk_tipLayer : gdk_baseLayer<gdk_tipLayer>
    {
        public gdk_tipLayer()
        {
        }

        public override bool isMask()
        {
            // Returns false, unlike the panel and setting layers.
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
                // The item is attached before its scale is zeroed, so the tween animates it from
                // nothing to full size.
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
                // The base hide runs only after the shrink finishes, so the item stays attached
                // while it scales down.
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
        /// Calls the base hide for the tween's OnComplete.
        /// </summary>
        void hide_base(GameObject item)
        {
            base.hide(item);
        }
    }
}
