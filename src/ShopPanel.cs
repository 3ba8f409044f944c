/*
 * Builds the shop screen from GameData: the coin balance, the shop list of coin packs plus the ad
 * and no-ads offers, and the gift tab with the newcomer, weekly and plain gift cards. Each buy
 * button runs SDKManager.ClickPay with the item's id, info, name and parsed dollar price. The
 * result callback grants rewards or coins and writes purchase flags into GameData. OnStart fills
 * everything and then opens the tab stored in ShopPanelModule; closing runs the callback set by
 * OnData.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using Assets.Scripts.GDK;
using static GDK;

public class ShopPanel : gdk_base_panel
{

  public RectTransform content;

  public RectTransform CoinIcon;

  public Text coinText;
  public GameObject shopNode;
  public GameObject PackageNode;
  public ShopNovicePackage novicePackage;
  public ShopLimitPackage limitPackage;
  public Text shopText;
  public Text giftText;
  public ShopGiftItem[] gifts;

  /// <summary>
  /// Set by OnData and run after the panel closes. It may stay null, which OncloseClick checks.
  /// </summary>
  private Action callback;

  public ShopAdItem adItem;

  public ShopNoAdItem noAdItem;

  public Toggle shopToggle;

  public Toggle packageToggle;

  public void OnData(Action _callback)
  {
    this.callback = _callback;
  }

  /// <summary>
  /// Content is built before the tab is chosen. Page 1 from ShopPanelModule opens the gift tab; any
  /// other value, including the default 0, opens the shop tab, and the toggles are set to match.
  /// </summary>
  public override void OnStart()
  {

    setText();
    setContent();
    setPackages();

    if (ModuleManger.Module<ShopPanelModule>().GetPage() == 1)
    {
      OnChoicePackage();
      shopToggle.isOn = false;
      packageToggle.isOn = true;

    }
    else
    {
      OnChoiceShop();
      shopToggle.isOn = true;
      packageToggle.isOn = false;
    }
  }

  private void setText()
  {
    coinText.text = GameData.coin.ToString();
  }
  /// <summary>
  /// Routes each gift by itype: 1 goes to the newcomer card, 2 to the weekly card, and 3 to the
  /// next free slot in gifts. Each itype 3 entry takes the next slot in order, so gifts needs at
  /// least as many slots as there are such entries; with three such entries, slots 0, 1 and 2 are
  /// filled.
  /// </summary>
  private void setPackages()
  {
    GameGiftModel[] gameGiftArray = GameData.gameGiftArray;

    int limitCount = 0;

    for (int i = 0; i < gameGiftArray.Length; i++)
    {
      // A fresh local is made on each iteration, so each lambda below captures its own gift rather
      // than the last one.
      GameGiftModel giftItem = gameGiftArray[i];

      if (giftItem.itype == 1)
      {
        novicePackage.OnData(giftItem, () =>
        {
          int shopID = giftItem.shopID;
          string info = giftItem.info;
          string name = giftItem.name;
          // A true result marks the newcomer gift as bought, shows its first three rewards, and
          // reruns OnCheckGift so the weekly card replaces the newcomer card.
          SDKManager.ClickPay(shopID, 1, info, name, SDK.Scripts.Utils.Util.string2float(giftItem.dollar), (bool code) =>
            {
              if (code == false)
              {
                gdk_game_manager.log("取消购买", 2);
              }
              else
              {
                gdk_game_manager.log("购买成功", 2);
                GameData.buyNewerGift = true;
                // Exactly three reward slots are read, so rawdType and rawdCount need at least
                // three entries.
                DayModel[] dayModels = new DayModel[3];
                for (int j = 0; j < 3; j++)
                {
                  DayModel model = new DayModel();
                  model.rewardType = giftItem.rawdType[j];
                  model.rewardCount = giftItem.rawdCount[j];
                  dayModels[j] = model;
                }
                GameManager.showRewardsAlert(dayModels);
                OnCheckGift();
              }
            });//需要支付金额

        });
      }//新手礼包

      if (giftItem.itype == 2)
      {
        limitPackage.OnData(giftItem, () =>
        {
          int shopID = giftItem.shopID;
          string info = giftItem.info;
          string name = giftItem.name;
          SDKManager.ClickPay(shopID, 1, info, name, SDK.Scripts.Utils.Util.string2float(giftItem.dollar), (bool code) =>
            {
              if (code == false)
              {
                gdk_game_manager.log("取消购买", 2);
              }
              else
              {
                gdk_game_manager.log("购买成功", 2);
                // Sets the weekly flag before OnUIUpdate so the card switches to its bought state
                // at once.
                GameData.buyWeekGift = true;

                DayModel[] dayModels = new DayModel[3];
                for (int j = 0; j < 3; j++)
                {
                  DayModel model = new DayModel();
                  model.rewardType = giftItem.rawdType[j];
                  model.rewardCount = giftItem.rawdCount[j];
                  dayModels[j] = model;
                }
                GameManager.showRewardsAlert(dayModels);
                limitPackage.OnUIUpdate();
              }
            });//需要支付金额

        }); //新手限定礼包
      }
      if (giftItem.itype == 3)
      {

        // Plain gifts only show their rewards after payment; no purchase flag is stored for them.
        gifts[limitCount].OnData(giftItem, () =>
        {

          int shopID = giftItem.shopID;
          string info = giftItem.info;
          string name = giftItem.name;
          SDKManager.ClickPay(shopID, 1, info, name, SDK.Scripts.Utils.Util.string2float(giftItem.dollar), (bool code) =>
            {
              if (code == false)
              {
                gdk_game_manager.log("取消购买", 2);
              }
              else
              {
                gdk_game_manager.log("购买成功", 2);

                DayModel[] dayModels = new DayModel[3];
                for (int j = 0; j < 3; j++)
                {
                  DayModel model = new DayModel();
                  model.rewardType = giftItem.rawdType[j];
                  model.rewardCount = giftItem.rawdCount[j];
                  dayModels[j] = model;
                }
                GameManager.showRewardsAlert(dayModels);
              }
            });//需要支付金额

        });

        limitCount++;
      }
    }

    // Runs once after all cards are bound, so that only one of the newcomer and weekly cards is
    // visible.
    OnCheckGift();
  }

  void OnCheckGift()
  {
    // More than three whole days since the first recorded entry counts as having bought the
    // newcomer gift. Four days elapsed gives Days 4, which hides the newcomer card; 3 days 23
    // hours gives Days 3, which keeps it.
    if (ModuleManger.Module<ShopPanelModule>().GetNewerTime().Days > 3)
    {
      GameData.buyNewerGift = true;
    }
    if (ModuleManger.Module<ShopPanelModule>().GetBuyNewerGift())
    {
      novicePackage.gameObject.SetActive(false);
      limitPackage.gameObject.SetActive(true);
    }
    else
    {
      novicePackage.gameObject.SetActive(true);
      limitPackage.gameObject.SetActive(false);
    }
  }
  /// <summary>
  /// Clears old children first, so reopening the panel does not duplicate coin pack rows. An itype
  /// of 3 binds the ad item, 2 binds the no-ads item, and 1 instantiates a ShopPanelItem row under
  /// content.
  /// </summary>
  private void setContent()
  {
    gdk_utils.removeAllChildren(content);
    GameShopModel[] gameShopArray = GameData.gameShopArray;

    for (int i = 0; i < gameShopArray.Length; i++)
    {
      GameShopModel gameShopModel = gameShopArray[i];

      if (gameShopModel.itype == 3)
      {
        //广告
        adItem.OnData(gameShopModel, () =>
        {


        });

        // The visibility of the ad and no-ads items follows the shopad and shopnoad switches from
        // GameManager.getFuncOpen.
        if (!GameManager.getFuncOpen("shopad"))
        {

          adItem.gameObject.SetActive(false);
        }
        else
        {
          adItem.gameObject.SetActive(true);
        }
      }

      if (gameShopModel.itype == 2)
      {
        if (!GameManager.getFuncOpen("shopnoad"))
        {
          noAdItem.gameObject.SetActive(false);
        }
        else
        {
          noAdItem.gameObject.SetActive(true);
        }

        noAdItem.OnData(gameShopModel, () =>
        {
          int shopID = gameShopModel.shopID;
          string info = gameShopModel.info;
          string name = gameShopModel.name;
          SDKManager.ClickPay(shopID, 1, info, name, SDK.Scripts.Utils.Util.string2float(gameShopModel.dollar), (bool code) =>
            {
              if (code == false)
              {
                gdk_game_manager.log("取消购买", 2);
              }
              else
              {
                gdk_game_manager.log("购买成功", 2);

                GameData.closeAD = true;
                noAdItem.OnUIUpdate();
              }
            });//需要支付金额

        });

      }
      if (gameShopModel.itype == 1)
      {
        GameObject go = gdk_game_manager.loadPrefab(ItemID.ShopPanelItem);
        go.transform.SetParent(content, false);

        go.GetComponent<ShopPanelItem>().OnData(gameShopModel, () =>
        {
          int _shopID = gameShopModel.shopID;
          string info = gameShopModel.info;
          string name = gameShopModel.name;

          SDKManager.ClickPay(_shopID, 1, info, name, SDK.Scripts.Utils.Util.string2float(gameShopModel.dollar), (bool code) =>
            {
              if (code == false)
              {
                gdk_game_manager.log("取消购买", 2);
              }
              else
              {
                gdk_game_manager.log("购买成功", 2);
                //购买成功
                GameManager.showAddCoinAlert(gameShopModel.coin, 2);
                GameManager.addCoin(gameShopModel.coin);

                // Shop id 950 also sets closeAD, so this coin pack doubles as the no-ads purchase,
                // and the no-ads item is refreshed to show Purchased.
                if (_shopID == 950)
                {
                  GameData.closeAD = true;
                  noAdItem.OnUIUpdate();
                }

                // Refreshes the coin label only after addCoin has updated the balance.
                setText();
              }
            });//需要支付金额

        });
      }
    }
  }
  public void OnShowSettingClick()
  {
    gdk_game_manager.showSetting(SettingID.SETTING);
    gdk_game_manager.PlaySound(AudioID.click);
  }

  public void OncloseClick()
  {
    close();
    if (callback != null)
    {
      callback();
    }
  }

  public void OnShowSelectClick()
  {
    gdk_game_manager.PlaySound(AudioID.click);
    this.OncloseClick();
  }

  /// <summary>
  /// The active tab label is tinted blue and the other white; OnChoicePackage mirrors this.
  /// </summary>
  public void OnChoiceShop()
  {
    shopNode.SetActive(true);
    PackageNode.SetActive(false);
    shopText.color = Color.blue;
    giftText.color = Color.white;
  }

  public void OnChoicePackage()
  {
    shopNode.SetActive(false);
    PackageNode.SetActive(true);
    shopText.color = Color.white;
    giftText.color = Color.blue;
  }
}
