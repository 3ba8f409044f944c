using UnityEngine;
using GDK;
using Assets.Scripts.GDK;
/// <summary>
/// Module with no members.
/// </summary>
public class SelectPointMoudle : gdk_base_Imodule {

}
