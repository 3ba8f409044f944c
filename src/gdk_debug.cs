/*
 * Five tween direction names and a wait contract exposing a Tick method.
 */
using UnityEngine;

public enum gdk_dotween_type
{
	TOP,
	LEFT,
	RIGHT,
	BOTTOM,
	CENTER
}

public interface gdk_iWait
{
    bool Tick();
}
