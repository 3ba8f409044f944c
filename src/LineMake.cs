/*
 * Each click flips bShow and shows or hides v and h together, when both exist.
 */
using UnityEngine;

public class LineMake : MonoBehaviour {
	public GameObject v;
	public GameObject h;
	public bool bShow=true;

	public void OnClick()
	{
		bShow=!bShow;
		if (v&&h) {
			v.SetActive (bShow);
			h.SetActive (bShow);
		}
	}
}
