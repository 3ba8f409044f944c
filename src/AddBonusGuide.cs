/*
 * Attaches a guide alert with info image 5 to box at once but keeps view hidden. After the 1f
 * delay given to gdk_runTime.setTimeOut it reveals the view and starts the arrow loop. Clicking
 * the alert removes this layer and runs callback.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine;

public class AddBonusGuide : BaseGuideLayer
{
    public RectTransform arrow;
    public override void OnStart()
    {
        bindItemTouch();
        view.gameObject.SetActive(false);
        gdk_runTime.setTimeOut(() =>
        {
            view.gameObject.SetActive(true);
            showBtns();
        }, 1f);
    }

    void showBtns()
    {
        var arrowEndPos = arrow.localPosition;
        // The arrow loops 50 units left of where it was placed and back, e.g. from (200,0) to
        // (150,0) and back to (200,0).
        arrowMove(arrow, arrowEndPos - new Vector3(50, 0, 0), arrowEndPos);
    }

    void bindItemTouch()
    {
        GameObject clickPrefab = gdk_game_manager.loadPrefab(GuideID.ALERT);
        clickPrefab.GetComponent<GuideAlert>().OnData(5, () =>
        {
            Destroy(gameObject, 0.1f);
            if (callback != null) { callback(); }
        });
        clickPrefab.transform.SetParent(box);
    }
}
