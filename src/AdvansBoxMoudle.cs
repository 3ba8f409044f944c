using System;
using Assets.Scripts.GDK;

/// <summary>
/// 广告节奏: interstitials paced by the remote switches, and the banner in play.
/// Every PlayAD ends in exactly one of its two callbacks: onDone when no ad is due, when the ad
/// finishes or is cancelled; onOther when the ad fails on its type and on the other type.
/// </summary>
public class AdvansBoxMoudle : gdk_base_Imodule
{
    //上次插屏后进入的关卡数
    private int enterCount = 0;
    //上次插屏的时间(秒)
    private long lastAdTime = 0;

    /// <summary>
    /// 进入关卡
    /// </summary>
    public void OnEnterGame()
    {
        enterCount++;
    }

    /// <summary>
    /// 当前是否该播插屏: not bought "no ads", the switch on, from AdStart on, every jg1 levels
    /// (jg2 from AdAllStar on), timejg seconds apart, with the odds of the current level.
    /// </summary>
    public bool IsAdDue()
    {
        if (GameData.closeAD)
        {
            return false;
        }
        if (!GameManager.IsOpenAd())
        {
            return false;
        }
        int level = GameData.index;
        if (level < GameManager.getStartLevel())
        {
            return false;
        }
        int jiange = GameManager.getJianGe1();
        if (level >= GameManager.getAllStartLevel())
        {
            jiange = GameManager.getJianGe2();
        }
        if (enterCount < jiange)
        {
            return false;
        }
        if (gdk_utils.GetTimeStamp() - lastAdTime < GameManager.getJiangeTime())
        {
            return false;
        }
        //关卡从0开始
        float odds = GameManager.getIndexAdSwitchOdds(level - 1);
        return gdk_utils.Random(0, 100) < odds * 100;
    }

    /// <summary>
    /// 播放插屏
    /// </summary>
    /// <param name="placementId">Advans ID</param>
    /// <param name="adType">广告类型</param>
    /// <param name="onDone">广告结束或不需要播放</param>
    /// <param name="onOther">广告失败</param>
    public void PlayAD(string placementId, string adType, Action onDone, Action onOther)
    {
        if (!IsAdDue())
        {
            onDone();
            return;
        }
        enterCount = 0;
        lastAdTime = gdk_utils.GetTimeStamp();
        GameManager.PlayAdvert(placementId, adType, onDone, () =>
        {
            //换另一种广告类型再试一次
            string otherType = GameManager.getOtherAdType(adType);
            if (otherType == adType)
            {
                onOther();
                return;
            }
            GameManager.PlayAdvert(placementId, otherType, onDone, onOther, onDone);
        }, onDone);
    }

    /// <summary>
    /// 显示banner
    /// </summary>
    public void PlayBanner()
    {
        if (GameData.closeAD || !GameManager.IsOpenAd())
        {
            return;
        }
        SDKManager.ClickAdvert(Advans.GAMEBANNER, "1", (int code) =>
        {
            GameManager.log("banner结果:" + code, 2);
        });
    }

    /// <summary>
    /// 移除banner
    /// </summary>
    public void HideBanner()
    {
        SDKManager.RemoveAdvert(Advans.GAMEBANNER, null);
    }
}
