/*
 * A letter button for the tracing guide. Pointer down, enter and up are forwarded to
 * SelectGuideModule's touchStart, touchMove and touchCancel. strKey is read at load from the text
 * of the child named "textStr".
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using static GDK;
using Assets.Scripts.GDK;
//按钮
public class SelectGuideItem : gdk_base_UI ,IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler {

    public string strKey;

    override public void OnLoad() {
        strKey = gdk_utils.FindChild(gameObject.transform, "textStr").GetComponent<Text>().text;
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) {
        ModuleManger.Module<SelectGuideModule>().touchStart(gameObject);
    }
    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData) {
        ModuleManger.Module<SelectGuideModule>().touchMove(gameObject);
    }
    /// <summary>
    /// Unity sends pointer up to the object that took the pointer down, so a release is reported
    /// through the item the drag started on.
    /// </summary>
    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) {
        ModuleManger.Module<SelectGuideModule>().touchCancel(gameObject);
    }
}
