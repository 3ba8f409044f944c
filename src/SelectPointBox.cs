/*
 * On every GUI event, converts the mouse position to world space and passes its x and y to
 * MuzzuleBoxModule.touchMove.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;
using static GDK;
using Assets.Scripts.GDK;

public class SelectPointBox : gdk_base_UI
{
    void OnGUI()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        ModuleManger.Module<MuzzuleBoxModule>().touchMove((Vector2)mousePos);
    }
}
