using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.GDK;
using static GDK;

/// <summary>
/// 游戏场景模块: starts a level, keeps the tool stock and lays the iron bricks.
/// The stock is GameData.toolsArray, a JSON list of ToolsData whose ID is the reward type of the
/// tool (3 add ten balls, 4 flash, 5 iron bricks, 6 eliminate a line, 7 x2; GameBtnBox.btnIndex
/// carries the same number). Reward type 2 is coins.
/// </summary>
public class GameSceneModule : gdk_base_Imodule
{
    private static string IRON_PATH = "Prefabs/Type2/type_2_4";
    private List<GameObject> irons = new List<GameObject>();

    public GameSceneModule()
    {
        gdk_game_manager.AddEventListener(EventID.DOWNMENUE_ADDIRON5, OnAddIron);
        gdk_game_manager.AddEventListener(EventID.GAME_SHOOP_START, OnRemoveIron);
    }

    /// <summary>
    /// 开始关卡 GameData.selectIndex: the balls go to the muzzle, the boxes start, the menu shows.
    /// </summary>
    public void OnPlayStart()
    {
        ModuleManger.Module<BallBoxModule>().OnPlayStart();
        gdk_game_manager.DispachEvent<int>(EventID.GAME_PLAY_START, GameData.selectIndex);
        gdk_game_manager.DispachEvent(EventID.SHOW_PLAY_MENU);
    }

    #region 道具
    List<ToolsData> getTools()
    {
        if (GameData.toolsArray == string.Empty)
        {
            return new List<ToolsData>();
        }
        return SimpleJson.SimpleJson.DeserializeObject<List<ToolsData>>(GameData.toolsArray);
    }

    void setTools(List<ToolsData> tools)
    {
        GameData.toolsArray = SimpleJson.SimpleJson.SerializeObject(tools);
    }

    public ToolsData getToolsNum(int ID)
    {
        foreach (ToolsData data in getTools())
        {
            if (data.ID == ID)
            {
                return data;
            }
        }
        return null;
    }

    public void OnUseTool(int ID)
    {
        List<ToolsData> tools = getTools();
        foreach (ToolsData data in tools)
        {
            if (data.ID == ID && data.num > 0)
            {
                data.num--;
            }
        }
        setTools(tools);
    }

    /// <summary>
    /// 获得奖励: type 2 coins, 3 to 7 tools.
    /// </summary>
    public void OnGainTools(int type, int count)
    {
        if (type == 2)
        {
            GameManager.addCoin(count);
            return;
        }
        List<ToolsData> tools = getTools();
        ToolsData tool = tools.Find(t => t.ID == type);
        if (tool == null)
        {
            tool = new ToolsData();
            tool.ID = type;
            tools.Add(tool);
        }
        tool.num += count;
        setTools(tools);
    }
    #endregion

    #region 铁块
    /// <summary>
    /// 本回合在底部放5个铁块 (columns 4 to 8 of the bottom row); they go at the next turn.
    /// </summary>
    void OnAddIron()
    {
        Transform enemyBox = Object.FindObjectOfType<EnemyBox>().transform;
        for (int col = 4; col <= 8; col++)
        {
            GameObject go = EnemyPool.GetInstance().GetObj(IRON_PATH, IRON_PATH);
            go.transform.SetParent(enemyBox);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3((-6 + col) * 64, -384, 0);
            go.SetActive(true);
            irons.Add(go);
        }
    }

    void OnRemoveIron()
    {
        foreach (GameObject go in irons)
        {
            EnemyPool.GetInstance().RecycleObj(go);
        }
        irons.Clear();
    }
    #endregion
}
