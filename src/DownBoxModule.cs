/*
 * Declares an empty module type with only a parameterless constructor.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;

public class DownBoxModule : gdk_base_Imodule
{
	public DownBoxModule()
	{
	}

}
