/*
 * Shop entry for a watch-ad reward: OnData stores the model, refreshes the button state and adds a
 * click listener. Shop ID 900 plays an ad and, on completion, adds the model's coin, counts the
 * view and refreshes; any other ID runs the callback passed in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.GDK;
using System;
using static GDK;

public class ShopAdItem : gdk_base_layer
{
    #region Property 
    public RectTransform btn;
    public Text MoneyText;

    public GameObject adBtnBG;  //广告报红装置

    private GameShopModel myGiftInfo;
    #endregion


    #region Function
    public void OnData(GameShopModel gameShopModel,Action callback)
    {
        myGiftInfo = gameShopModel;
        OnUIUpdate();
        //绑定点击
        btn.GetComponent<Button>().onClick.AddListener(() => {
            gdk_game_manager.PlaySound(AudioID.click);
            //这里调用广告播放接口
            
            if(gameShopModel.shopID == 900)
            {
                GameManager.PlayAdvert(Advans.SHOPPLAY,"4",
                ()=>{
                   gdk_game_manager.log("视频完成",2);
                    GameManager.addCoin(gameShopModel.coin);
                    GameData.dayLookAd ++;
                    OnUIUpdate();
                },
                ()=>{
                   // Error and cancel only log; no coins are added and dayLookAd is unchanged.
                   gdk_game_manager.log("广告遇到其它类型错误失败",2);
                    //AdError
                },
                ()=>{
                   gdk_game_manager.log("视频取消",2);
                    //AdCancel
                 }, string.Empty);
            }else{
                //执行下一步
                callback();
            }
          }
        );

    }

    public void OnUIUpdate()
    {
        // At five or more views counted by ShopPanelModule, the button is disabled and shows "next
        // day"; below that it is enabled with empty text.
        if(ModuleManger.Module<ShopPanelModule>().GetLookAdCount()>=5)
        {
            MoneyText.text = "next day";
            adBtnBG.SetActive(false);
            btn.GetComponent<Button>().interactable = false;
        }
        else{
            btn.GetComponent<Button>().interactable = true;
            adBtnBG.SetActive(true);
            MoneyText.text = string.Empty;  
        }
    }
    #endregion
}
