/*
 * Aims and fires the ball. GAME_SHOOT_MOVE draws an aim line from the muzzle toward the touch,
 * GAME_SHOOT_OUT fires toward the last accepted aim point, and GAME_SHOOP_START rearms for the
 * next shot. Between firing and rearming, onceShootOver blocks aiming and a second shot, and
 * MuzzuleBoxModule's can-shoot flag is turned off so new touches are ignored. The muzzle position
 * comes from BallFindWayModule and is read again each time it is needed.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;
public class MuzzuleBox : gdk_base_UI
{
    public LineManager lineMgr;
    Vector2 shootPosition;
    Vector2 muzzlePos;
    public Transform tempGO;
    bool onceShootOver;
    public override void OnLoad()
    {
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, SetCanShoot);
        gdk_game_manager.AddEventListener<Vector2>(EventID.GAME_SHOOT_MOVE, showSelectMoveLine);
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOT_CANCLE, hideMoveLine);
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOT_OUT, shootingOut);
        gdk_game_manager.AddEventListener<int>(EventID.GAME_PLAY_START, createGuide);

    }
    public override void UnLoad()
    {
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOP_START, SetCanShoot);
        gdk_game_manager.RemoveEventListener<Vector2>(EventID.GAME_SHOOT_MOVE, showSelectMoveLine);
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOT_CANCLE, hideMoveLine);
        gdk_game_manager.RemoveEventListener(EventID.GAME_SHOOT_OUT, shootingOut);
        gdk_game_manager.RemoveEventListener<int>(EventID.GAME_PLAY_START, createGuide);
    }
    public override void OnStart()
    {
        lineMgr.HideAll();
    }
    public void onShowEvent()
    {
        gameObject.SetActive(true);
    }
    public void onHideEvent()
    {
        gameObject.SetActive(false);
    }

    public void SetCanShoot()
    {
        muzzlePos = getMuzzle();
        ModuleManger.Module<BallFindWayModule>().SetShoot(false);
        ModuleManger.Module<MuzzuleBoxModule>().SetCanShoot(true);
        // Rearming clears the one-shot lock. SetShoot(false) on BallFindWayModule is called before
        // shooting is allowed again.
        onceShootOver = false;
        lineMgr.changeBigBallBg();
    }
    /// <summary>
    /// Builds the aim line's balls at the muzzle when play starts. The level argument is not used.
    /// </summary>
    public void createGuide(int level)
    {
        muzzlePos = getMuzzle();
        lineMgr.OnCreateBalls(muzzlePos);
    }
    /// <summary>
    /// Set only while aiming, so a release uses whatever the last move decided.
    /// </summary>
    bool curCanShoot;
    void showSelectMoveLine(Vector2 movePos)
    {
        if (onceShootOver)
        {
            return;
        }

        // Placing tempGO at the touch's world position and reading localPosition turns it into
        // tempGO's parent space, the space the muzzle position is compared in.
        tempGO.position = movePos;
        Vector2 toPos = tempGO.localPosition;
        muzzlePos = getMuzzle();
        // The angle is measured between up and the vector from the touch to the muzzle. A touch
        // straight above the muzzle gives 180 and is accepted, while one level with it gives 90
        // and is rejected with the line hidden. Values over 90 and up to 97 keep the previous line
        // and curCanShoot unchanged.
        float angle = Vector2.Angle(Vector2.up, (muzzlePos - toPos).normalized);
        if (angle <= 97)
        {
            if (angle <= 90)
            {
                curCanShoot = false;
                hideMoveLine();
            }
            return;
        }

        shootPosition = toPos;
        curCanShoot = true;
        var dis = shootPosition - muzzlePos;
        lineMgr.Change(dis.normalized, muzzlePos);
    }
    void hideMoveLine()
    {
        lineMgr.HideAll();
    }

    void shootingOut()
    {
        // Fires only if the last move landed in the accepted range.
        if (curCanShoot)
        {
            OnShooting();
        }
    }
    void OnShooting()
    {
        if (onceShootOver)
        {
            return;
        }
        onceShootOver = true;
        ModuleManger.Module<MuzzuleBoxModule>().SetCanShoot(false);
        // The raw offset from muzzle to aim point is sent, not normalized.
        var dis = shootPosition - muzzlePos;
        gdk_game_manager.DispachEvent<Vector2>(EventID.GAME_BALL_FORCE, dis);
        // This makes GameCtolBox show the down panel and hide the menu and slider.
        gdk_game_manager.DispachEvent(EventID.SHOW_PLAY_RECORD);
        lineMgr.HideAll();
    }

    Vector3 getMuzzle ()
    {
        return ModuleManger.Module<BallFindWayModule>().getShootPos();
    }
}
