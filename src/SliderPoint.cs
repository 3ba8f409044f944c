/*
 * A slider point whose release is passed to SliderBoxModule.touchCancel. Its down and enter
 * handlers are empty, but Unity sends pointer up only to an object that handles pointer down.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using static GDK;
using Assets.Scripts.GDK;
//按钮
public class SliderPoint : gdk_base_UI ,IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler {

    public string strKey;

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData) {
    }
    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData) {
    }
    void IPointerUpHandler.OnPointerUp(PointerEventData eventData) {
        ModuleManger.Module<SliderBoxModule>().touchCancel(gameObject);
    }
}
