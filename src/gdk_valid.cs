/*
 * Tracks whether the component is alive, dropping to false when it is destroyed.
 */
using UnityEngine;

//是否销毁判断
public class gdk_valid : MonoBehaviour
{
	public bool isValid=true;

	public void Awake()
    {
		isValid=true;
	}

	public void OnDestroy()
    {
		isValid=false;
	}

}
