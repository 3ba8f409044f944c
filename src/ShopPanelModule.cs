/*
 * Exposes shop state to the panels: the tab to open, which is kept in memory, and purchase flags
 * and counters read straight from GameData. GetNewerTime stores the current time on first use and
 * afterwards returns the time elapsed since that stored moment.
 */
using UnityEngine;
using System;
using DG.Tweening;
using Assets.Scripts.GDK;
using static GDK;
public class ShopPanelModule : gdk_base_Imodule
{

  private int choicePage;

  public void SetPage(int ipage)
  {
    choicePage = ipage;
  }

  public int GetPage()
  {
    return choicePage;
  }

  public int GetLookAdCount()
  {
    return GameData.dayLookAd;
  }

  public bool GetBuyNewerGift()
  {
    return GameData.buyNewerGift;
  }

  public bool GetBuyWeekerGift()
  {
    return GameData.buyWeekGift;
  }

  public bool GetBuyNoAd()
  {
    return GameData.closeAD;
  }

  public TimeSpan GetNewerTime()
  {
    DateTime curDateTime = DateTime.Now;

    // On the first call, the returned span is close to zero, since the stored time is now.
    if (GameData.newerEnter == string.Empty)
    {
      GameData.newerEnter = SimpleJson.SimpleJson.SerializeObject(curDateTime);
    }
    else
    {
      curDateTime = SimpleJson.SimpleJson.DeserializeObject<DateTime>(GameData.newerEnter);
    }

    return DateTime.Now - curDateTime;

  }

}
