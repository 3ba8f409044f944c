using UnityEngine;

/// <summary>
/// Names given to the layer planes that gdk_scene_manager creates under its GUI layer, one name per
/// layer singleton.
/// </summary>
internal class UIBoxType
{
    /// <summary>
    /// These are static fields rather than constants, so assigning one at runtime changes the name
    /// that later layer creation uses.
    /// </summary>
    public static string floorLayer = "floorLayer";
    public static string menuLayer = "menuLayer";
    public static string panelLayer = "panelLayer";
    public static string popMenuLayer = "popMenuLayer";
    public static string settingLayer = "settingLayer";
    public static string alertLayer = "alertLayer";
    public static string messageLayer = "messageLayer";
    public static string guideLayer = "guideLayer";
    public static string tipLayer = "tipLayer";
    public static string waitingLayer = "waitingLayer";
    public static string loadingLayer = "loadingLayer";
    public static string systemPopLayer = "systemPopLayer";
    public static string debugLayer = "debugLayer";
    public static string logLayer = "logLayer";

    public UIBoxType()
    {
    }
}
