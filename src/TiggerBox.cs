/*
 * Holds one public flag; EnemyBox drops grid cells whose flag is true.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;

public class TiggerBox : gdk_base_UI
{
	public bool isTrigger = false;

}
