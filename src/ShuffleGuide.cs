/*
 * Shuffle tutorial step. It shows alert 3, whose callback destroys the guide. The view is hidden
 * for one second, then shown while the two arrows slide in from opposite sides. The change button
 * dispatches RANDOM_HIDE_SELECT_LIST and plays a skill sound. The tip button plays a click and
 * removes the guide after 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

using UnityEngine.UI;
using Assets.Scripts.GDK;

public class ShuffleGuide : BaseGuideLayer {

    public RectTransform arrow1;
    public RectTransform arrow2;

    public override void OnStart() {
        bindItemTouch();
        view.gameObject.SetActive(false);
        gdk_runTime.setTimeOut(delegate ()
        {
            view.gameObject.SetActive(true);
            showBtns();
        }, 1f);

    }

    void showBtns() {
        Vector3 fromPos1 = arrow1.localPosition;
        Vector3 fromPos2 = arrow2.localPosition;
        // arrow1 starts 50 units to the left of its resting place and arrow2 starts 50 units to
        // the right.
        arrowMove(arrow1, fromPos1 - new Vector3(50, 0, 0), fromPos1);
        arrowMove(arrow2, fromPos2 - new Vector3(-50, 0, 0), fromPos2);
    }

    void bindItemTouch() {
        GameObject alert = gdk_game_manager.loadPrefab(GuideID.ALERT);
        alert.GetComponent<GuideAlert>().OnData(3, delegate ()
        {
            Destroy(gameObject, 0.1f);
        });

        alert.transform.SetParent(box);
    }

    public void OnChangeBtnClick() {
        gdk_game_manager.DispachEvent(EventID.RANDOM_HIDE_SELECT_LIST);
        gdk_game_manager.PlaySound(AudioID.skill_0);
    }

    public void OnTipOneBtnClick() {
        Destroy(gameObject, 0.1f);
        gdk_game_manager.PlaySound(AudioID.click);
    }

}
