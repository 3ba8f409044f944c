/*
 * Builds the name and description for props 0 to 4 as a new PropModel on each call; PropPanel asks
 * for exactly those five indices.
 */
using UnityEngine;
using Assets.Scripts.GDK;

public class PropPanelModule : gdk_base_Imodule
{
    #region Property 
    #endregion

    #region System 
    #endregion

    #region Function
    public PropModel GetPropInfo(int index)
    {
        PropModel p = new PropModel();
        if(index ==0)
        {
            p.propName = "Flash";
            p.des = "Reduce the durability of all bricks by 20 points.";
        }
        else if(index== 1)
        {
            p.propName = "Add";
            p.des = "In this level , add 10 balls.";
        }else if(index==2)
        {
            p.propName = "Eliminate";
            p.des = "Eliminate the bottom row of bricks.";
        }else if(index==3)
        {
            p.propName = "x2";
            p.des = "In this turn ,the ball deals damage x2.";
        }else if(index==4)
        {
            p.propName = "Iron brick";
            p.des = "In this turn ,set 5 iron blocks at the bottom.";
        }
        // Any other index returns a new PropModel with propName and des left unassigned by this
        // method.
        return p;
    }
    #endregion
}
