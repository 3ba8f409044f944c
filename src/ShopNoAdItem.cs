/*
 * Shows the no-ads offer: OnData stores the shop model, sets the purchased or price state through
 * OnUIUpdate, then binds the button to the caller's callback. When GetBuyNoAd reports true, the
 * button is disabled and the price is replaced by Purchased.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using Assets.Scripts.GDK;
using static GDK;
public class ShopNoAdItem : gdk_base_layer {
  public RectTransform btn;
  public Text MoneyText;

  private GameShopModel myGiftInfo;

  public void OnData(GameShopModel gameShopModel, Action callback) {
    myGiftInfo = gameShopModel;
    OnUIUpdate();
    btn.GetComponent<Button>().onClick.AddListener(() => {
      gdk_game_manager.PlaySound(AudioID.click);
      callback();
    });
  }

  public void OnUIUpdate() {
    if (ModuleManger.Module<ShopPanelModule>().GetBuyNoAd()) {
      MoneyText.text = "Purchased";
      btn.GetComponent<Button>().interactable = false;
    } else {
      btn.GetComponent<Button>().interactable = true;
      MoneyText.text = "$" + myGiftInfo.dollar;
    }
  }
}
