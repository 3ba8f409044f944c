/*
 * Shows the panel and blinks rower for two seconds, or hides both.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.GDK;

public class QuickPanel : gdk_base_panel
{
    public GameObject rower;

    public  void onShowEvent()
    {
        this.gameObject.SetActive(true);
        rower.SetActive(true);
        bool bShow = false;
         DOTween.To(() => {
            return 1;
        }, (x) => {
            // x tweens as an int from 1 to 99, so rower is visible while x / 30 is odd: 30 to 59
            // and 90 to 99.
            bShow = x / 30 % 2 == 1;
            rower.SetActive(bShow);
        }, 99, 2.0f).OnComplete(() => {
            rower.SetActive(false);
        });

    }

    public  void onHideEvent()
    {
         this.gameObject.SetActive(false);
        rower.SetActive(false);
    }

}
