/*
 * Fills the newcomer gift card with its price, bonus badge, reward counts and icons, and binds its
 * button to the caller's callback after a click sound. As its last step, OnData reads from
 * ShopPanelModule the time elapsed since the first recorded entry; the module's first call also
 * records that entry.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using Assets.Scripts.GDK;
using static GDK;
public class ShopNovicePackage : gdk_base_layer {
  public RectTransform addIcon02;
  public RectTransform btn;
  public Text MoneyText;

  public Text daojishiText;

  public Image[] rawdIcons;
  public Text[] rardCounts;

  private GameGiftModel myGiftInfo;

  private TimeSpan _curTime;

  private Coroutine tickCor;

  public void OnData(GameGiftModel giftModel, Action callback) {
    myGiftInfo = giftModel;

    MoneyText.text = "$" + giftModel.dollar;

    float addScale = SDK.Scripts.Utils.Util.string2float(giftModel.addScale);

    bool addVis = addScale > 0;
    addIcon02.gameObject.SetActive(addVis);
    if (addVis) {
      Text txt = gdk_utils.FindChild(addIcon02, "Text").GetComponent<Text>();
      // With a bonus of 0.5 from string2float, this prints +50%. A bonus of zero or less hides the
      // badge entirely.
      txt.text = "+" + (addScale * 100).ToString() + "%";
    }

    btn.GetComponent<Button>().onClick.AddListener(() => {
      gdk_game_manager.PlaySound(AudioID.click);
      callback();
    });

    setReward(giftModel.rawdCount);

    setRewardIcon(giftModel.rawdType);

    _curTime = ModuleManger.Module<ShopPanelModule>().GetNewerTime();
  }

  /// <summary>
  /// Slot i gets counts[i], so rardCounts must be at least as long as counts. Slots past the length
  /// of counts keep their old text.
  /// </summary>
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
  /// Type 2 uses the common sprite. Types other than 2 to 7 leave the sprite unchanged before the
  /// native resize.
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

}
