/*
 * Declares an empty layer type that adds nothing to its base class.
 */
using UnityEngine;
using static GDK;
using Assets.Scripts.GDK;
using DG.Tweening;

public class EnemyItem : gdk_base_layer
{

}
