/*
 * Base for guide layers: holds the completion callback and the view and box rects that subclasses
 * use, and supplies a looping arrow tween; its lifecycle overrides do nothing.
 */
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;


public class BaseGuideLayer : gdk_base_layer
{
    public Action callback;
    public RectTransform view, box;


    public void arrowMove(RectTransform arrow, Vector3 endPos, Vector3 startPos)
    {
        arrow.localPosition = startPos;
        var path = new List<Vector3>();
        path.Add(endPos);
        path.Add(startPos);
        // Killing earlier tweens first keeps repeated calls from stacking several loops on the
        // same arrow.
        arrow.DOKill();
        var tw = arrow.DOLocalPath(path.ToArray(), 1).SetAutoKill(false).SetLoops(-1).SetEase(Ease.Unset);
        tw.Play();
    }

    public override void OnLoad()
    {
    }

    public override void OnLoadEnd()
    {
    }

    public override void OnStart()
    {
    }

    public override void OnUpdate()
    {
    }

    public override void UnLoad()
    {

    }

}
