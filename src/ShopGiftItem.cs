/*
 * Fills one gift card in the shop from a GameGiftModel: the price label, an optional bonus-percent
 * badge, a click handler that plays the click sound and runs the caller's callback, and the reward
 * counts and icons for each slot. OnData stores the model first because setRewardIcon reads
 * rawdCount back from it to choose sprites.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using Assets.Scripts.GDK;
using static GDK;

public class ShopGiftItem : gdk_base_layer
{
  public RectTransform addIcon02;
  public RectTransform btn;
  public Text MoneyText;
  public Image[] rawdIcons;
  public Text[] rardCounts;

  private GameGiftModel myGiftInfo;

  public void OnData(GameGiftModel giftModel, Action callback)
  {
    myGiftInfo = giftModel;

    MoneyText.text = "$" + giftModel.dollar;

    // A bonus above zero shows the badge as a percentage: if string2float yields 0.2, the label
    // reads +20%. A bonus of zero or less hides the badge.
    float addScale = SDK.Scripts.Utils.Util.string2float(giftModel.addScale);

    bool addVis = addScale > 0;
    addIcon02.gameObject.SetActive(addVis);
    if (addVis)
    {
      Text txt = gdk_utils.FindChild(addIcon02, "Text").GetComponent<Text>();
      txt.text = "+" + (addScale * 100).ToString() + "%";
    }

    btn.GetComponent<Button>().onClick.AddListener(() =>
    {
      gdk_game_manager.PlaySound(AudioID.click);
      callback();
    });

    setReward(giftModel.rawdCount);

    setRewardIcon(giftModel.rawdType);
  }

  /// <summary>
  /// Writes counts[i] into slot i as x followed by the number, so rardCounts needs at least as many
  /// entries as counts.
  /// </summary>
  void setReward(int[] counts)
  {
    for (int i = 0; i < counts.Length; i++)
    {
      rardCounts[i].text = "x" + counts[i].ToString();
    }
  }

  void setRewardIcon(int[] types)
  {
    for (int i = 0; i < types.Length; i++)
    {
      setIcon(rawdIcons[i], types[i], myGiftInfo.rawdCount[i]);
    }
  }

  /// <summary>
  /// Type 2 picks its sprite by count: 3000, 5000 and 10000 each have their own sprite, and any
  /// other count gets the common one. Types outside 2 to 7 keep the current sprite, but every call
  /// still resizes the image to its native size.
  /// </summary>
  void setIcon(Image img, int rewardType, int rewardCount)
  {
    if (rewardType == 2)
    {
      if (rewardCount == 3000)
      {
        img.sprite = gdk_game_manager.loadSprite("UI/Shop/store_j_zs7");
      }
      else if (rewardCount == 5000)
      {
        img.sprite = gdk_game_manager.loadSprite("UI/Shop/store_j_zs8");
      }
      else if (rewardCount == 10000)
      {
        img.sprite = gdk_game_manager.loadSprite("UI/Shop/store_j_zs9");
      }
      else
      {
        img.sprite = gdk_game_manager.loadSprite("UI/Shop/common_zs");
      }
    }
    else if (rewardType == 3)
    {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_2");
    }
    else if (rewardType == 4)
    {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_1");
    }
    else if (rewardType == 5)
    {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_5");
    }
    else if (rewardType == 6)
    {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_3");
    }
    else if (rewardType == 7)
    {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_4");
    }

    img.SetNativeSize();
  }

}
