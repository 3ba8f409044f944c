/*
 * Holds the state of one trace: the ordered node list, the index of the last node reached, whether
 * a drag is active, and three callbacks. setTouchMoveNodeList must come first. touchStart begins
 * only on the first node. touchMove(GameObject) advances only to the next node in order.
 * touchMove(Vector3) reports a line from the last node to the pointer. touchCancel reports whether
 * every node was reached and then resets.
 */
using static GDK;
using Assets.Scripts.GDK;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;


public class SelectGuideModule : gdk_base_Imodule {
    bool isTouch;
    Action<bool> touchEndFun;
    Action<int> touchMoveFun;
    Action<Vector2, Vector2> touchMoveLineFun;
    List<GameObject> touchMoveNodeList = new List<GameObject>();
    /// <summary>
    /// -1 means no node has been reached yet.
    /// </summary>
    int touchMoveIndex = -1;

    public void setTouchMoveNodeList(List<RectTransform> touchMoveNodeRTList, Action<bool> _touchEndFun, Action<int> _touchMoveFun, Action<Vector2, Vector2> _touchMoveLineFun) {
        touchMoveNodeList.Clear();
        for (int i = 0; i < touchMoveNodeRTList.Count; i++) {
            var item = touchMoveNodeRTList[i];
            touchMoveNodeList.Add(item.gameObject);
        }
        isTouch = false;
        touchMoveIndex = -1;

        touchEndFun = _touchEndFun;
        touchMoveFun = _touchMoveFun;
        touchMoveLineFun = _touchMoveLineFun;
    }

    /// <summary>
    /// Pops in the child "Image" from scale 0 to 1 over 0.25 seconds and recolours the "textStr"
    /// label.
    /// </summary>
    void selectOnGameObject(GameObject gameObject) {
        Transform img = gdk_utils.FindChild(gameObject.transform, "Image");
        img.gameObject.SetActive(true);
        img.localScale = new Vector2(0, 0);
        img.DOScale(1, 0.25f).SetEase(Ease.Unset).OnComplete(delegate () {
            img.gameObject.SetActive(true);
        });
        Transform textStrT = gdk_utils.FindChild(gameObject.transform, "textStr");
        textStrT.GetComponent<Text>().color = new Color(1, 1, 1, 255);
    }

    /// <summary>
    /// Shrinks the child "Image" to 0 over 0.25 seconds, hides it when done, and recolours the
    /// label.
    /// </summary>
    void selectOffGameObject(GameObject gameObject) {
        Transform img = gdk_utils.FindChild(gameObject.transform, "Image");
        img.localScale = new Vector2(1, 1);
        img.DOScale(0, 0.25f).SetEase(Ease.Unset).OnComplete(delegate () {
            img.gameObject.SetActive(false);
        });
        Transform textStrT = gdk_utils.FindChild(gameObject.transform, "textStr");
        textStrT.GetComponent<Text>().color = new Color(0, 0, 0, 255);
    }

    void addGameObject(GameObject gameObject) {
        selectOnGameObject(gameObject);
    }
    void removeGameObject(GameObject gameObject) {
        selectOffGameObject(gameObject);
    }

    public void touchStart(GameObject gameObject) {
        // Only the first node in the order can start a trace. An empty list throws here.
        if (gameObject == touchMoveNodeList[0]) {
            isTouch = true;
            addGameObject(gameObject);
            touchMoveIndex = 0;
        }
    }

    public void touchMove(GameObject gameObject) {
        if (!isTouch) {
            return;
        }
        // IndexOf gives -1 for objects not in the list, so only the next node counts. For example,
        // with index 0, entering the node at position 1 moves to 1 and calls back with 1, while
        // skipped or revisited nodes are ignored.
        if (touchMoveIndex + 1 == touchMoveNodeList.IndexOf(gameObject)) {
            touchMoveIndex += 1;
            addGameObject(gameObject);
            if (touchMoveFun != null) {
                touchMoveFun(touchMoveIndex);
            }
        }
    }

    public void touchMove(Vector3 toPos) {
        if (isTouch) {
            // isTouch is set only together with touchMoveIndex 0 or higher, so this lookup is in
            // range.
            var fromItem = touchMoveNodeList[touchMoveIndex];
            Vector2 fromPos = fromItem.GetComponent<RectTransform>().localPosition;
            Vector2 endPos = new Vector2(toPos.x, toPos.y);
            if (touchMoveLineFun != null) {
                touchMoveLineFun(fromPos, endPos);
            }
        }
    }

    public void touchCancel(GameObject gameObject) {
        bool isAll = false;
        // With three nodes, isAll is true only if index 2 was reached. A release without
        // touchStart leaves -1, which gives false.
        if (touchMoveIndex == touchMoveNodeList.Count - 1) {
            isAll = true;
        }
        if (touchEndFun != null) {
            // The callback runs before the reset. If it installs a new list, as SelectGuide's
            // first step does, the loop below deselects that new list's nodes.
            touchEndFun(isAll);
        }
        isTouch = false;
        touchMoveIndex = -1;
        selectOffGameObject(gameObject);
        foreach (var node in touchMoveNodeList) {
            selectOffGameObject(node);
        }
    }


}
