/*
 * Tracks an aiming touch and turns it into events for MuzzuleBox. A touch starts only while
 * shooting is allowed, Vector2 moves dispatch GAME_SHOOT_MOVE, and a cancel dispatches
 * GAME_SHOOT_OUT to fire.
 */
using Assets.Scripts.GDK;
using UnityEngine;
public class MuzzuleBoxModule : gdk_base_Imodule
{
    bool isTouch;
    public bool isEndMove = true;
    bool isCanShoot = true;


    public void SetCanShoot(bool bShoot)
    {
        isCanShoot = bShoot;
    }
    /// <summary>
    /// When shooting is off, isTouch stays false and every later touch method returns early.
    /// </summary>
    public void touchStart(GameObject gameObject)
    {
        if (isCanShoot)
        {
            isTouch = true;
        }
    }

    public void touchMove(GameObject gameObject)
    {
        if (!isTouch)
        {
            return;
        }
        Debug.Log("touchMove");
    }

    /// <summary>
    /// Only clears the touch flag and does not fire. Firing comes from touchCancel.
    /// </summary>
    public void touchEnd(GameObject gameObject)
    {
        if (!isTouch)
        {
            return;
        }
        Debug.Log("touchEnd");
        isTouch = false;
    }

    public void touchCancel(GameObject gameObject)
    {
        if (!isTouch)
        {
            return;
        }
        isTouch = false;
        Debug.Log ("touchCancel");
        shootingOut();
    }


    /// <summary>
    /// This overload forwards positions to MuzzuleBox. The GameObject overload only logs.
    /// </summary>
    public void touchMove(Vector2 toPos)
    {
        if (isTouch)
        {
            gdk_game_manager.DispachEvent(EventID.GAME_SHOOT_MOVE, toPos);
        }
    }

    void hideSelectLine()
    {
        gdk_game_manager.DispachEvent(EventID.GAME_SHOOT_CANCLE);
    }
    void shootingOut()
    {
        gdk_game_manager.DispachEvent(EventID.GAME_SHOOT_OUT);
    }
}
