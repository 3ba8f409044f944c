/*
 * Empty module class that adds no members to gdk_base_Imodule.
 */
using Assets.Scripts.GDK;
using UnityEngine;
public class MenuBoxModule : gdk_base_Imodule
{
}
