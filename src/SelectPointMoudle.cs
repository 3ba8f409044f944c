/*
 * Declares an empty module class for select points.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;
public class SelectPointMoudle : gdk_base_Imodule {

}
