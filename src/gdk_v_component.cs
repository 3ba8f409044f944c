using UnityEngine;

/// <summary>
/// 组件生命周期基类
/// Owns Unity's Awake, Start, Update and OnDestroy messages and hands them on to the virtual hooks
/// below, so subclasses override the hooks and never declare those messages themselves.
/// Order: Awake -> _OnAwake, OnLoad, OnLoadEnd; Start -> OnStart; Update -> OnUpdate;
/// OnDestroy -> UnLoad (listeners added in OnLoad are removed in UnLoad).
/// </summary>
public class gdk_v_component : MonoBehaviour
{
    public gdk_v_component()
    {
    }

    void Awake()
    {
        _OnAwake();
        OnLoad();
        OnLoadEnd();
    }

    void Start()
    {
        OnStart();
    }

    void Update()
    {
        OnUpdate();
    }

    void OnDestroy()
    {
        UnLoad();
    }

    /// <summary>
    /// 唤醒时最先调用 (gdk_base_scene 在这里注册场景)
    /// </summary>
    public virtual void _OnAwake()
    {
    }

    /// <summary>
    /// 加载 (添加监听)
    /// </summary>
    public virtual void OnLoad()
    {
    }

    /// <summary>
    /// 加载完成
    /// </summary>
    public virtual void OnLoadEnd()
    {
    }

    /// <summary>
    /// 开始
    /// </summary>
    public virtual void OnStart()
    {
    }

    /// <summary>
    /// 每帧
    /// </summary>
    public virtual void OnUpdate()
    {
    }

    /// <summary>
    /// 卸载 (移除监听)
    /// </summary>
    public virtual void UnLoad()
    {
    }
}
