/*
 * Empty module class for the level-cleared panel, deriving from gdk_base_Imodule.
 */
using UnityEngine;
using Assets.Scripts.GDK;

public class GamePassPanelModule : gdk_base_Imodule
{

}
