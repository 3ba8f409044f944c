/*
 * Builds a debug panel of text buttons, each running one cheat or test action. OnLoad clears both
 * content containers. OnStart then maps each label to a handler and creates one
 * GameDebugItemPrefab per label under boxContent, with a Button on its textStr child. A click
 * plays the click sound and runs the handler for that label. Most handlers change GameData fields,
 * call GameManager or SDKManager, or open a guide, alert or panel, and many then close this panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SimpleJson;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GDK;

public class GameDebug : gdk_base_panel
{

    public RectTransform boxContent;
    public RectTransform infoContent;

    public override void OnLoad()
    {
        gdk_utils.removeAllChildren(boxContent);
        gdk_utils.removeAllChildren(infoContent);
    }

    public override void OnStart()
    {           
        // Built with a collection initializer, which calls Add for each entry, so a repeated label
        // would throw when OnStart runs.
        Dictionary<string, Action> onGameDebugDelegate = new Dictionary<string, Action>{
            /*重置*/{"重置", czfunc},
            /*下一关*/{"下一关", xygfunc},
            /*上一关*/{"上一关", sygfunc},
            /*全通关*/{"全通关", endfunc},
            /*领金币*/{"加金币", jjbfunc},
            /*领积分*/{"加积分", jjffunc},
            /*ad*/  {"ad_banner",ad1func},
            /*ad*/  {"ad_插屏",ad2func},
            /*ad*/  {"ad_全屏",ad3func},
            /*ad*/  {"ad_激励",ad4func},
            /*ad*/  {"ad_原生",ad5func},
            /*ad*/  {"ad_原生Icon",ad6func},
            /*ad*/  {"ad_原生json",ad7func},
            /*ad*/  {"ad_插屏2",ad8func},
            /*ad*/  {"ad_聚合",ad9func},
            {"动画", anifunc},
            {"关广告", closeADfunc},
            {"开广告", openADfunc},
            {"奖励", addCoinAlertfunc},
            {"加技能卡", addCardsfunc},
            {"禁用btn", setButtonOnEnabled},
            {"启用btn", setButtonOffEnabled},
            {"LOG", showLogFun},
            {"Shape", GetScreenShapeFun},
            {"Shape2", GetScreenShapeFun2},
            {"显示每日奖励", showWelcomeFun},
            {"显示每日奖励alert", showWelcomeFun2},
            {"新手引导1", skillDisplayFun1},
            {"新手引导2", skillDisplayFun2},
            {"新手引导3", skillDisplayFun3},
            {"新手引导4", skillDisplayFun4},
            {"新手引导5", skillDisplayFun5},
            {"新手引导6", skillDisplayFun6},
            {"新手引导7", skillDisplayFun7},
            {"加载释义", loadWordInfoJsonFun},
            {"能否播放广告", isAdSwitchPlayFun},
            {"关卡过关信息", GetAdSwitchOdds},
            {"修改速度", changeSpeed},
        };

        // Each iteration gets its own key variable, so each button's delegate looks up its own
        // label.
        foreach (var key in onGameDebugDelegate.Keys)
        {
            GameObject textGo = gdk_game_manager.loadPrefab(ItemID.GameDebugItemPrefab);
            Transform text = gdk_utils.FindChild(textGo.transform, "textStr");
            Text _text = text.GetComponent<Text>();
            _text.text = key;
            _text.fontSize = 22;
            // worldPositionStays is false, so the item keeps its prefab-local layout under
            // boxContent.
            textGo.transform.SetParent(boxContent, false);
            // The Button goes on the textStr child, so only that child receives the click.
            Button btn = text.gameObject.AddComponent<Button>();
            btn.onClick.AddListener(
                delegate ()
                {
                    gdk_game_manager.PlaySound(AudioID.click);
                    onGameDebugDelegate[key]();
                }
            );
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void czfunc()
    {
        // Returns progress, currency, daily and skin records to their starting values. The START
        // scene is requested partway through, and the last four fields are set after that call.
        GameData.index = 1;
        GameData.coin = 0;
        GameData.stars = 0;
        GameData.selectIndex = 1;
        GameData.dayFirstLogin = 0;
        GameData.levelNote = string.Empty;
        GameData.dailyRecod = string.Empty;
        GameData.pifuballs = string.Empty;
        gdk_game_manager.log("重置", 2);
        gdk_game_manager.loadScene(SceneID.START);
        GameData.buyNewerGift = false;
        GameData.buyWeekGift = false;
        GameData.dayLookAd = 0;
        GameData.closeAD = false;
    }

    /// <summary>
    /// 下一关
    /// </summary>
    public void xygfunc()
    {
        // Only the level index and a log change; there is no upper limit and no scene load.
        GameData.index++;
        gdk_game_manager.log("当前关卡" + GameData.index, 2);

    }

    /// <summary>
    /// 上一关
    /// </summary>
    public void sygfunc()
    {
        // Decrements only above level 1, the first level.
        if (GameData.index > 1)
        {
            // Stops at 1: index 2 becomes 1, and at 1 the handler only logs.
            GameData.index--;

            gdk_game_manager.log("当前关卡" + GameData.index, 2);
        }
        else
        {
            
            gdk_game_manager.log("第一关了", 2);
        }
    }

    /// <summary>
    /// 最高通关
    /// </summary>
    public void endfunc()
    {
        // 150 is the same level count that GetAdSwitchOdds logs as checkpointNum.
        GameData.index = 150;
    }

    /// <summary>
    /// 加金币
    /// </summary>
    public void jjbfunc()
    {
        GameManager.addCoin(1000);

        gdk_game_manager.log("金币+1000", 2);
    }

    /// <summary>
    /// 增加积分
    /// </summary>
    public void jjffunc()
    {
        GameManager.addStar(1000);

        gdk_game_manager.log("积分+1000", 2);
    }

    /// <summary>
    /// 新手教程
    /// </summary>
    public void xsjsunc()
    {
        gdk_game_manager.showPanel(PanelID.COMPLETE_INFO);
        close();
    }
    /// <summary>
    /// 1.banner广告
    /// </summary>
    public void ad1func()
    {
        // ad1func through ad9func differ only in the type string they pass, "1" through "9".
        adfunc("1");
    }
    /// <summary>
    /// 2.插屏
    /// </summary>
    public void ad2func()
    {
        adfunc("2");
    }
    /// <summary>
    /// 3.全屏
    /// </summary>
    public void ad3func()
    {
        adfunc("3");
    }
    /// <summary>
    /// 4.激励
    /// </summary>
    public void ad4func()
    {
        adfunc("4");
    }
    /// <summary>
    /// 5.原生
    /// </summary>
    public void ad5func()
    {
        adfunc("5");
    }
    /// <summary>
    /// 6.原生icon
    /// </summary>
    public void ad6func()
    {
        adfunc("6");
    }
    /// <summary>
    /// 7.原生json
    /// </summary>
    public void ad7func()
    {
        adfunc("7");
    }
    /// <summary>
    /// 8.插屏2
    /// </summary>
    public void ad8func()
    {
        adfunc("8");
    }
    /// <summary>
    /// 9.聚合广告
    /// </summary>
    public void ad9func()
    {
        adfunc("9");
    }

    public void adfunc(string adType)
    {
        // Builds the size payload from a default AdSize rect, fitMode 1, a 720x1280 size used for
        // both the design and real dimensions, and an empty extra object. This payload is
        // serialized and passed to the ad call as a JSON string.
        JsonObject jsonAdSize = new JsonObject();
        AdSize rect = new AdSize();
        jsonAdSize.Add("rect", rect);
        jsonAdSize.Add("fitMode", 1);
        jsonAdSize.Add("designWidth", 720);
        jsonAdSize.Add("designHeight", 1280);
        jsonAdSize.Add("realWidth", 720);
        jsonAdSize.Add("realHeight", 1280);
        jsonAdSize.Add("extra", new JsonObject());
        string sizeStr = SimpleJson.SimpleJson.SerializeObject(jsonAdSize);
        // Takes three callbacks in order: completion, other error and cancel. Only completion
        // grants anything.
        GameManager.PlayAdvert("10001", adType, () =>
        {
            gdk_game_manager.log("视频完成", 2);
            // The same random amount is both shown in the alert and added to the coin total.
            int coin = gdk_utils.Random(51, 100);
            GameManager.showAddCoinAlert(coin, 2);
            GameManager.addCoin(coin);
        },
        () =>
        {
            gdk_game_manager.log("广告遇到其它类型错误失败", 2);
        },
        () =>
        {
            gdk_game_manager.log("视频取消", 2);
        },
        sizeStr);
        // The panel closes as soon as the request is made and does not wait for any callback.
        close();
    }

    /// <summary>
    /// 动画
    /// </summary>
    public void anifunc()
    {
        // Closes the panel, then plays a demo of every DOTween Ease on a 350x350 image placed
        // under the object named Canvas.
        close();
        System.Action<Ease, RectTransform, System.Action> actionFun = (Ease type, RectTransform rt, System.Action actionCallback) =>
        {
            Text text = gdk_utils.FindChild(rt, "Text").GetComponent<Text>();
            text.fontSize = 30;
            // Each step starts from scale zero and grows to 1 over 0.8 seconds with the given
            // ease, and the label shows the ease name.
            rt.localScale = new Vector3(0, 0, 0);
            rt.DOScale(1, 0.8f).SetEase(type).OnComplete(
                () =>
                {
                    actionCallback();
                });
            text.text = type.ToString();
        };


        GameObject canvasObj = GameObject.Find("Canvas");
        Image img = gdk_utils.NewImage();
        Text textObj = gdk_utils.NewText();

        RectTransform imgRT = img.GetComponent<RectTransform>();
        imgRT.sizeDelta = new Vector2(350, 350);
        imgRT.SetParent(canvasObj.transform);

        textObj.transform.SetParent(imgRT);

        List<gdk_coroutineAnimatorStruct> actionList = new List<gdk_coroutineAnimatorStruct>();
        // One queued step per Ease value; each lambda captures its own ease.
        foreach (Ease ease in Enum.GetValues(typeof(Ease)))
        {
            actionList.Add(new gdk_coroutineAnimatorStruct
            {
                gameObject = imgRT.gameObject,
                action = (action) =>
                {
                    actionFun(ease, imgRT, action);
                },
                await = 2.5f
            });

        }
        gdk_coroutineAnimators.playAnimators(actionList, () =>
        {
            // Runs after the whole queue finishes and destroys the image two seconds later.
            GameObject.Destroy(imgRT.gameObject, 2);
        });

    }

    /// <summary>
    /// 关广告
    /// </summary>
    void closeADfunc()
    {
        GameData.closeAD = true;
        gdk_game_manager.message("关闭广告");
        close();
    }

    /// <summary>
    /// 开广告
    /// </summary>
    void openADfunc()
    {
        GameData.closeAD = false;
        gdk_game_manager.message("开启广告");
        close();
    }

    /// <summary>
    /// AddCoinAlert奖励
    /// </summary>
    void addCoinAlertfunc()
    {
        // Only shows the alert with 100 to 1000 coins; unlike the completion callback in adfunc,
        // it does not call addCoin.
        GameManager.showAddCoinAlert(gdk_utils.Random(100, 1000), 2);
        close();
    }

    /// <summary>
    /// 获得 技能卡
    /// </summary>
    void addCardsfunc()
    {

    }
    /// <summary>
    /// 禁用按钮
    /// </summary>
    void setButtonOnEnabled()
    {
        // Passes false, so this entry disables buttons, and setButtonOffEnabled passes true to
        // enable them.
        gdk_game_manager.setButtonEnabled(false);
        close();
    }

    /// <summary>
    /// 启用按钮
    /// </summary>
    void setButtonOffEnabled()
    {
        gdk_game_manager.setButtonEnabled(true);
        close();
    }
    /// <summary>
    /// log界面
    /// </summary>
    void showLogFun(){
        gdk_debugConsole debugConsole = gdk_debugConsole.Instance;
        // Unity object truthiness: Show is called only when a live console instance exists.
        if(debugConsole){
            debugConsole.Show();
        }
    }

    /// <summary>
    /// 获取手机外形
    /// </summary>
    void GetScreenShapeFun(){
        // Both shape handlers store the SDK result in GameManager.isLiuHaiShape and log it. They
        // differ only in the argument: an empty string here, "17" in GetScreenShapeFun2.
        bool data = SDKManager.GetScreenShape(string.Empty);
        GameManager.isLiuHaiShape = data;
        gdk_game_manager.log("hexString type = "+ data,20);
    }

    /// <summary>
    /// 获取手机外形
    /// </summary>
    void GetScreenShapeFun2(){
        bool data = SDKManager.GetScreenShape("17");
        GameManager.isLiuHaiShape = data;
        gdk_game_manager.log("hexString type = "+ data,20);
    }

    /// <summary>
    /// 显示每日奖励
    /// </summary>
    void showWelcomeFun(){
        close();
    }

    /// <summary>
    /// 显示每日奖励
    /// </summary>
    void showWelcomeFun2(){
        // Fixed test data for the welcome alert; the alert receives it together with 1 through
        // OnData once it is shown.
        WelcomeConfigItemModel config = new WelcomeConfigItemModel();
        config.ID=104;
        config.num=1;
        config.range="0.3";
        config.other="25,25";
        gdk_game_manager.showAlert(AlertID.WELCOME_REWARD_ALERT,(obj)=>{
            WelcomeRewardAlert _alert = obj.GetComponent<WelcomeRewardAlert>();
            _alert.OnData(1,config);
        });
        close();
    }

    private void skillDisplayFun1()
    {
        gdk_game_manager.showGuide(GuideID.SELECT);
        close();
    }

    private void skillDisplayFun2()
    {
        gdk_game_manager.showGuide(GuideID.SHUFFLE);
        close();
    }

    private void skillDisplayFun3()
    {
        gdk_game_manager.showGuide(GuideID.COIN_BONUS);
        close();
    }

    private void skillDisplayFun4()
    {
        gdk_game_manager.showGuide(GuideID.ADD_BONUS);
        close();
    }

    private void skillDisplayFun5()
    {
        gdk_game_manager.showGuide(GuideID.SKILL_TWO);
        close();
    }

    private void skillDisplayFun6()
    {
        gdk_game_manager.showGuide(GuideID.SKILL_THREE);
        close();
    }

    private void skillDisplayFun7()
    {
        gdk_game_manager.showGuide(GuideID.ALERT);
        close();
    }

    /// <summary>
    /// 加载释义
    /// </summary>
    void loadWordInfoJsonFun()
    {
        // Requests the entry for "ADS" with an empty callback, so nothing is shown when it
        // arrives.
        GameManager.getWordInfoItem("ADS",(wordInfoItemModel)=>{
        });
        close();
    }

    void isAdSwitchPlayFun()
    {
        float odds = GameManager.getIndexAdSwitchOdds(GameData.selectIndex);
        // odds is a fraction: with odds 0.3 the threshold is 30, so a random value below 30 counts
        // as a play.
        bool isPlay = gdk_utils.Random(0, 100) < odds * 100;
    }

    void GetAdSwitchOdds()
    {
        int index = GameData.selectIndex;
        int switchCount = SDKManager.AdSwitchList.Count;
        // Fixed at 150 and used only in the log line below.
        int checkpointNum = 150;
        float odds = GameManager.getIndexAdSwitchOdds(index);
        bool isPlay = gdk_utils.Random(0, 100) < odds * 100;
        gdk_game_manager.log("关卡index:" + index + " 总关卡:" + checkpointNum + " 视频概率:" + odds + " 随机播放视频:" + isPlay + " 开关配置数:"+switchCount, 5);
    }

    /// <summary>
    /// 改变速度测试
    /// </summary>
    void changeSpeed()
    {
        // Switches BallBoxModule into its test mode before the speed panel opens.
        GDK.ModuleManger.Module<BallBoxModule>().AddTestType();
        gdk_game_manager.showPanel(PanelID.TESTSPPED);
        close();
    }
}
