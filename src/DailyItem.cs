/*
 * Fills one row of the daily sign-in list from a DayModel: it shows the reward count, the signed
 * mark and a sprite chosen by reward type. DailyPanel calls OnData once on each cloned row, then
 * calls OnSign when that day is claimed.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using UnityEngine.UI;
using DG.Tweening;

public class DailyItem : gdk_base_layer
{
    #region Property 
    public Text textIndex;
    public Image image;
    public Image zsImage;
    public Image qdImage;
    private int splitIndex;
    private DayModel _dayInfo;
    #endregion

    #region Function
    /// <summary>
    /// isSign only switches the signed mark; rows for days already signed still show their reward.
    /// </summary>
    public void OnData(DayModel dayInfo, bool isSign)
    {
        _dayInfo = dayInfo;
        splitIndex = _dayInfo.Day;
        if (textIndex)
        {
            textIndex.text ="x"+ _dayInfo.rewardCount.ToString();
        }

        if (isSign)
        {
            qdImage.gameObject.SetActive(true);
        }
        else
        {
            qdImage.gameObject.SetActive(false);
        }
        // Only reward types 2 through 7 load a sprite; any other type keeps the image's current
        // sprite, which SetNativeSize then resizes to.
        if(dayInfo.rewardType==2)
        {
            image.sprite = gdk_game_manager.loadSprite("UI/Common/common_zs");
        }else if(dayInfo.rewardType==3)
        {
            image.sprite = gdk_game_manager.loadSprite("UI/Game/dj_2");
        }
        else if (dayInfo.rewardType == 4)
        {
            image.sprite = gdk_game_manager.loadSprite("UI/Game/dj_1");
        }
        else if (dayInfo.rewardType == 5)
        {
            image.sprite = gdk_game_manager.loadSprite("UI/Game/dj_5");
        }
        else if (dayInfo.rewardType == 6)
        {
            image.sprite = gdk_game_manager.loadSprite("UI/Game/dj_3");
        }
        else if (dayInfo.rewardType == 7)
        {
            image.sprite = gdk_game_manager.loadSprite("UI/Game/dj_4");
        }
        image.SetNativeSize();
    }

    public void OnSign()
    {
        qdImage.gameObject.SetActive(true);
    }
    #endregion
}
