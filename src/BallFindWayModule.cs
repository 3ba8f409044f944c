/*
 * Shared store for the muzzle position in local and world space, a flag telling whether the first
 * returning ball has set it, and a total ball count that defaults to 50.
 */
using UnityEngine;
using Assets.Scripts.GDK;

public class BallFindWayModule : gdk_base_Imodule
{
    private Vector2 shootPos;
    private Vector2 wordShootPos;

    private bool isSet;

    private int allBalls = 50;


    public void SetWordShootPos(Vector2 pos)
    {
        wordShootPos = pos;
    }

    public Vector2 GetWordShootPos()
    {
        return wordShootPos;
    }



    /// <summary>
    /// Ignored once the flag is set, so only the first ball of a round moves the local muzzle until
    /// SetShoot(false) clears it.
    /// </summary>
    public void SetShootPos(Vector2 pos)
    {
        if (!isSet){
            shootPos = pos;
        }
    }

    public Vector2 getShootPos()
    {
        return shootPos;
    }


    public bool IsShoot(){
        return isSet;
    }
    public void SetShoot(bool haveMuzzel)
    {
        isSet = haveMuzzel;
    }



    public void SetAllBallNum(int num)
    {
        allBalls = num;
    }

    public int GetAllBallNums()
    {
        return allBalls;
    }
}
