/*
 * Gives every material on this object's renderer the render queue held in RenderQueue when the
 * component starts.
 */
using DG.Tweening;
using UnityEngine;

public class RendererQueueEdit : MonoBehaviour
{
    public int RenderQueue = 2200;
    private void Start()
    {
        SetRenderer();
    }

    /// <summary>
    /// 设置渲染队列
    /// </summary>
    public void SetRenderer()
    {
        // 获取组件身上材质球对象，记住，这里不是sharedMaterial
        Renderer render = GetComponent<Renderer>();
        // Materials are per-renderer instances, so other objects sharing the same material keep
        // their own queue.
        foreach (Material mat in render.materials)
        {
            mat.renderQueue = RenderQueue;
        }
    }
}
