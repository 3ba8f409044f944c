/*
 * Level-cleared panel. OnStart unlocks the next level, compares the stars just earned with the
 * stored best, saves any gain and animates the stars. It then sends the pass events and may open
 * the starter gift shop. The continue, restart and lobby buttons each play an ad and run the same
 * action from either callback; continue first moves GameData.selectIndex forward through
 * OnNextSelect.
 */
using Assets.Scripts.GDK;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static GDK;
/// <summary>
/// 游戏过关界面
/// </summary>
public class GamePassPanel : gdk_base_panel
{
    public Text levelText;  //关卡文本
    public Image[] starImgs;    //star组件list
    
    /// <summary>
    /// Blocks repeat clicks in OnContinueClick; OnStart resets it each time the panel is shown.
    /// </summary>
    private bool onceEffect = false;

    public override void OnLoad()
    {
        starImgs[0].gameObject.SetActive(false);
        starImgs[1].gameObject.SetActive(false);
        starImgs[2].gameObject.SetActive(false);
    }
    public override void OnStart()
    {   
        
        levelText.text = "Level:" + GameData.selectIndex;
        onceEffect = false;
        OnNextLevel();
        // A level counts as passed for the first time when its stored star count is 0.
        bool isFirstPass = true;
        int nextStar = ModuleManger.Module<ScoreBoxModule>().getIntStarLevel();
        int levelStar = ModuleManger.Module<LevelSceneModule>().GetLevelStars(GameData.selectIndex);
        if (levelStar > 0)
        {
            isFirstPass = false;
        }
        // Only gains are saved and added: a stored 1 with 3 earned records 3 and adds 2 stars,
        // while earning fewer keeps the old best.
        if (nextStar > levelStar)
        {
            ModuleManger.Module<LevelSceneModule>().OnLevelStar(GameData.selectIndex, nextStar);
            GameManager.addStar(nextStar - levelStar);
        }
         //show star动画
        starImgs[0].gameObject.SetActive(false);
        starImgs[1].gameObject.SetActive(false);
        starImgs[2].gameObject.SetActive(false);
        // Star i appears after 0.2 × i seconds and scales from 0 to 0.5 in 0.1 s. cur is copied
        // each iteration so each timeout shows its own star, and nextStar must not exceed
        // starImgs.Length.
        for (int i = 0; i < nextStar; i++) {
            var cur = starImgs[i];
            gdk_runTime.setTimeOut(() => {
                cur.gameObject.transform.localScale = new Vector3(0, 0);
                cur.gameObject.SetActive(true);
                cur.gameObject.transform.DOScale(0.5f, 0.1f).SetEase(Ease.Unset).OnComplete(() => { 
                });
            }, 0.2f * i, cur.gameObject) ;
        }
        //发送关卡通过事件
        ModuleManger.Module<LevelInfoBoxModule>().sendPassCustomEvent();
        if(isFirstPass)
        {
            ModuleManger.Module<LevelInfoBoxModule>().sendFirstPassCustomEvent();
        }
        
        // Opens the diamond shop on page 1 one second later. newerOut is set before the shop is
        // shown, and that flag blocks this branch on later passes.
        if(!GameData.buyNewerGift&&!GameData.newerOut  &&GameData.selectIndex == GameManager.getNewerLv())
        {
   
            //超级大礼包
            gdk_runTime.setTimeOut(()=>{
            GameData.newerOut = true;
            ModuleManger.Module<ShopPanelModule>().SetPage(1);
            gdk_game_manager.showPanel(PanelID.DIAMONDSHOP);
           },1);
        }

    }

    public void OnLobbyClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        
        string type = GameManager.getAdType();         
        ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPGGBACK,type, ()=> {
            ModuleManger.Module<AdvansBoxMoudle>().HideBanner();
            gdk_game_manager.backScene();
            close();
        },()=> {
            ModuleManger.Module<AdvansBoxMoudle>().HideBanner();
            gdk_game_manager.backScene();
            close();
        });

    }

    public void OnNextLevel() { //当通关index等于当前最大选择关卡的时候，自动下一关index加一
        // Example: clearing level 5 with index 5 and more levels left raises index to 6; replaying
        // an older level leaves it unchanged.
        if (GameData.selectIndex == GameData.index&& GameData.index< GameManager.getMaxLevelNum()) {
            GameData.index++;
        }
    }

    public void OnNextSelect() {    //跳转下一关
        if (GameData.selectIndex < GameData.index)
        {
            GameData.selectIndex++;
        }
    }

    public void OnContinueClick()
    {
        if(onceEffect)return;
       
        onceEffect= true;
        gdk_game_manager.PlaySound(AudioID.click);
    
        // At the last level this returns with onceEffect already true, so further continue clicks
        // on this showing are ignored.
        if(GameData.selectIndex == GameManager.getMaxLevelNum()){
            gdk_game_manager.message("Please wait for game update");
            return;
        }
        string type = GameManager.getAdType();         
        ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPGGNEXT,type, ()=> {
            OnNextSelect();
            ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();
            gdk_game_manager.showPanel(PanelID.YULAN);
            close();
        },()=> {
            OnNextSelect();
            ModuleManger.Module<LevelInfoBoxModule>().sendCustomEvent();
            gdk_game_manager.showPanel(PanelID.YULAN);
            close();
        });
    }

    public void OnRestartClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        
        string type = GameManager.getAdType();         
        ModuleManger.Module<AdvansBoxMoudle>().PlayAD(Advans.XPGGREPLAY,type, ()=> {
            ModuleManger.Module<LevelInfoBoxModule>().sendFailCustomEvent();
            gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
            gdk_game_manager.showPanel(PanelID.YULAN);
            close();

        },()=> {
            ModuleManger.Module<LevelInfoBoxModule>().sendFailCustomEvent();
            gdk_game_manager.DispachEvent(EventID.HIDE_PLAY_DANGER);
            gdk_game_manager.showPanel(PanelID.YULAN);
            close();
        });
    }
}
