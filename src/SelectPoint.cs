/*
 * A touch point that forwards pointer down, enter and up to MuzzuleBoxModule's touchStart,
 * touchMove and touchCancel, passing its own GameObject. strKey is a public field this class never
 * sets.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using static GDK;
using Assets.Scripts.GDK;
//按钮
public class SelectPoint : gdk_base_UI ,IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler {

    public string strKey;
    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) {
        ModuleManger.Module<MuzzuleBoxModule>().touchStart(gameObject);
    }
    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData) {
        ModuleManger.Module<MuzzuleBoxModule>().touchMove(gameObject);
    }
    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) {
        ModuleManger.Module<MuzzuleBoxModule>().touchCancel(gameObject);
    }
}
