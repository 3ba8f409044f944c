/*
 * Unity component that stores enter and exit animation settings, a DOTween Ease and a
 * gdk_dotween_type direction for each, and exposes them through getters for other code to read.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 效果控制
/// </summary>
public class gdk_dotween : MonoBehaviour
{
    /// <summary>
    /// Serialized but hidden from the default Inspector, so these values are saved with the scene
    /// or prefab yet not shown as ordinary fields.
    /// </summary>
    [HideInInspector]
    [SerializeField()]
    [Tooltip("显示缓冲动画")]
    private Ease showEase;

    [HideInInspector]
    [SerializeField()]
    [Tooltip("隐藏缓冲动画")]
    private Ease hideEase;

    /// <summary>
    /// Both directions default to LEFT when no other value has been serialized.
    /// </summary>
    [HideInInspector]
    [SerializeField()]
    [Tooltip("显示类型")]
    private gdk_dotween_type showType = gdk_dotween_type.LEFT;

    [HideInInspector]
    [SerializeField()]
    [Tooltip("隐藏类型")]
    private gdk_dotween_type hideType = gdk_dotween_type.LEFT;


    public gdk_dotween()
    {

    }

    /// <summary>
    /// 获取进入动画的方向
    /// </summary>
    /// <returns></returns>
    public gdk_dotween_type getShowType()
    {
        return showType;
    }

    /// <summary>
    /// 获取退出动画的方向
    /// </summary>
    /// <returns></returns>
    public gdk_dotween_type getHideType()
    {
        return hideType;
    }

    /// <summary>
    /// 获取进入动画的缓动样式
    /// </summary>
    /// <returns></returns>
    public Ease getShowEase()
    {
        return showEase;
    }

    /// <summary>
    /// 获取退出动画的缓动样式
    /// </summary>
    /// <returns></returns>
    public Ease getHideEase()
    {
        return hideEase;
    }
}
