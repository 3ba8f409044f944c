/*
 * Level-select screen: on start it shows the star and coin totals and clones one LevelItem per
 * level from 1 to 150 into the scroll content. It then moves the scrollbar toward the current
 * progress.
 */
using DG.Tweening;
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;
using static GDK;

public  class LevelPanel : gdk_base_UI
{
    #region Property 
    public RectTransform scrollContent;
    public RectTransform rowItemBox;
    public Scrollbar sbar;
    public Text zuanshiText;
    public Text starsText;
    
    #endregion


    public override void OnStart()
    {
        starsText.text = GameData.stars+"";
        zuanshiText.text = GameData.coin+"";
        initData();
    }
    #region Function
    public void initData()
    {
        // The template is active while cloned so the copies start active, and hidden afterwards so
        // only the clones show.
        rowItemBox.gameObject.SetActive(true);
        gdk_utils.removeAllChildren(scrollContent);
        int counts = 150;
        for (int i = 1; i < counts+1; i++)
        {
            RectTransform rowItem = GameObject.Instantiate(rowItemBox);
            rowItem.gameObject.SetActive(true);
            rowItem.SetParent(scrollContent,false);
            rowItem.GetComponent<LevelItem>().OnData(i);
        }
        rowItemBox.gameObject.SetActive(false);
        OnSkipToCur();
    }

    void OnSkipToCur() {//关卡跳转到当前进度
        if (GameData.index < 20)
            return;
        int horisum = 37;   
        // Integer division: an index of 50 gives (150 - 50) / 4 = 25, then 25 / 37 ≈ 0.676. Below
        // an index of 20 the scroll is left where it is.
        int startRow = (150 - GameData.index) / 4;
        float pLine = startRow * 1f / horisum;
        // The getter sets sbar.value to pLine and the tween targets the same value, so the
        // scrollbar lands on pLine.
        DOTween.To(() => {
            sbar.value = pLine;
            return pLine;
        }, (v) => {
            sbar.value = v;
        }, pLine, 0.1f)
           .SetEase(Ease.InElastic);
    }
    public void OnBackLobbyClick(){
        gdk_game_manager.PlaySound(AudioID.click);

        gdk_game_manager.backScene();
    }
    public void OnShopClick(){
        ModuleManger.Module<ShopPanelModule>().SetPage(0);
        gdk_game_manager.PlaySound(AudioID.click);

        gdk_game_manager.showPanel(PanelID.SHOP);
    }
    public void OnAchieveClick(){
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.ACHIEVE);
    }
    public void OnPackageClick(){
        ModuleManger.Module<ShopPanelModule>().SetPage(1);
        gdk_game_manager.PlaySound(AudioID.click);
        gdk_game_manager.showPanel(PanelID.DIAMONDSHOP);
    }

    #endregion
}
