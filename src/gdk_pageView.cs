using System;
using UnityEngine;

/// <summary>
/// 翻页视图
/// OnPageChanged is told the index of the page now shown (gdk_pageView_mask lights its dot).
/// </summary>
public class gdk_pageView : MonoBehaviour
{
    public Action<int> OnPageChanged;
}
