/*
 * Shows up to three daily rewards and, on click, grants each one through GameSceneModule before
 * closing. OnData must run first, because OnClick reads the rewards it stores.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;
using UnityEngine.UI;


//分享领取
public class RewardsAlert : gdk_base_alert_layer {

    public Transform content;
    public RewardItem[] rewardItems;

    //三天奖励数据
    private DayModel[] rewardInfos;

    public void OnData(DayModel[] daysInfo)
    {
        rewardInfos = daysInfo;

        // All three slots start hidden, so with fewer than three rewards the rest stay hidden, and
        // any reward past the third is ignored.
        rewardItems[0].gameObject.SetActive(false);
        rewardItems[1].gameObject.SetActive(false);
        rewardItems[2].gameObject.SetActive(false);

        for (int i = 0; i < daysInfo.Length && i < 3; i++)
        {

            DayModel itemInfo = daysInfo[i];
            rewardItems[i].gameObject.SetActive(true);
            rewardItems[i].OnData(itemInfo.rewardCount.ToString(), itemInfo.rewardType);

        }
    }

    public void OnClick()
    {
        //根据奖励数据 更新玩家数据
        for (int i = 0; i < rewardInfos.Length && i < 3; i++)
        {

            DayModel itemInfo = rewardInfos[i];
            //修改模块数据
            ModuleManger.Module<GameSceneModule>().OnGainTools(itemInfo.rewardType, itemInfo.rewardCount);

        }

        close();
    }
}
