/*
 * Holds the game's string identifiers in static tables: scene names, prefab paths built by putting
 * a shared folder prefix before a file name, tool codes, event keys and bill codes. Apart from
 * string concatenation during static initialization, nothing here runs logic, so every value is
 * fixed once its class is first touched. The fields are public static but neither readonly nor
 * const. Any code can reassign them at run time, and every later reader then sees the changed
 * value. The prefab paths are plain strings of the kind Utils.AddXibItem takes as itemUrl.
 */
using UnityEngine;
using Assets.Scripts.GDK;

/// <summary>
/// Scene names are bare name strings with no folder prefix, unlike the prefab tables below.
/// </summary>
public class SceneID
{
    public static string LOGO = "LogoScene";
    public static string START = "StartScene";
    public static string PLAY = "GameScene";
    public static string SELECT = "LevelScene";
    public static string MakeLevel = "LevelMake";
}

public class PanelID
{
    /// <summary>
    /// Static initializers run in textual order, so PATH must stay declared above the fields that
    /// use it. If it were moved below them, it would still be null when they are built. In C#, null
    /// plus a string yields just the string, so each path would lose its Prefabs/Panels/ prefix
    /// without any error; SETTING, for example, would become plain SettingPanel.
    /// </summary>
    private static string PATH = "Prefabs/Panels/";
    /// <summary>
    /// Each value is the folder prefix followed by the file name, so SETTING resolves to
    /// Prefabs/Panels/SettingPanel.
    /// </summary>
    public static string SETTING = PATH + "SettingPanel";
    public static string INFO = PATH + "InfoPanel";
    public static string COMPLETE_INFO = PATH + "CompleteInfoPanel";
    public static string COMPLETE_ALL_INFO = PATH + "CompleteAllInfoPanel";
    public static string BONUS = PATH + "BonusPanel";
    public static string TIPSKILL = PATH + "TipSkillPanel";
    public static string TIPSKILLSELECT = PATH + "TipSkillSelectPanel";
    public static string STOPLAYER = PATH + "StopLayer";
    /// <summary>
    /// Several field names differ from the file they point at: CHOICELAYER maps to LevelLayer, SHOP
    /// to StoreLayer, USEDAOJU to UserDaojuLayer and DIAMONDSHOP to ShopPanel. Search by value
    /// rather than by name when locating the asset.
    /// </summary>
    public static string CHOICELAYER = PATH + "LevelLayer";
    public static string DAYLY = PATH + "DailyLayer";
    public static string SHOP = PATH + "StoreLayer";
    public static string GAMEPASS = PATH + "GamePass";
    public static string GAMEEND = PATH + "GameEndLayer";
    public static string PROP = PATH + "PropLayer";
    public static string ACHIEVE = PATH + "AchieveLayer";
    public static string USEDAOJU = PATH + "UserDaojuLayer";
    public static string YULAN = PATH + "YuLan";
    public static string QUICKLAYER = PATH + "QuickLayer";
    public static string DIAMONDSHOP = PATH + "ShopPanel";

    /// <summary>
    /// These two are written as full paths and do not use PATH, so they resolve outside
    /// Prefabs/Panels/ even though they sit in this table.
    /// </summary>
    public static string TESTSPPED = "Prefabs/TEST/debugTest";
    public static string ADJSON = "Prefabs/AD/AdJsonPrefab";
}

public class DebugID
{
    /// <summary>
    /// Same ordering rule as PanelID.PATH: it must come before GAME_DEBUG, or the debug layer path
    /// loses its prefix.
    /// </summary>
    private static string PATH = "Prefabs/Debugs/";
    public static string GAME_DEBUG = PATH + "GameDebugLayer";
}

public class GuideID
{
    /// <summary>
    /// Declared first for the same initialization-order reason as in PanelID; all seven guide paths
    /// below depend on it.
    /// </summary>
    private static string PATH = "Prefabs/Guides/";
    public static string SELECT = PATH + "SelectGuide";
    public static string SHUFFLE = PATH + "ShuffleGuide";
    public static string COIN_BONUS = PATH + "CoinBonusGuide";
    public static string ADD_BONUS = PATH + "AddBonusGuide";
    public static string SKILL_TWO = PATH + "SkillTwoGuide";
    public static string SKILL_THREE = PATH + "SkillThreeGuide";
    public static string ALERT = PATH + "GuideAlert";
}

public class SettingID
{
    /// <summary>
    /// Must stay above SETTING, which is built from it.
    /// </summary>
    private static string PATH = "Prefabs/Settings/";
    public static string SETTING = PATH + "GameSetting";
}

public class ItemID
{
    /// <summary>
    /// Every ItemID path starts from this prefix and then adds a subfolder, so the prefix must stay
    /// the first field. For example, BonusPanelItemPrefab resolves to
    /// Prefabs/Items/BonusPanel/BonusPanelItemPrefab.
    /// </summary>
    private static string PATH = "Prefabs/Items/";

    public static string CellDisplayCoinIconPrefab = PATH + "PlayPlayDisplayBox/CellDisplayCoinIconPrefab";
    public static string CellDisplayItemPrefab = PATH + "PlayPlayDisplayBox/CellDisplayItemPrefab";
    public static string CellDisplaySkillItemPrefab = PATH + "PlayPlayDisplayBox/CellDisplaySkillItemPrefab";

    public static string SelectCellItemPrefab = PATH + "PlayPlaySelectBox/SelectCellItemPrefab";
    public static string LlineItemPrefab = PATH + "PlayPlaySelectBox/LlineItemPrefab";
    public static string SelectValueItemPrefab = PATH + "PlayPlaySelectBox/SelectValueItemPrefab";
    public static string SelectValueMoveItemPrefab = PATH + "PlayPlaySelectBox/SelectValueMoveItemPrefab";

    /// <summary>
    /// The row prefabs come in four lettered groups, A to D. Each group has its own subfolder
    /// holding the same trio of On, Off and Cur files.
    /// </summary>
    public static string AOnSelectRowItemPrefab = PATH + "SelectSelectRowBox/A/AOnSelectRowItemPrefab";
    public static string AOffSelectRowItemPrefab = PATH + "SelectSelectRowBox/A/AOffSelectRowItemPrefab";
    public static string ACurSelectRowItemPrefab = PATH + "SelectSelectRowBox/A/ACurSelectRowItemPrefab";

    public static string BOnSelectRowItemPrefab = PATH + "SelectSelectRowBox/B/BOnSelectRowItemPrefab";
    public static string BOffSelectRowItemPrefab = PATH + "SelectSelectRowBox/B/BOffSelectRowItemPrefab";
    public static string BCurSelectRowItemPrefab = PATH + "SelectSelectRowBox/B/BCurSelectRowItemPrefab";

    public static string COnSelectRowItemPrefab = PATH + "SelectSelectRowBox/C/COnSelectRowItemPrefab";
    public static string COffSelectRowItemPrefab = PATH + "SelectSelectRowBox/C/COffSelectRowItemPrefab";
    public static string CCurSelectRowItemPrefab = PATH + "SelectSelectRowBox/C/CCurSelectRowItemPrefab";

    public static string DOnSelectRowItemPrefab = PATH + "SelectSelectRowBox/D/DOnSelectRowItemPrefab";
    public static string DOffSelectRowItemPrefab = PATH + "SelectSelectRowBox/D/DOffSelectRowItemPrefab";
    public static string DCurSelectRowItemPrefab = PATH + "SelectSelectRowBox/D/DCurSelectRowItemPrefab";

    /// <summary>
    /// The column box differs from the row groups: it shares one Cur and one Off prefab, and has a
    /// separate On prefab for each letter A to D.
    /// </summary>
    public static string CurSelectColumnItemPrefab = PATH + "SelectSelectColumnBox/CurSelectColumnItemPrefab";
    public static string OffSelectColumnItemPrefab = PATH + "SelectSelectColumnBox/OffSelectColumnItemPrefab";
    public static string OnASelectColumnItemPrefab = PATH + "SelectSelectColumnBox/OnASelectColumnItemPrefab";
    public static string OnBSelectColumnItemPrefab = PATH + "SelectSelectColumnBox/OnBSelectColumnItemPrefab";
    public static string OnCSelectColumnItemPrefab = PATH + "SelectSelectColumnBox/OnCSelectColumnItemPrefab";
    public static string OnDSelectColumnItemPrefab = PATH + "SelectSelectColumnBox/OnDSelectColumnItemPrefab";

    public static string BonusPanelItemPrefab = PATH + "BonusPanel/BonusPanelItemPrefab";
    public static string GameDebugItemPrefab = PATH + "GameDebug/GameDebugItemPrefab";
    public static string TipSkillSelectItemPrefab = PATH + "TipSkillSelectPanel/TipSkillSelectItemPrefab";

    public static string PlayEndCaiDaiPrefab = PATH + "PlayPlayEndBox/PlayEndCaiDaiPrefab";
    public static string ShopPanelItemPrefab = PATH + "ShopPanel/ShopPanelItemPrefab";
    /// <summary>
    /// ShopPanelItemPrefab and ShopPanelItem are two distinct paths in the same ShopPanel folder.
    /// Their values differ only by the Prefab suffix.
    /// </summary>
    public static string ShopPanelItem = PATH + "ShopPanel/ShopPanelItem";
    public static string CoinXibItemPrefab = PATH + "Xib/CoinXibItemPrefab";
    /// <summary>
    /// The four icon fields share the same Xib folder and the Preafab spelling, and differ only in
    /// their number.
    /// </summary>
    public static string icon101Preafab = PATH + "Xib/icon101Preafab";
    public static string icon102Preafab = PATH + "Xib/icon102Preafab";
    public static string icon103Preafab = PATH + "Xib/icon103Preafab";
    public static string icon104Preafab = PATH + "Xib/icon104Preafab";
}
public class MessageID
{
    /// <summary>
    /// Unlike most other tables, this path is written out in full rather than built from a PATH
    /// field.
    /// </summary>
    public static string TextMessage = "Prefabs/Messages/TextMessage";
}

public class ToolsID
{
    /// <summary>
    /// The tool codes are the strings "0" to "6", not ints, so they must be compared as strings. A
    /// tool index held as an int needs ToString() first; for example, 3 becomes "3", which matches
    /// TOOL_ADDLINE.
    /// </summary>
    public static string TOOL_ELIMATE3LINE = "0";
    public static string TOOL_ELIMATE3ONE = "1";
    public static string TOOL_ADDBALL = "2";
    public static string TOOL_ADDLINE = "3";
    public static string TOOL_EFFECT2 = "4";
    public static string TOOL_ADDIRON = "5";
    public static string TOOL_ELIMATEONELINE = "6";
}

public class EventID
{
    /// <summary>
    /// Every event value repeats its field name exactly. Two entries could therefore only collide
    /// if they shared a name, which the compiler rejects, so keeping this pattern keeps all keys
    /// distinct.
    /// </summary>
    public static string UPDATA_COIN = "UPDATA_COIN";
    public static string UPDATA_STAR = "UPDATA_STAR";
    public static string UPDATA_RECORD = "UPDATA_RECORD";
    public static string SHOW_BONUSBOX_MOVE_COIN_ITEM = "SHOW_BONUSBOX_MOVE_COIN_ITEM";

    public static string RANDOM_HIDE_SELECT_LIST = "RANDOM_HIDE_SELECT_LIST";
    public static string SHOW_SELECT_ITEM_KEY = "SHOW_SELECT_ITEM_KEY";            //显示选择框键值
    public static string SHOW_SELECT_LINE = "SHOW_SELECT_LINE";                    //显示选择框行
    public static string SHOW_SELECT_ADD_VALUE = "SHOW_SELECT_ADD_VALUE";           //显示选择框加值
    public static string SHOW_SELECT_REMOVE_VALUE = "SHOW_SELECT_REMOVE_VALUE";        //显示选择框去值
    public static string HIDE_SELECT_VALUE = "HIDE_SELECT_VALUE";               //隐藏选择框值
    public static string OPEN_TRUE_ANSWER = "OPEN_TRUE_ANSWER";                //打开正确答案
    public static string OPEN_TRUE_OTHER_ANSWER = "OPEN_TRUE_OTHER_ANSWER";    //打开相同正确答案
    /// <summary>
    /// Carries the same note as the entry above, but it is a separate key that differs by the
    /// _UPDATACONT suffix. The two are not interchangeable.
    /// </summary>
    public static string OPEN_TRUE_OTHER_ANSWER_UPDATACONT = "OPEN_TRUE_OTHER_ANSWER_UPDATACONT";    //打开相同正确答案
    public static string OPEN_FALSE_ANSWER = "OPEN_FALSE_ANSWER";               //打开错误答案
    public static string SHOW_SELECT_MOVE_LINE = "SHOW_SELECT_MOVE_LINE";          //显示选择框移动一行
    public static string HIDE_SELECT_LINE = "HIDE_SELECT_LINE";                  //隐藏选择框底行
    public static string PLAY_SHOW_DISPLAY_ITEM = "PLAY_SHOW_DISPLAY_ITEM";         //显示隐藏的正确答案

    public static string SHOW_SELECT_COLUMN_BOX = "SHOW_SELECT_COLUMN_BOX";           //显示选择列
    public static string HIDE_SELECT_COLUMN_BOX = "HIDE_SELECT_COLUMN_BOX";           //隐藏选择列

    public static string SHOW_PLAY_END_CAIDAI = "SHOW_PLAY_END_CAIDAI";           //显示彩带

    public static string SHOW_PLAY_MENU = "SHOW_PLAY_MENU";                   //显示界面上的菜单
    public static string SHOW_PLAY_SLIDER = "SHOW_PLAY_SLIDER";                 //显示界面上的进度条
    public static string SHOW_PLAY_RECORD = "SHOW_PLAY_RECORD";                 //显示界面上的记录
    public static string HIDE_PLAY_MENU = "HIDE_PLAY_MENU";                   //隐藏界面上的菜单
    public static string SHOW_PLAY_DANGER = "SHOW_PLAY_DANGER";                //显示界面上的危险
    public static string HIDE_PLAY_DANGER = "HIDE_PLAY_DANGER";                //隐藏界面上的危险

    public static string CHOICE_GAME_BG = "CHOICE_GAME_BG";                   //更换游戏场景背景
    public static string GAME_PLAY_START = "GAME_PLAY_START";                  //游戏开始
    public static string GAME_CREATE_BALL = "GAME_CREATE_BALL";                 //游戏生成泡泡
    public static string GAME_ADD_BALL = "GAME_ADD_BALL";                     //游戏添加桶里的泡泡
    public static string GAME_LIT_ADD_BALL = "GAME_LIT_ADD_BALL";                 //游戏添加小泡泡
    /// <summary>
    /// GAME_BALL_FORCE, GAME_SHOOP_START, BALLCHANGE and GAME_ALLBALL_BACK carry no note. Names
    /// such as SHOOP and CANCLE are used as spelled, since each value is the name itself.
    /// </summary>
    public static string GAME_BALL_FORCE = "GAME_BALL_FORCE";
    public static string GAME_SHOOP_START = "GAME_SHOOP_START";
    public static string GAME_SCORE_ADD = "GAME_SCORE_ADD";                   //分数
    public static string GAME_SHOOT_MOVE = "GAME_SHOOT_MOVE";                  //点击屏幕，发射模式变为正常发射，也就是金色的
    public static string GAME_SHOOT_OUT = "GAME_SHOOT_OUT";                   //游戏发射泡泡
    public static string GAME_SHOOT_CANCLE = "GAME_SHOOT_CANCLE";               //取消发射
    public static string GAME_OVER_DAOJU = "GAME_OVER_DAOJU";                  //技能结束
    public static string GAME_OVER_END = "GAME_OVER_END";                    //游戏结束
    public static string GAME_WIN = "GAME_WIN";                        //游戏胜利

    public static string BALLCHANGE = "BALLCHANGE";

    public static string DOWNMENUE_LIMATE20 = "DOWNMENUE_LIMATE20";              //执行道具消5行一列
    public static string DOWNMENUE_LIMATELINE = "DOWNMENUE_LIMATELINE";            //执行道具消一行
    public static string DOWNMENUE_ADDIRON5 = "DOWNMENUE_ADDIRON5";              //执行道具泡泡下移5行
    public static string DOWNMENUE_ELIMATEEFF2 = "DOWNMENUE_ELIMATEEFF2";           //执行道具消灭相同的两种泡泡
    public static string FUHUO_BOMB3 = "FUHUO_BOMB3";                     //炸弹消5行
    public static string GAME_DAOJU_SHEXIAN = "GAME_DAOJU_SHEXIAN";              //游戏发射射线
    public static string GAME_ALLBALL_BACK = "GAME_ALLBALL_BACK";
    public static string GAME_QUICKBG = "GAME_QUICKBG";                    //快进的背景显示
    public static string GAME_BALL_NUM_CHANGE = "GAME_BALL_NUM_CHANGE";            //泡泡数量变化的通知
    public static string GAME_BALL_POS_CHANGE = "GAME_BALL_POS_CHANGE";            //泡泡位置变化的通知
}

public class BillsID
{
    /// <summary>
    /// The bill codes are three consecutive numeric strings. Like the tool codes, they are strings,
    /// so a code held as an int must be converted before comparing.
    /// </summary>
    public static string BILL_GAME_ENTER = "20000";
    public static string BILL_GAME_FAILED = "20001";
    public static string BILL_GAME_PASS = "20002";
}
