/*
 * Fills one coin pack row: the coin amount, price, bonus badges, an info icon chosen by itype, and
 * the item sprite from UI/Shop plus iconName. Two shop ids are special. 950 removes the row once
 * closeAD is set, and 900 turns the row into a watch-an-ad offer that grants coins directly
 * instead of running the purchase callback.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using Assets.Scripts.GDK;
using static GDK;

public class ShopPanelItem : gdk_base_layer
{
  public RectTransform addIcon01;
  public RectTransform addIcon02;
  public RectTransform iconInfoIcon01;
  public RectTransform iconInfoIcon02;
  public Text info;
  public RectTransform btn;
  public Text MoneyText;
  public Image iconImage;
  public GameObject adBtnBG;

  public void OnData(GameShopModel gameShopModel, Action callback)
  {

    if (gameShopModel.shopID == 950 && GameData.closeAD)
    {
      // Destroy takes effect later in the frame, so the return keeps the rest of OnData from
      // filling a row that is being removed.
      Destroy(gameObject, 0);
      return;
    }

    info.text = gameShopModel.coin.ToString();
    MoneyText.text = "$" + gameShopModel.dollar;

    addIcon01.gameObject.SetActive(gameShopModel.addType == 1);

    float addScale = SDK.Scripts.Utils.Util.string2float(gameShopModel.addScale);

    bool addVis = addScale > 0;
    addIcon02.gameObject.SetActive(addVis);
    if (addVis)
    {
      Text txt = gdk_utils.FindChild(addIcon02, "Text").GetComponent<Text>();
      txt.text = "+" + (addScale * 100).ToString() + "%";
    }

    iconInfoIcon01.gameObject.SetActive(gameShopModel.itype == 1);
    iconInfoIcon02.gameObject.SetActive(gameShopModel.itype == 2);

    adBtnBG.SetActive(false);

    // The ad row shows no price, shows the ad background, and is removed when the shopad switch is
    // off.
    if (gameShopModel.shopID == 900)
    {

      MoneyText.text = string.Empty;
      adBtnBG.SetActive(true);
      if (!GameManager.getFuncOpen("shopad"))
      {
        Destroy(gameObject, 0);
        return;
      }
    }

    btn.GetComponent<Button>().onClick.AddListener(() =>
    {
      gdk_game_manager.PlaySound(AudioID.click);
      if (gameShopModel.shopID == 900)
      {

        // Coins are added only in the first callback; the other two callbacks only log.
        GameManager.PlayAdvert(Advans.SHOPPLAY, "4", () =>
        {
          gdk_game_manager.log("视频完成", 2);
          GameManager.addCoin(gameShopModel.coin);
        }, () =>
        {
          gdk_game_manager.log("广告遇到其它类型错误失败", 2);
        }, () =>
        {
          gdk_game_manager.log("视频取消", 2);
        }, string.Empty);
      }
      else
      {
        callback();
      }
    });

    iconImage.sprite = gdk_game_manager.loadSprite("UI/Shop/" + gameShopModel.iconName);
  }

}
