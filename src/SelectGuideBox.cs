/*
 * On every GUI event, converts the mouse position to world space and raises it by half this box's
 * height plus 80. SelectGuideModule receives it as the rubber-band end point.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;
using static GDK;
using Assets.Scripts.GDK;

public class SelectGuideBox : gdk_base_UI {


    void OnGUI() {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
        mousePos.y += gameObject.GetComponent<RectTransform>().rect.size.y / 2 + 80;
        ModuleManger.Module<SelectGuideModule>().touchMove(mousePos);
    }
}
