/*
 * Drives the weekly limited gift card: it shows the gift's bonus badge and rewards, wires its buy
 * button to the caller's callback, and switches between a buyable look and an already-bought look.
 * OnData must store the model before it calls OnUIUpdate, because OnUIUpdate reads the dollar
 * price in the unbought state. ShopPanel calls OnUIUpdate again after a successful purchase.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using Assets.Scripts.GDK;
using static GDK;
public class ShopLimitPackage : gdk_base_layer {
  public RectTransform addIcon02;
  public RectTransform btn;
  public Text MoneyText;
  public Image iconImage;

  public GameObject purchasedFlag;

  public Image[] rawdIcons;
  public Text[] rardCounts;

  private GameGiftModel myGiftInfo;

  public void OnData(GameGiftModel giftModel, Action callback) {
    myGiftInfo = giftModel;
    OnUIUpdate();

    float addScale = SDK.Scripts.Utils.Util.string2float(giftModel.addScale);

    bool addVis = addScale > 0;
    addIcon02.gameObject.SetActive(addVis);
    if (addVis) {
      Text txt = gdk_utils.FindChild(addIcon02, "Text").GetComponent<Text>();
      txt.text = "+" + (addScale * 100).ToString() + "%";
    }

    // Clearing the listeners first keeps repeated OnData calls from stacking several callbacks on
    // one click.
    btn.GetComponent<Button>().onClick.RemoveAllListeners();
    btn.GetComponent<Button>().onClick.AddListener(() => {
      gdk_game_manager.PlaySound(AudioID.click);
      callback();
    });

    setReward(giftModel.rawdCount);

    setRewardIcon(giftModel.rawdType);
  }

  void setReward(int[] counts) {
    for (int i = 0; i < counts.Length; i++) {
      rardCounts[i].text = "x" + counts[i].ToString();
    }
  }

  void setRewardIcon(int[] types) {
    for (int i = 0; i < types.Length; i++) {
      setIcon(rawdIcons[i], types[i]);
    }
  }

  /// <summary>
  /// Unlike the plain gift card, type 2 always uses the common sprite whatever the count. Unknown
  /// types keep the current sprite.
  /// </summary>
  void setIcon(Image img, int rewardType) {

    if (rewardType == 2) {
      img.sprite = gdk_game_manager.loadSprite("UI/Shop/common_zs");
    } else if (rewardType == 3) {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_2");
    } else if (rewardType == 4) {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_1");
    } else if (rewardType == 5) {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_5");
    } else if (rewardType == 6) {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_3");
    } else if (rewardType == 7) {
      img.sprite = gdk_game_manager.loadSprite("UI/Game/dj_4");
    }

    img.SetNativeSize();
  }

  /// <summary>
  /// Reads the bought flag through ShopPanelModule. When it is set, the card shows the flag, greys
  /// the icon, replaces the price with next week and disables the button.
  /// </summary>
  public void OnUIUpdate() {
    if (ModuleManger.Module<ShopPanelModule>().GetBuyWeekerGift()) {
      purchasedFlag.SetActive(true);
      MoneyText.text = "next week";
      iconImage.color = Color.grey;
      btn.GetComponent<Button>().interactable = false;
    } else {
      btn.GetComponent<Button>().interactable = true;
      iconImage.color = Color.white;
      purchasedFlag.SetActive(false);
      MoneyText.text = "$" + myGiftInfo.dollar;
    }
  }

}
