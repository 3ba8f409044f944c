/*
 * Empty module class for the quick panel, deriving from gdk_base_Imodule.
 */
using UnityEngine;
using Assets.Scripts.GDK;

public class QuickPanelModule : gdk_base_Imodule
{

}
