/*
 * Runs a two-step tutorial in which the player drags through letter items in a set order. OnStart
 * attaches pointer handlers to each item and a pointer tracker to LineBox. The first step then
 * hands the order C, A, T (items 0, 1, 2) to SelectGuideModule. The module calls back as nodes are
 * reached (redraw lit segments), as the pointer moves (draw the rubber-band line) and on release.
 * A full trace removes the alert, dispatches OPEN_TRUE_ANSWER with the keys, and starts the second
 * step with order 1, 0, 2. Finishing that step destroys the guide.
 */
using System.Collections.Generic;
using static GDK;
using Assets.Scripts.GDK;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class SelectGuide : BaseGuideLayer {

    public RectTransform LineBgBox;
    public RectTransform LineBox;
    public RectTransform ListBox;
    public RectTransform moveLineItem;
    public RectTransform LineBgBoxItem;
    public RectTransform LineBoxItem;
    public RectTransform pathItem;

    public List<RectTransform> itemList = new List<RectTransform>();

    /// <summary>
    /// Pointer down, enter and up on each letter now reach SelectGuideModule, and LineBox reports
    /// the pointer position every GUI event.
    /// </summary>
    override public void OnStart() {
        for (int i = 0; i < itemList.Count; i++) {
            RectTransform item = itemList[i];
            item.gameObject.AddComponent<SelectGuideItem>();
        }
        LineBox.gameObject.AddComponent<SelectGuideBox>();

        bindItemTouch1();
    }

    void bindItemTouch1() {
        List<string> keyList = new List<string>() { "C", "A", "T" };
        initListBox(keyList);

        var alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        var alertJS = alert.GetComponent<GuideAlert>();
        alertJS.OnData(1);
        alert.transform.SetParent(box);

        // Each value indexes itemList and gives the order the player must trace, so here item 0
        // must be touched first.
        List<int> touchIndex = new List<int>() { 0, 1, 2 };
        var _itemList = getTouchItemIndexList(touchIndex);
        // setTouchMoveNodeList clears the module's previous list and progress, so this order fully
        // replaces any earlier one.
        ModuleManger.Module<SelectGuideModule>().setTouchMoveNodeList(_itemList,
            delegate (bool isAll) {
                if (isAll) {
                    Destroy(alert, 0f);
                    gdk_game_manager.DispachEvent<List<string>, bool>(EventID.OPEN_TRUE_ANSWER, keyList, false);
                    bindItemTouch2();
                }
                // This runs on every release, complete or not, hiding the rubber band and clearing
                // the lit segments.
                touchEndFun();
            },
            delegate (int len) {
                touchMoveFun(len, _itemList);
            },
            delegate (Vector2 fromPos, Vector2 endPos) {
                touchMoveLineFun(fromPos, endPos);
            }
        );
        initBoxItemList(_itemList);
    }

    void bindItemTouch2() {
        List<string> keyList = new List<string>() { "A", "C", "T" };
        initListBox(keyList);

        var alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        var alertJS = alert.GetComponent<GuideAlert>();
        alertJS.OnData(2);
        alert.transform.SetParent(box);

        // The same three items are reused in a new order, so this step has to start from item 1.
        List<int> touchIndex = new List<int>() { 1, 0, 2 };
        var _itemList = getTouchItemIndexList(touchIndex);
        ModuleManger.Module<SelectGuideModule>().setTouchMoveNodeList(_itemList,
            delegate (bool isAll) {
                if (isAll) {
                    Destroy(alert, 0f);
                    gdk_game_manager.DispachEvent<List<string>, bool>(EventID.OPEN_TRUE_ANSWER, keyList, false);
                    // After the second step the whole guide removes itself 0.1 seconds later.
                    Destroy(gameObject, 0.1f);
                }
                touchEndFun();
            },
            delegate (int len) {
                touchMoveFun(len, _itemList);
            },
            delegate (Vector2 fromPos, Vector2 endPos) {
                touchMoveLineFun(fromPos, endPos);
            }
        );
        initBoxItemList(_itemList);
    }

    void initListBox(List<string> keyList) {

    }

    void touchEndFun() {
        moveLineItem.gameObject.SetActive(false);
        gdk_utils.removeAllChildren(LineBox);
    }
    void touchMoveLineFun(Vector2 fromPos, Vector2 endPos) {
        moveLineItem.gameObject.SetActive(true);
        drawLineFun(moveLineItem, fromPos, endPos);
    }
    /// <summary>
    /// len is the index of the last node reached, and the loop includes it: len 2 copies three
    /// nodes, which gives two segments.
    /// </summary>
    void touchMoveFun(int len, List<RectTransform> _itemList) {
        List<RectTransform> drawLineNodeList = new List<RectTransform>();
        for (int i = 0; i <= len; i++) {
            drawLineNodeList.Add(_itemList[i]);
        }
        showSelectMoveLine(drawLineNodeList);
    }

    /// <summary>
    /// Null entries are skipped, so the result can be shorter than touchIndex. An index outside
    /// itemList throws.
    /// </summary>
    List<RectTransform> getTouchItemIndexList(List<int> touchIndex) {
        List<RectTransform> indexList = new List<RectTransform>();
        for (int i = 0; i < touchIndex.Count; i++) {
            var item = itemList[touchIndex[i]];
            if (item) {
                indexList.Add(item);
            }
        }
        return indexList;
    }

    void initBoxItemList(List<RectTransform> _itemList) {
        showSelectLine(_itemList);
        showPathMove(_itemList);
    }

    /// <summary>
    /// Loops a hint marker along the node positions forever, 2 seconds per pass. DOKill first stops
    /// the tween left from the previous step. An empty list throws at paths[0].
    /// </summary>
    void showPathMove(List<RectTransform> moveNodeList) {
        List<Vector3> paths = new List<Vector3>();
        foreach (var node in moveNodeList) {
            Vector3 toPos = node.GetComponent<RectTransform>().localPosition;
            paths.Add(toPos);
        }

        pathItem.DOKill();
        pathItem.localPosition = paths[0];
        var tweener = pathItem.DOLocalPath(paths.ToArray(), 2f, PathType.Linear, PathMode.Full3D);

        // Auto-kill is off and loops are -1, so the tween keeps repeating until DOKill is called
        // on pathItem.
        tweener.SetAutoKill(false);
        tweener.SetLoops(-1);
        tweener.SetEase(Ease.Unset);
        tweener.Play();
    }
    /// <summary>
    /// Rebuilds LineBox from scratch on each call, adding one bar per consecutive pair of nodes.
    /// Pairs at the same position get no bar.
    /// </summary>
    void showSelectMoveLine(List<RectTransform> moveNodeList) {
        gdk_utils.removeAllChildren(LineBox);
        RectTransform lastItem = null;
        foreach (var node in moveNodeList) {
            if (lastItem) {
                Vector3 fromPos = lastItem.GetComponent<RectTransform>().localPosition;
                Vector3 toPos = node.GetComponent<RectTransform>().localPosition;
                if (fromPos != toPos) {
                    GameObject item = Instantiate(LineBoxItem.gameObject);
                    item.SetActive(true);
                    RectTransform itemRT = item.GetComponent<RectTransform>();
                    itemRT.SetParent(LineBox, false);
                    drawLineFun(itemRT, fromPos, toPos);
                }
            }
            lastItem = node;
        }
    }
    /// <summary>
    /// Draws the full path as background bars under LineBgBox, one per consecutive pair, skipping
    /// pairs at the same position.
    /// </summary>
    void showSelectLine(List<RectTransform> moveNodeList) {
        gdk_utils.removeAllChildren(LineBgBox);
        RectTransform lastItem = null;
        foreach (var node in moveNodeList) {
            if (lastItem) {
                Vector3 fromPos = lastItem.GetComponent<RectTransform>().localPosition;
                Vector3 toPos = node.GetComponent<RectTransform>().localPosition;
                if (fromPos != toPos) {
                    GameObject item = Instantiate(LineBgBoxItem.gameObject);
                    item.SetActive(true);
                    RectTransform itemRT = item.GetComponent<RectTransform>();
                    itemRT.SetParent(LineBgBox, false);
                    drawLineFun(itemRT, fromPos, toPos);
                }
            }
            lastItem = node;
        }
    }

    /// <summary>
    /// Stretches a bar between two points: its width becomes the distance, cut to a whole number,
    /// and its height is kept. The bar is centred at the midpoint and turned about Z by
    /// Utils.TanAngle's angle. From (0,0) to (100,0), the width is 100 and the centre is (50,0).
    /// </summary>
    void drawLineFun(RectTransform itemRT, Vector3 fromPos, Vector3 toPos) {
        //计算两点距离
        float distance = Vector3.Distance(fromPos, toPos);
        //计算两点中点位置
        Vector3 centerPos = Vector3.Lerp(fromPos, toPos, 0.5f);
        //计算两点角度
        float angle = Utils.TanAngle(fromPos, toPos);

        //设置宽高
        itemRT.sizeDelta = new Vector2((int)distance, itemRT.rect.size.y);
        //设置位置
        itemRT.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
        itemRT.localPosition = centerPos;

    }
}
