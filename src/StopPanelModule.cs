/*
 * Holds no state and no methods beyond an empty public constructor.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Scripts.GDK;
public class StopPanelModule
{
  public StopPanelModule() { }

}
