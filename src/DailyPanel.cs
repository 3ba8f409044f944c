/*
 * Runs the seven-day sign-in panel. On load, initData uses checkSignDay to find the day to claim
 * and whether today is already claimed. It then fills one cloned row per GameData.DaysArray entry
 * and the separate day-seven box. OnSignClick records the claim, hands out the reward for
 * curSignDay, marks the matching item and disables the button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.GDK;
using static GDK;

public class DailyPanel : gdk_base_panel
{
    #region Property 
    public RectTransform scrollContent;
    public RectTransform rowItemBox;
    public RectTransform sevenItemBox;
    /// <summary>
    /// Set true in checkSignDay when a saved entry equals today's day of year; nothing in this
    /// class sets it back to false.
    /// </summary>
    bool bSigned=false;
    //显示最近签到日
    public int curSignDay=1;
    public Button signButton;
    private List<RectTransform> daysItem;
    #endregion

    #region System 
    public override void OnLoad()
    {
        initData();
    }
    #endregion

    #region Function
    public void OnSignClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        // The claim is recorded before any reward step. Day 7 passes all of Days7Array to
        // showRewardsAlert; other days use the single DaysArray entry whose Day matches.
        GameManager.OnSignDay(curSignDay);
        GameManager.sendCustomEvent(CustomEventID.DAYLY_SIGN,new List<string>{curSignDay+string.Empty});
        if(curSignDay==7)
        {
            DayModel[] daysInfo = GameData.Days7Array;
            GameManager.showRewardsAlert(daysInfo);
            sevenItemBox.GetComponent<DailySevenItem>().OnSign();
        }else
        {
            DayModel[] daysInfos = GameData.DaysArray;
        
            for(int i=0;i<daysInfos.Length;i++)
            {
                if(daysInfos[i].Day==curSignDay)
                {
                    ModuleManger.Module<GameSceneModule>().OnGainTools(daysInfos[i].rewardType,daysInfos[i].rewardCount);  
                    GameManager.showAddCoinAlert(daysInfos[i].rewardCount,daysInfos[i].rewardType);
                    break;
                }
            }
            // Indexes the row list by day minus one, so this relies on DaysArray being ordered by
            // Day starting at 1.
            daysItem[curSignDay-1].GetComponent<DailyItem>().OnSign();
        }
        disableBtn();
    }

    public void disableBtn()
    {
        signButton.interactable = false;
    }
    public void initData()
    {
        //根据存档，判断当天是否签到，显示日子

        //更新当前可填充的day
        //如果bSigned，去掉当前可填充的day
        rowItemBox.gameObject.SetActive(true);
        gdk_utils.removeAllChildren(scrollContent);
        daysItem = new List<RectTransform>();
        checkSignDay();
        if(bSigned)
        {

            disableBtn();   
        }
        DayModel[] daysInfo = GameData.DaysArray;
        DayModel[] days7Info = GameData.Days7Array;
        for (int i = 0; i < daysInfo.Length; i++)
        {
            DayModel curProp = daysInfo[i];
            RectTransform rowItem = GameObject.Instantiate(rowItemBox);
            rowItem.gameObject.SetActive(true);
            rowItem.SetParent(scrollContent,false);
            bool isSign =IsSign(curProp.Day);
            rowItem.GetComponent<DailyItem>().OnData(curProp,isSign);
            daysItem.Add(rowItem);
        }
        bool issevenSign = IsSign(7);
        sevenItemBox.GetComponent<DailySevenItem>().OnData(days7Info,issevenSign);
        rowItemBox.gameObject.SetActive(false);
    }
    public bool IsSign(int day)
    {
        // Returns true when the saved list holds at least day entries (day of 1 or more); the
        // stored values themselves are not compared. For example, two saved entries make days 1
        // and 2 read as signed.
        List<int> days =GameManager.GetSignDays();
        if(days==null){
            return false;
        }
        for(int i=0;i<days.Count;i++)
        {
            if(i+1==day)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 获取当前签到到第几天
    /// </summary>
    public void checkSignDay()
    {
        //读档,获取已经签到数据
        List<int>days = GameManager.GetSignDays();
        if(days==null||days.Count==0)
        {
            curSignDay=1;
        }else{
            // With saved entries [100, 101], a today of day 102 gives curSignDay 3; a today of day
            // 101 sets bSigned and leaves curSignDay at 2, the day already claimed.
            curSignDay = days.Count;
            DateTime toDay = DateTime.Today;
                for(int i=0;i<days.Count;i++)
                {
                    if(days[i]==toDay.DayOfYear)
                    {
                        //已签到
                        bSigned=true;
                    }
                }
                if(!bSigned)
                {
                    curSignDay= curSignDay+1;   
                }
        }
        // Seven saved entries with today unclaimed reach 8 here. The saved record is replaced with
        // an empty list and the cycle restarts at day 1.
        if(curSignDay==8)
        {
            //此时已经连续签到7天，置为空，进入循环
            GameData.dailyRecod=SimpleJson.SimpleJson.SerializeObject(new List<int>());
            curSignDay =1;
        }
    }

    public void OnCloseClick(){
        gdk_game_manager.PlaySound(AudioID.click);

        close();
    }
    #endregion
}
