/*
 * A tool button in the play scene. On start it reads how many of its tool the player holds and
 * shows either that count or a crossed-out overlay. Each click handler spends one held tool first,
 * or else 100 coins. It then dispatches that tool's game event and sends a use-tool analytics
 * event through LevelInfoBoxModule. With no tool held and under 100 coins, the handler falls
 * through to showTips instead.
 */
using System;
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;
using UnityEngine.UI;

public class GameBtnBox : gdk_base_UI
{
    /// <summary>
    /// Key passed to GameSceneModule.getToolsNum and OnUseTool, choosing which tool's stock this
    /// button reads and reports as used.
    /// </summary>
    public int btnIndex;
    public Text tooltext;
    /// <summary>
    /// Local copy of the held count. Click handlers decrement it before calling freshTools(1), so
    /// the label and the report to GameSceneModule stay in step.
    /// </summary>
    int toolNum;
    /// <summary>
    /// Overlay shown only while toolNum is zero.
    /// </summary>
    public GameObject shexianGO;


    public override void OnLoad()
    {
    }

    public override void UnLoad()
    {
    }
    public override void OnStart()
    {
        // A null record means the player has none of this tool, so it is treated as zero held.
        ToolsData data = ModuleManger.Module<GameSceneModule>().getToolsNum(btnIndex);
        if (data == null)
        {
            toolNum = 0;
        }
        else
        {
            toolNum = data.num;
        }
        freshTools();
    }

    /// <summary>
    /// Redraws from toolNum. For example, 3 shows "x3" and hides the overlay, while 0 clears the
    /// text and shows the overlay. A num above 0 also reports one use to GameSceneModule, so
    /// OnStart passes nothing to only redraw.
    /// </summary>
    public void freshTools(int num = 0)
    {
        if (toolNum == 0)
        {
            tooltext.text = String.Empty;
            shexianGO.SetActive(true);
        }
        else
        {
            shexianGO.SetActive(false);
            tooltext.text = "x" + toolNum.ToString();
        }
        if (num > 0)
        {
            ModuleManger.Module<GameSceneModule>().OnUseTool(btnIndex);
        }
    }
    public void showTips()
    {
        // The click handlers reach this only when coin is under 100, so on those paths it always
        // opens the diamond shop.
        if (GameData.coin < 100) {
            gdk_game_manager.showPanel(PanelID.DIAMONDSHOP);
        } else {
            gdk_game_manager.message("no this tool");
        }
    }
    /// <summary>
    /// Disables the Button component so it ignores clicks. In this class it is only called with
    /// true.
    /// </summary>
    public void setUesed(bool bUsed) {
        GetComponent<Button>().enabled = !bUsed;
    }
    public void OnLockClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        // A held tool is spent before coins. The coin path skips freshTools, so the label stays as
        // is and GameSceneModule gets no OnUseTool call.
        if (toolNum > 0)
        {
            toolNum--;
            freshTools(1);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_LIMATE20);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ELIMATE3ONE);
        }
        else if (GameData.coin >= 100)
        {
            GameManager.addCoin(-100);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_LIMATE20);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ELIMATE3ONE);
        }
        else
        {
            showTips();
        }
    }
    
    /// <summary>
    /// Unlike the other handlers, the click sound plays only on the failing path, and the success
    /// paths play the add-ball sound. The GAME_ADD_BALL event carries 10 as its int payload.
    /// </summary>
    public void OnAddTenBallsClick()
    {
        if (toolNum > 0)
        {
            toolNum--;
            freshTools(1);
            gdk_game_manager.PlaySound(AudioID.daojuaddball);
            gdk_game_manager.DispachEvent<int>(EventID.GAME_ADD_BALL, 10);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ADDBALL);
        }
        else if (GameData.coin >= 100)
        {
            GameManager.addCoin(-100);
            gdk_game_manager.PlaySound(AudioID.daojuaddball);
            gdk_game_manager.DispachEvent<int>(EventID.GAME_ADD_BALL, 10);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ADDBALL);
        }
        else
        {
            gdk_game_manager.PlaySound(AudioID.click);
            showTips();
        }
    }

    public void OnHCastClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        if (toolNum > 0)
        {
            toolNum--;
            freshTools(1);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_LIMATELINE);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ELIMATEONELINE);
        }
        else if (GameData.coin >= 100)
        {
            GameManager.addCoin(-100);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_LIMATELINE);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ELIMATEONELINE);
        }
        else
        {
            showTips();
        }
    }
    public void OnEffect2Click()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        if (toolNum > 0)
        {
            // The button is disabled before the effect is dispatched, so a second click can't fire
            // it again while it stays disabled.
            setUesed(true);
            toolNum--;
            freshTools(1);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_ELIMATEEFF2);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_EFFECT2);
        }
        else if (GameData.coin >= 100)
        {
            setUesed(true);
            GameManager.addCoin(-100);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_ELIMATEEFF2);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_EFFECT2);
        }
        else
        {
            showTips();
        }
    }
    public void OnFiveTeiKuanClick()
    {
        gdk_game_manager.PlaySound(AudioID.click);
        if (toolNum > 0)
        {
            // Same pattern as OnEffect2Click: disable first, then spend a held tool, or coins on
            // the other branch.
            setUesed(true);
            toolNum--;
            freshTools(1);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_ADDIRON5);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ADDIRON);
        }
        else if (GameData.coin >= 100)
        {
            setUesed(true);
            GameManager.addCoin(-100);
            gdk_game_manager.DispachEvent(EventID.DOWNMENUE_ADDIRON5);
            ModuleManger.Module<LevelInfoBoxModule>().sendUseToolCustomEvent(ToolsID.TOOL_ADDIRON);
        }
        else
        {
            showTips();
        }
    }
}
