/*
 * Declares the plain data shapes the game passes around: level and stage data, daily rewards,
 * configuration, guide progress, shop and gift entries, skins, on-screen answer records, grid
 * positions, switches and word data. The types hold fields and a few read-only properties but no
 * behaviour, so their rules come from their defaults. Some collections start as new empty lists,
 * while others stay null until something assigns them. Only some of the types carry
 * [System.Serializable].
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class APPModel
{
    public bool isDebug = true;
}

/// <summary>
/// A new instance sits at the origin with width 320 and height 50 until those fields are
/// overwritten.
/// </summary>
public class AdSize
{
    public float x = 0;
    public float y = 0;
    public float width = 320;
    public float height = 50;
}

[System.Serializable]
public class DataItem
{
    public int ID;
    public int type;
    public int typeID;
    public int num;
    public bool bOpen;
}

public class LevelData
{
    public string Level;
    public List<int> Star;
    /// <summary>
    /// Star and Stage have no initializer, so they are null on a fresh instance and must be
    /// assigned before use.
    /// </summary>
    public List<DataItem> Stage;
}

#region 玩家相关的模型


//登陆时间信息
[System.Serializable]
public class DayModel {
    public int Day;
    public int rewardType;
    public int rewardCount;
}
[System.Serializable]
public class DaysListModel {
    /// <summary>
    /// Both arrays start null, so code reading list or list2 needs them filled first.
    /// </summary>
    public DayModel[] list;
    public DayModel[] list2;
}

public class ToolsData {
    public int ID;
    public int num;
}

#endregion


#region 基础配置的模型

[System.Serializable]
public class GameConfigModel
{
    public bool isDebug = true;

    public bool isUs = true;
    /// <summary>
    /// Both lists start empty rather than null, so a freshly built config can be iterated without
    /// null checks.
    /// </summary>
    public List<int> splitLenArray = new List<int>();
    public List<SplitConfigItem> daojulist = new List<SplitConfigItem>();

}

public class SplitConfigItem
{
    public int ID;
    public string des;
    public string enDes;
}   

/// <summary>
/// 气泡数据 Col为V轴 Row为H轴数
/// </summary>
public class EnemyData
{
    public int type;
    public int row;
    public int col;
    public Vector3 pos;

}
public class LevelItemModel
{
    //存储已读的索引
    public int index = 0;

    /// <summary>
    /// levelModel starts null, so an item can exist before its level data is attached.
    /// </summary>
    public LevelModel levelModel = null;

}
public class LevelListModel
{
    public int splitIndex = 0;

    public int startIndex = 0;

    public int endIndex = 0;

    /// <summary>
    /// The list starts empty, and splitIndex, startIndex and endIndex all default to 0.
    /// </summary>
    public List<LevelItemModel> levelModelList = new List<LevelItemModel>();

}
[System.Serializable]
public class GameDataModel
{
    public List<LevelListModel> levelListCellList = new List<LevelListModel>();
}

/*转化完成后的数据列表*/
[System.Serializable]
public class LevelModel
{
    /// <summary>
    /// The one-letter fields hold the data. The properties below only read them back: ID returns a,
    /// cellStr b, row c, column d and cellList e. None of the properties has a setter, so any
    /// change goes through the fields. Because e starts null, cellList returns null until e is set.
    /// </summary>
    public int a = 0;
    public string b;
    public int c = 0;
    public int d = 0;
    public string[] e = null;

    public int ID {
        get {
            return this.a;
        }
    }
    public string cellStr {
        get {
            return this.b;
        }
    }
    public int row {
        get {
            return this.c;
        }
    }
    public int column {
        get {
            return this.d;
        }
    }
    public string[] cellList {
        get {
            return this.e;
        }
    }
}

#endregion

#region 教程相关

[System.Serializable]
public class GameGuideModel {
    /// <summary>
    /// 引导的ID
    /// </summary>
    public int guideID;
    /// <summary>
    /// 引导的索引帧
    /// </summary>
    public int index = 0;
    /// <summary>
    /// 引导的完成状态，如果完成了就是true
    /// </summary>
    public bool end = false;
}

[System.Serializable]
public class GameGuideListModel {
    public GameGuideModel [] list;
}


#endregion

#region 商店相关

/// <summary>
/// 礼包配置的模型
/// 
/// </summary>
[System.Serializable]
public class GameGiftModel
{
    public int shopID;
    public int itype;
    /// <summary>
    /// dollar and addScale are strings, not numbers, so they must be parsed before any arithmetic.
    /// </summary>
    public string dollar;
    public string addScale;
    public string info;
    public int addType;
    public string name;
    public string iconName;

    /// <summary>
    /// rawdType and rawdCount are two separate arrays, both null until assigned. The type keeps no
    /// link between their lengths.
    /// </summary>
    public int [] rawdType;
    public int [] rawdCount;
}

[System.Serializable]
public class GameGiftPackageModel
{
    public GameGiftModel [] list;
}

/// <summary>
/// 商店配置的模型
/// 
/// </summary>
[System.Serializable]
public class GameShopModel
{
    public int shopID;
    public int itype;
    public string dollar;
    public int coin;
    public string addScale;
    public string info;
    public int addType;
    public string name;
    public string iconName;

}

[System.Serializable]
public class GameShopListModel {
    /// <summary>
    /// Both list and giftList are null until assigned.
    /// </summary>
    public GameShopModel[] list;

    /// <summary>
    /// 礼包数组
    /// </summary>
    public GameGiftModel[] giftList;
}

#endregion



#region 皮肤相关模型
[System.Serializable]
public class PiFuModel {
    public int index;
    public string name;
    public int size;
    public int buyType;
    public int need;
}

[System.Serializable]
public class PiFuListModel
{
    public PiFuModel[] ballArray;
}
#endregion

public class Item
{
    /// <summary>
    /// 类型 0 答案  1 正确项  2 错误项
    /// </summary>
    public int type;
    /// <summary>
    /// 物体的ID 
    /// 答案: 值
    /// 正确项 0:数字 
    /// 错误项 1:字符 2:图片 
    /// </summary>
    public int ID;
    /// <summary>
    /// 数量
    /// 所拥有某项道具的数量
    /// </summary>
    public int num;
}

#region 选关界面
[System.Serializable]
public class LevelNoteModel
{
    public int index;
    public int stars;
}
#endregion

#region 游戏记录
/// <summary>
/// 游戏显示记录
/// </summary>
public class DisplayItemModel {

    /// <summary>
    /// item holds a reference to a GameObject, so each record points at an object in the scene
    /// rather than holding data of its own.
    /// </summary>
    public GameObject item { get; set; }
    public int x { get; set; }
    public int y { get; set; }
    public string value { get; set; }
    public bool isCoinItem { get; set; }
    public bool isOpen { get; set; }
    public bool isRepeat { get; set; }

}

public class DisplayItemBoxModel {
    /// <summary>
    /// Unlike PlayDisplayModel.itemBoxList, itemList has no initializer, so each box must be given
    /// a list before items are added to it.
    /// </summary>
    public List<DisplayItemModel> itemList { get; set; }
    public string valueListStr { get; set; }
}

[System.Serializable]
public class PlayDisplayModel
{
    /// <summary>
    /// 答案管理
    /// </summary>
    public List<DisplayItemBoxModel> itemBoxList = new List<DisplayItemBoxModel>();
}
#endregion

#region 业务模型
/// <summary>
/// 行列指向
/// </summary>
[System.Serializable]
public class Vector2Model
{
    /// <summary>
    /// 列
    /// </summary>
    public int x;
    /// <summary>
    /// 行
    /// </summary>
    public int y;
}

#endregion

#region 问候语
[System.Serializable]
public class PropModel
{
    //具体名称
    public string propName;
    //内容
    public string des;
}

[System.Serializable]
public class PropListModel
{
    public PropModel [] list;
}


#endregion

#region 通用服务

/// <summary>
/// 广告开关模型
/// </summary>
[System.Serializable]
public class AdSwitchModel
{
    public int start;
    public int end;
    public float odds;
}

/// <summary>
/// bOpen is a string defaulting to "0" rather than a bool, and sceneID defaults to an empty string
/// rather than null, so both are compared as strings.
/// </summary>
[System.Serializable]
public class FuncSwitchModel
{
    //功能区ID
    public string sceneID = string.Empty;
    //功能开关
    public string bOpen = "0";
}
#endregion

//视频分享开关模型
[System.Serializable]
public class VideoShareSwitchModel
{
    public int sceneID;
    public int cd_cont;
    public int cd_time;
    public float cd_odds;
}
/// <summary>
/// 问候语配置结构
/// </summary>
public class WelcomeConfigItemModel
{
    public int ID;
    public int num;
    public string range;
    public string other;
}
[System.Serializable]
public class WelcomeConfigModel
{
    /// <summary>
    /// Both lists start null until assigned.
    /// </summary>
    public List<WelcomeConfigItemModel> oneList;
    public List<WelcomeConfigItemModel> twoList;
}
/// <summary>
/// 问候结构
/// </summary>
[System.Serializable]
public class WelcomeModel
{
    public TimeModel time;
    public bool newPlay;
}
#region CDK

[System.Serializable]
public class WordInfoItemValueModel
{
    public string type;
    public string str;
}
[System.Serializable]
public class WordInfoItemModel
{
    /// <summary>
    /// key starts as an empty string rather than null, while value stays null until assigned.
    /// </summary>
    public string key = string.Empty;
    public List<WordInfoItemValueModel> value;
}
[System.Serializable]
public class WordInfoModel
{
    public List<WordInfoItemModel> data;
}


#endregion
