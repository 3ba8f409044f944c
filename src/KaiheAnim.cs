/*
 * Animates two side pieces, leftItem and rightItem, between a narrow open width and a wide closed
 * width at a fixed height of 61. OnStart snaps them to the open state. OpenAnim and CloseAnim
 * tween a 0 to 100 percentage over one second and turn it into a width. When a tween completes, it
 * snaps to the exact end state, because integer division keeps the tweened width from reaching the
 * maximum.
 */
using Assets.Scripts.GDK;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

public class KaiheAnim : gdk_base_UI
{
    public RectTransform leftItem;
    public RectTransform rightItem;

    /// <summary>
    /// The two pieces are 13 wide when open and 34 wide when closed.
    /// </summary>
    int maxSize = 34;
    int minSize = 13;

    public override void OnStart()
    {
        OpenState();
    }


    #region 引导文本模块

    /// <summary>
    /// 显示
    /// </summary>
    public void OpenAnim()
    {
        DOTween.To(() => 99, (int x) =>
        {
            // Width is x*21/100+13 in integers: x 99 gives 2079/100=20, so 33, and x 1 gives 13.
            int size = x * (maxSize - minSize) / 100 + minSize;
            leftItem.sizeDelta = new Vector2(size, 61);
            rightItem.sizeDelta = new Vector2(size, 61);
        }, 1, 1f).OnComplete(() =>
        {
            // Snaps both pieces to exactly minSize after the tween.
            OpenState();
        });
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void CloseAnim()
    {
        DOTween.To(() => 10, (int x) =>
        {
            // Starts at x 10, which gives 210/100=2, so 15, and ends at 99, which gives 33;
            // CloseState then sets it to 34.
            int size = x * (maxSize - minSize) / 100 + minSize;
            leftItem.sizeDelta = new Vector2(size, 61);
            rightItem.sizeDelta = new Vector2(size, 61);
        }, 99, 1f).OnComplete(() =>
        {
            CloseState();
        });
    }


    /// <summary>
    /// 打开状态
    /// </summary>
    public void OpenState()
    {
         leftItem.sizeDelta= new Vector2(minSize, 61);
        rightItem.sizeDelta = new Vector2(minSize, 61);
    }
    
    /// <summary>
    /// 关闭状态
    /// </summary>
    public void CloseState()
    {
        leftItem.sizeDelta= new Vector2(maxSize, 61);
        rightItem.sizeDelta = new Vector2(maxSize, 61);
    }
    #endregion
}
