/*
 * On load, pops the object in by setting its scale to zero and tweening it to full size over 0.25
 * seconds.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

public class gdk_onShow : gdk_base_UI {

    /// <summary>
    /// 生命周期初使化之后，会在这里回调一次
    /// </summary>
    public override void OnLoad()
    {
        gameObject.transform.localScale = new Vector3(0, 0, 0);
        DG.Tweening.Tweener tweener = gameObject.transform.DOScale(1, 0.25f);

        tweener.SetEase(Ease.Unset);
        tweener.OnComplete(() => {
        });
    }

   
}
