/*
 * On Awake, configures the content object's vertical layout and size fitter, then passes its
 * transform to gdk_utils.removeAllChildren.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(VerticalLayoutGroup))]
[RequireComponent(typeof(ContentSizeFitter))]
public class gdk_scrollView_content : MonoBehaviour
{
    private VerticalLayoutGroup verticalLayoutCom;
    private ContentSizeFitter contentSizeCom;

    private void Awake()
    {
        verticalLayoutCom = gameObject.GetComponent<VerticalLayoutGroup>();
        contentSizeCom = gameObject.GetComponent<ContentSizeFitter>();
        // Zero spacing stacks the children directly against each other.
        verticalLayoutCom.spacing = 0f;
        contentSizeCom.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
        // Height follows the children's combined preferred heights, so the content grows as items
        // are added. Width is left to the RectTransform's own settings.
        contentSizeCom.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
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
