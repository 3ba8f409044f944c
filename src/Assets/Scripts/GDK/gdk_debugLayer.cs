/*
 * Runs a single, lazily created layer without a dimming mask. An item carrying a gdk_dotween
 * component grows from zero scale over 0.2 seconds when shown, using that component's show ease.
 * When hidden, it shrinks to zero before base.hide destroys it. Any other item is shown or
 * destroyed at once.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    public class gdk_debugLayer : gdk_baseLayer<gdk_debugLayer>
    {
        public override bool isMask()
        {
            return false;
        }
        public virtual void hideAll()
        {

        }
        public override void show(GameObject item)
        {
            gdk_dotween gdk_dotween = item.GetComponent<gdk_dotween>();
            if (gdk_dotween)
            {
                base.show(item);
                item.transform.localScale = Vector3.zero;
                item.transform.DOScale(1, 0.2f).SetEase(gdk_dotween.getShowEase()).OnComplete(delegate ()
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
                // The destroy is deferred into the completion callback, so the item stays in the
                // hierarchy until it has shrunk.
                item.transform.DOScale(0, 0.2f).SetEase(gdk_dotween.getHideEase()).OnComplete(delegate ()
                {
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
