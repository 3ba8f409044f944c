/*
 * Returns the fixed level count of 150, the same count LevelPanel uses as a literal when building
 * the grid.
 */
using UnityEngine;
using Assets.Scripts.GDK;

public class LevelPanelModule : gdk_base_Imodule
{
    #region Property 
    private int counts = 150;
    #endregion

    #region Function
    //获取全部关卡数
    public int GetAllLevelsNum(){
        return counts;
    }
    #endregion
}
