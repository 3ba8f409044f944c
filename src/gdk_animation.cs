/*
 * Wraps DOTween tweens for UI RectTransforms. moveTo tweens the local position and scaleTo the
 * scale over time seconds, each with Ease.Unset, and each calls callback on completion. Because
 * the callback is invoked without a check, passing null makes completion throw.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class gdk_animation
{

    /// <summary>
    /// 物体方向移动
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="v3"></param>
    /// <param name="time"></param>
    public static void moveTo(RectTransform transform, Vector3 v3, float time, Action callback)
    {
        DG.Tweening.Tweener tweener = transform.DOLocalMove(v3, time);
        tweener.SetEase(Ease.Unset);
        tweener.OnComplete(() => {
            callback();
        });
    }

    /// <summary>
    /// 物体缩放
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="v3"></param>
    /// <param name="time"></param>
    public static void scaleTo(RectTransform transform, Vector3 v3, float time, Action callback)
    {
        DG.Tweening.Tweener tweener = transform.DOScale(v3, time);
        tweener.SetEase(Ease.Unset);
        tweener.OnComplete(() => {
            callback();
        });
    }
}
