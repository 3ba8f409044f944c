/*
 * Empty module class for the info panel, deriving from gdk_base_Imodule.
 */
using Assets.Scripts.GDK;

public class InfoPanelModule : gdk_base_Imodule
{

}
