/*
 * Records touch state and, when a touch is cancelled, clears it and dispatches GAME_SHOOT_OUT.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SliderBoxModule : gdk_base_Imodule
{
    bool isTouch = false;

    public void touchStart(GameObject gameObject)
    {
        isTouch = true;
    }

    public void touchCancel(GameObject gameObject)
    {
        isTouch = false;
       shootingOut();
    }

    private void shootingOut()
    {
        gdk_game_manager.DispachEvent(EventID.GAME_SHOOT_OUT);
    }
}
