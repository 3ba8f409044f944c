/*
 * On Awake, caches the viewport's RectTransform and passes its transform to
 * gdk_utils.removeAllChildren.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(RectTransform))]
public class gdk_scrollView_viewport : MonoBehaviour
{
    private RectTransform rectTransformCom;

    private void Awake()
    {
        rectTransformCom = gameObject.GetComponent<RectTransform>();
        init();
    }

    void init()
    {
        gdk_utils.removeAllChildren(gameObject.transform);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
