using Assets.Scripts.GDK;
using UnityEngine;

public class LockLock : gdk_base_UI
{
  //是否可以改变，如果可以改变开锁上锁，如果不可以，常量状态
      bool canChange = false;
      bool isOpen = true;
      bool isZheng = true;
      bool isJiaJian = false;
    /// <summary>
    /// 加减
    /// </summary>
    /// <param name="bJia"></param>
    public void SetJiaJian(bool bJia)
    {
        // While on, isZheng moves together with isOpen.
        isJiaJian = bJia;
    }

    /// <summary>
    /// 设置是否可以改变锁的状态
    /// </summary>
    /// <param name="bChange"></param>
    public void SetCanChange(bool bChange)
    {
         canChange = bChange;
    }
    /// <summary>
    /// 设置锁状态
    /// </summary>
    /// <param name="bOpen"></param>
    public void SetOpen(bool bOpen)
    {
        if (canChange)
        {
            isOpen = bOpen;
            if (isJiaJian)
            {
                // In this mode, isZheng is set equal to the new open state.
                isZheng = bOpen;
            }
        }
    }

    public bool GetOpen()
    {
        return isOpen;
    }
    public bool GetZheng()
    {
        return isZheng;
    }

    public void OnChangeState()
    {
        if (canChange)
        {
            isOpen = !isOpen;
            if (isJiaJian)
            {
                // Both flags flip together, so they stay equal only if they started equal.
                isZheng = !isZheng;
            }
        }
    }


}
