/*
 * Second-skill tutorial step. It shows alert 6, hides the view, and after one second shows it with
 * the arrow sliding in from 50 units to the left. The tip button plays a click, clears box and
 * view, and shows alert 7.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using Assets.Scripts.GDK;

public class SkillTwoGuide : BaseGuideLayer {
    public RectTransform arrow;
    public RectTransform ListBox;

    public override void OnStart() {
        bindItemTouch();
        this.view.gameObject.SetActive(false);
        gdk_runTime.setTimeOut(delegate () {
            this.view.gameObject.SetActive(true);
            showBtns();
        }, 1f);
    }

    void showBtns() {
        Vector3 fromPos = arrow.localPosition;
        arrowMove(arrow, fromPos - new Vector3(50, 0, 0), fromPos);
    }

    void bindItemTouch() {
        var alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        RectTransform itemRT = alert.GetComponent<RectTransform>();
        alert.GetComponent<GuideAlert>().OnData(6);
        itemRT.SetParent(box);
    }

    void bindItemTouch2() {
        var alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        RectTransform itemRT = alert.GetComponent<RectTransform>();
        alert.GetComponent<GuideAlert>().OnData(7);
        itemRT.SetParent(box);
        // The second alert is placed 300 units below the origin of box once it is parented there.
        itemRT.localPosition = new Vector2(0, -300);
    }

    public void OnTipTwoBtnClick() {
        gdk_game_manager.PlaySound(AudioID.click);
        OnTipTwoBtnAction();
    }

    void OnTipTwoBtnAction() {
        gdk_utils.removeAllChildren(box);
        gdk_utils.removeAllChildren(view);
        bindItemTouch2();
        instantiateDisplayBox();

    }
    void instantiateDisplayBox() {
    }

    /// <summary>
    /// Shakes rotation and position for one second with strength 10 and vibrato 10, each playing
    /// once.
    /// </summary>
    void PlayItemTween(GameObject item)
    {
        //摇头
        item.transform.DOShakeRotation(1f, new Vector2(10, 10), 10, 180).SetLoops(1, LoopType.Incremental);
        item.transform.DOShakePosition(1f, new Vector2(10, 10), 10, -180, false).SetLoops(1, LoopType.Incremental);
    }

}
