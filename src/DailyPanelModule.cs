/*
 * Empty module class for the daily sign-in panel, deriving from gdk_base_Imodule.
 */
using Assets.Scripts.GDK;

public class DailyPanelModule : gdk_base_Imodule
{
    #region Property 
    #endregion

    #region System 
    #endregion

    #region Function
    #endregion
}
