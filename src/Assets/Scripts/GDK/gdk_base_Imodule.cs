/*
 * Empty class deriving from gdk_Imodule that adds no members of its own.
 */
using UnityEngine;

namespace Assets.Scripts.GDK
{
    public class gdk_base_Imodule : gdk_Imodule
    {
    }

}
