using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 启动配置: loads the start-up configs from Resources/Config and hands them to the GameManager
/// setters. The word info is loaded on first use (GameManager.getWordInfoJson).
/// </summary>
public class LogoSceneModule : gdk_base_Imodule
{
    private static string PATH = "Config/";

    /// <summary>
    /// 加载启动配置
    /// </summary>
    public void loadConfigJson()
    {
        GameManager.setGameConfig(loadJson<GameConfigModel>("gameConfig.json"));

        GameShopListModel shopList = loadJson<GameShopListModel>("shopConfig.json");
        GameManager.setGameShopModelArray(shopList.list);
        GameManager.setGameGiftModelArray(shopList.giftList);

        GameManager.setPifuModelArray(loadJson<PiFuListModel>("pifuConfig.json").ballArray);

        DaysListModel daysList = loadJson<DaysListModel>("daysConfig.json");
        GameManager.setDaysModelArray(daysList.list, daysList.list2);

        ModuleManger.Module<GameGuideModule>().setGameGuideModelArray(loadJson<GameGuideListModel>("guideConfig.json").list);
        Debug.Log("configs loaded: shop " + shopList.list.Length + ", gifts " + shopList.giftList.Length + ", days " + daysList.list.Length + "+" + daysList.list2.Length);
    }

    /// <summary>
    /// 获取词条控制json
    /// </summary>
    public WordInfoModel loadWordInfoJson()
    {
        return loadJson<WordInfoModel>("wordInfo.json");
    }

    private T loadJson<T>(string fileName)
    {
        string json = gdk_www.Instance.loadTextAsset(PATH + fileName);
        return JsonUtility.FromJson<T>(json);
    }
}
