/*
 * Shows and hides loading items, animating scale with DOTween when an item carries a gdk_dotween
 * component and otherwise using the base layer directly. Showing scales up after the base show,
 * while hiding shrinks first and calls the base hide afterwards.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 加载Loading层
    /// </summary>
    public class gdk_loadingLayer : gdk_baseLayer<gdk_loadingLayer>
    {


        public override bool isMask()
        {
            return false;
        }

        /// <summary>
        /// 隐藏所有
        /// </summary>
        public virtual void hideAll()
        {
            
        }

        public override void show(GameObject item)
        {
            gdk_dotween gdk_dotween = item.GetComponent<gdk_dotween>();
            if (gdk_dotween)
            {
                base.show(item);
                // Scale is reset to zero so the grow tween always starts from nothing, even if an
                // earlier tween left the item part-scaled.
                item.transform.localScale = Vector3.zero;
                item.transform.DOScale(1f, 0.2f).SetEase(gdk_dotween.getShowEase()).OnComplete(delegate
                {

                });
            }
            else
            {
                base.show(item);
            }
        }

        public override void hide(GameObject item)
        {
            gdk_dotween gdk_dotween = item.GetComponent<gdk_dotween>();
            if (gdk_dotween)
            {
                item.transform.DOScale(0f, 0.2f).SetEase(gdk_dotween.getHideEase()).OnComplete(delegate
                {
                    // Base hide runs only in the completion callback, so the item stays visible
                    // until the 0.2-second shrink ends.
                    base.hide(item);
                });
            }
            else
            {
                base.hide(item);
            }
        }
    }
}
