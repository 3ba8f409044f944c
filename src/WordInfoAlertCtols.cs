/*
 * Turns left and right button clicks into offsets of -1 and +1 for the callback set in OnData;
 * clicks before that do nothing.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using System;

public class WordInfoAlertCtols : gdk_base_UI {

    private Action<int> onCallback;
    public void OnData(Action<int> callback)
    {
        onCallback = callback;
    }

    public void OnLeftBtnClick()
    {
        if (onCallback != null)
        {
            onCallback(-1);
        }
    }
    public void OnRightBtnClick()
    {
        if (onCallback != null) { 
        onCallback(1);
        }

    }
}
