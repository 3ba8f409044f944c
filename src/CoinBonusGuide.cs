/*
 * Guide layer that attaches a guide alert showing info image 4 under box and destroys itself 0.1
 * seconds after the alert's button is clicked; it also builds a three-key list and passes it to
 * initListBox.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;


public class CoinBonusGuide : BaseGuideLayer
{
    public RectTransform ListBox;
    public override void OnStart()
    {
        bindItemTouch();
        showBtns();
    }
    void showBtns()
    {
        List<string> keyList = new List<string>();
        keyList.Add("L");
        keyList.Add("A");
        keyList.Add("D");
        initListBox(keyList);
    }
    void initListBox(List<string> keyList)
    {
    }

    void bindItemTouch()
    {
        GameObject clickPrefab = gdk_game_manager.loadPrefab(GuideID.ALERT);
        clickPrefab.GetComponent<GuideAlert>().OnData(4, () =>
        {
            Destroy(gameObject, 0.1f);
        });
        clickPrefab.transform.SetParent(box);
    }
}
