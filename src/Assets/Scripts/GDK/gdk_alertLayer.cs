/*
 * Runs a single, lazily created layer that dims the screen behind its items, because isMask
 * returns true and the base layer then creates a mask in setNode. An item carrying a gdk_dotween
 * component is animated: it grows from zero scale when shown and shrinks to zero when hidden. Any
 * other item is shown or destroyed at once.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.GDK
{
    public class gdk_alertLayer : gdk_baseLayer<gdk_alertLayer>
    {
        public override bool isMask()
        {
            return true;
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
                // base.show has already activated and parented the item, so the zero scale is
                // applied to the item in its final place just before the 0.2-second grow tween.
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
                // base.hide lowers the shown count and destroys the item only when the shrink
                // completes, so the mask stays on during the animation.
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
