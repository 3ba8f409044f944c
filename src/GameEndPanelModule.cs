/*
 * Empty module class for the level-failed panel, deriving from gdk_base_Imodule.
 */
using UnityEngine;
using Assets.Scripts.GDK;

public class GameEndPanelModule : gdk_base_Imodule
{

}
