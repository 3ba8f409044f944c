/*
 * Page indicator with one dot per page: the current page's dot shows its first child, and every
 * other dot shows its second.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using System.Collections.Generic;

public class WordInfoAlertPoints : gdk_base_UI {

    public RectTransform content;


    public List<RectTransform> itemList;

    public void OnData(int count)
    {
        // itemList[0] is the template dot: clone it until there is one dot per page, hide the rest.
        for (int i = itemList.Count; i < count; i++)
        {
            RectTransform item = GameObject.Instantiate(itemList[0]);
            item.SetParent(content, false);
            itemList.Add(item);
        }
        // Dots left over from a larger earlier count are hidden, not destroyed, and are reused
        // later.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(i < count);
        }
        OnShowData(0);
    }

    public void OnShowData(int index)
    {

        for (int i = 0, len = itemList.Count; i < len; i++) {

            var item = itemList[i];

            item.GetChild(0).gameObject.SetActive(i==index);
            item.GetChild(1).gameObject.SetActive(i!=index);
        }
    }
}
