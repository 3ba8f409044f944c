/*
 * Shows the combined day-seven reward box: a signed mark plus one icon and count for each DayModel
 * in the array DailyPanel passes in. OnData fills every slot through OnShowItem, and OnSign shows
 * the mark once day seven is claimed.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;
using DG.Tweening;

public class DailySevenItem : gdk_base_layer
{
    #region Property 
    public Image qdImage;
    private int splitIndex;
    private DayModel[] _dayInfo;

    public Image[] imageIcons;
    public Text[] iconText;
    #endregion

    #region Function
    public void OnData(DayModel[] dayInfo,bool isSign)
    {
        _dayInfo = dayInfo;
        if (isSign)
        {
            qdImage.gameObject.SetActive(true);
        }
        else
        {
            qdImage.gameObject.SetActive(false);
        }
        // imageIcons and iconText are indexed in step with dayInfo, so both arrays need at least
        // dayInfo.Length elements.
        for(int i=0;i<dayInfo.Length;i++)
        {
            OnShowItem(dayInfo[i],imageIcons[i],iconText[i]);
        }
    }

    public void OnShowItem(DayModel dayInfo,Image images,Text numText){
        numText.text ="x"+ dayInfo.rewardCount.ToString();
        // Uses the same type-to-sprite mapping as DailyItem; types outside 2 to 7 leave the slot's
        // sprite unchanged.
        if(dayInfo.rewardType==2)
        {
            images.sprite = gdk_game_manager.loadSprite("UI/Common/common_zs");
        }else if(dayInfo.rewardType==3)
        {
            images.sprite = gdk_game_manager.loadSprite("UI/Game/dj_2");
        }
        else if (dayInfo.rewardType == 4)
        {
            images.sprite = gdk_game_manager.loadSprite("UI/Game/dj_1");
        }
        else if (dayInfo.rewardType == 5)
        {
            images.sprite = gdk_game_manager.loadSprite("UI/Game/dj_5");
        }
        else if (dayInfo.rewardType == 6)
        {
            images.sprite = gdk_game_manager.loadSprite("UI/Game/dj_3");
        }
        else if (dayInfo.rewardType == 7)
        {
            images.sprite = gdk_game_manager.loadSprite("UI/Game/dj_4");
        }
        images.SetNativeSize();
    }

    public void OnSign()
    {
        qdImage.gameObject.SetActive(true);
    }
    #endregion
}
