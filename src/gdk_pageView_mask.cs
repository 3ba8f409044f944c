/*
 * Creates count page-indicator toggles under the toggle group when it starts. It then subscribes
 * to pageView, so the indicator for the current page is switched on whenever the page changes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class gdk_pageView_mask : MonoBehaviour
{
    public ToggleGroup toggleGroup;
    public Toggle togglePrefab;
    public gdk_pageView pageView;
    public int count = 1;
    List<Toggle> toggleList = new List<Toggle>();

    /// <summary>
    /// Negative indexes are skipped. Any other index must be below count, because only count
    /// toggles are created.
    /// </summary>
    void OnScrollPageChanged(int currentPageIndex)
    {
        if (currentPageIndex >= 0)
        {
            toggleList[currentPageIndex].isOn = true;
        }
    }

    Toggle CreateToggle()
    {
        var toggle = GameObject.Instantiate(togglePrefab);
        toggle.gameObject.SetActive(true);
        // Parenting the toggle to the group's transform places it in the indicator row. Scale and
        // position are then reset, so the parent's transform does not distort it.
        toggle.transform.SetParent(toggleGroup.transform);
        toggle.transform.localScale = Vector3.one;
        toggle.transform.localPosition = Vector3.zero;
        return toggle;
    }


    void Start()
    {
        for (var i = 0; i < count; i++)
        {
            toggleList.Add(CreateToggle());
        }
        pageView.OnPageChanged = OnScrollPageChanged;
        // Lights the first indicator at startup. This needs count to be at least 1.
        OnScrollPageChanged(0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
