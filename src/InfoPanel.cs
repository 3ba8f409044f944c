/*
 * Panel class deriving from gdk_base_panel with no members of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.GDK;

public class InfoPanel : gdk_base_panel
{
   
}
