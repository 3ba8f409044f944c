/*
 * Sends analytics through GameManager at points in a game's life. Every event is tagged with
 * selectIndex as text. Fail, pass, first-pass and pause each close the game event with
 * endGameEvent, then send the star level read from ScoreBoxModule. Because of that, ScoreBox must
 * already have stored the current run's stars.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.GDK;
using static GDK;
using LitJson;

public class LevelInfoBoxModule : gdk_base_Imodule
{
    /// <summary>
    /// 开始游戏CustomEvent方法
    /// </summary>
    public void sendCustomEvent()
    {
        // The ad module is told about entering the game before the start and enter events are
        // sent.
        ModuleManger.Module<AdvansBoxMoudle>().OnEnterGame();
        GameManager.startGameEvent(GameData.selectIndex);
        GameManager.sendCustomEvent(CustomEventID.ENTER_GAME, GameData.selectIndex.ToString());
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    public void sendFailCustomEvent()
    {
        GameManager.endGameEvent(GameData.selectIndex);
        // The last star count ScoreBox stored, already converted to text.
        string level = ModuleManger.Module<ScoreBoxModule>().getStarLevel();
        GameManager.sendCustomEvent(CustomEventID.FAILED_GAME, new List<string>{ GameData.selectIndex.ToString(), level });
    }
    /// <summary>
    /// 游戏通过
    /// </summary>
    public void sendPassCustomEvent()
    {
        GameManager.endGameEvent(GameData.selectIndex);
        string level = ModuleManger.Module<ScoreBoxModule>().getStarLevel();
        GameManager.sendCustomEvent(CustomEventID.PASS_GAME, new List<string> { GameData.selectIndex.ToString() ,level});
    }
    /// <summary>
    /// 首次通过游戏
    /// </summary>
    public void sendFirstPassCustomEvent()
    {
        GameManager.endGameEvent(GameData.selectIndex);
        string level = ModuleManger.Module<ScoreBoxModule>().getStarLevel();
        GameManager.sendCustomEvent(CustomEventID.FIRST_PASS_GAME, new List<string> { GameData.selectIndex.ToString(), level });
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void sendPauseCustomEvent()
    {
        GameManager.endGameEvent(GameData.selectIndex);
        string level = ModuleManger.Module<ScoreBoxModule>().getStarLevel();
        GameManager.sendCustomEvent(CustomEventID.PAUSE_GAME, new List<string> { GameData.selectIndex.ToString(), level });
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    public void sendUseToolCustomEvent(string toolID)
    {
        // Sent mid-game, without ending the game event. The payload is the level plus the tool's
        // ID, for example from GameBtnBox's handlers.
        GameManager.sendCustomEvent(CustomEventID.USETOOL_GAME, new List<string> { GameData.selectIndex.ToString(), toolID});
    }
}
