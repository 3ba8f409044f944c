/*
 * Declares an empty module type that adds no members to its base class.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;


public class GameBgBoxModule : gdk_base_Imodule
{

}
