/*
 * Declares an empty module class for the achievement panel.
 */
using static GDK;
using Assets.Scripts.GDK;

public class AchievePanelModule : gdk_base_Imodule {

}
