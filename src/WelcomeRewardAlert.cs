/*
 * Welcome reward popup. OnData shows an item icon and amount from a config entry and chooses which
 * buttons appear; the buttons then grant the reward, either directly or after an advert, and close
 * the popup. For ID 104 the coin amount is drawn once in OnData, so the number shown is the number
 * granted. The background icon spins every frame.
 */
using UnityEngine;
using Assets.Scripts.GDK;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class WelcomeRewardAlert : gdk_base_alert_layer
{

    public RectTransform iconBg;
    WelcomeConfigItemModel config;
    public RectTransform iconBox;
    public RectTransform coinMoveBoX;
    public Text valueText;

    public Button moveBtn;
    public Button addBtn1;
    public Button addBtn2;
    int coinNum;

    public void OnData(int num, WelcomeConfigItemModel _config)
    {

        coinMoveBoX.gameObject.SetActive(false);
        config = _config;
        // Starts as the 101 icon, so IDs outside 101 to 104 fall back to it.
        string iconStr = ItemID.icon101Preafab;


        switch (config.ID)
        {

            case 101:
                iconStr = ItemID.icon101Preafab;
                break;
            case 102:
                iconStr = ItemID.icon102Preafab;
                break;
            case 103:
                iconStr = ItemID.icon103Preafab;
                break;
            case 104:
                iconStr = ItemID.icon104Preafab;
                break;

            default:
                break;
        }

        // The loaded icon is parented under iconBox and reset to its origin at unit scale.
        GameObject itemIcon = gdk_game_manager.loadPrefab(iconStr);

        RectTransform itemRT = itemIcon.GetComponent<RectTransform>();
        itemRT.SetParent(iconBox);
        itemRT.localPosition = new Vector2(0, 0);
        itemRT.localScale = new Vector3(1, 1, 1);



        if (config.ID == 104)
        {
            string str = ("x");
            // config.other holds the range as "min,max": "100,200" gives minNum 100 and maxNum
            // 200, which are passed to gdk_utils.Random.
            string[] arr = gdk_utils.Split(config.other,",");
            int minNum = SDK.Scripts.Utils.Util.string2int(arr[0]);
            int maxNum = SDK.Scripts.Utils.Util.string2int( arr[1]);
            coinNum = gdk_utils.Random(minNum,maxNum);  

            str += coinNum;

            valueText.text = str;

        }
        else
        {

            string str = ("x" + config.num);
            valueText.text = str;
        }

        // A num of 0 shows moveBtn and addBtn1; any other value shows only addBtn2.
        if (num == 0)
        {
            moveBtn.gameObject.SetActive(true);
            addBtn1.gameObject.SetActive(true);
        }
        else
        {
            addBtn2.gameObject.SetActive(true);
        }
    }
    public override void OnLoad()
    {

    }


    public override void OnUpdate()
    {
        // Spins 50 degrees per second around z, independent of frame rate.
        iconBg.Rotate(0, 0, Time.deltaTime * 50);
    }

    void hideBtns()
    {
        moveBtn.gameObject.SetActive(false);
        addBtn1.gameObject.SetActive(false);
        addBtn2.gameObject.SetActive(false);
    }
    public void OnMoreBtnClick()
    {
        // Buttons are hidden first so they cannot be pressed again while the advert runs.
        hideBtns();

        // Both callbacks passed to PlayAdvert grant the same reward and close the popup, so the
        // amount does not depend on which one runs.
        GameManager.PlayAdvert("10003", "4", () =>
        {
            addReward(() =>
            {
                close();
            });
        }, () =>
        {
            addReward(() =>
            {
                close();
            });
        });
    }

    public void OnBtnClick()
    {
        hideBtns();
        addReward(() =>
        {
            close();
        });
    }

    void addReward(Action closeCallback)
    {
        // ID 104 gives the coins drawn in OnData; the other IDs give config.num of their item.
        if (config.ID == 104)
        {
            GameManager.addCoin(coinNum);
        }
        else
        {
            GDK.ModuleManger.Module<GameSceneModule>().OnGainTools(config.ID, config.num);
        }
        closeCallback();
    }
}
