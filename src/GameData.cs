/*
 * Holds the game's shared state as static members of two kinds. Config, shop, gift, skin,
 * day-reward, level and word-info models sit in plain in-memory fields that other code, chiefly
 * the GameManager set methods, fills. Player progress and flags are properties that go straight to
 * gdk_localStorage on every get and set. When a key is absent they fall back to a default: 0 for
 * numbers, the empty string for text, false for flags (stored as ON or OFF) and 1 for index.
 * selectIndex links the two kinds: setting it above the stored index raises that index.
 */
using Assets.Scripts.GDK;
using SimpleJson;
using System.Collections.Generic;

public class GameData
{

	/// <summary>
	/// These model fields are held in memory only and are never written to storage; each stays null
	/// until assigned, for example through the matching GameManager set method.
	/// </summary>
	private static GameConfigModel _gameConfig = null;
	private static GameShopModel[] _gameShopArray;
	private static GameGiftModel[] _gameGiftArray;
	private static PiFuModel[] _pifuArray;
	/// <summary>
	/// _daysixArray backs DaysArray and _daysevenArray backs Days7Array;
	/// GameManager.setDaysModelArray always assigns both together.
	/// </summary>
	private static DayModel[] _daysixArray;
	private static DayModel[] _daysevenArray;
	private static GameDataModel _gameData;//存储当前解锁状态
	private static List<string> _answerList;//当前关卡答案
	private static int _selectIndex;
	/// <summary>
	/// Written by the index getter on every read. It only mirrors storage; the selectIndex setter
	/// reads index afresh.
	/// </summary>
	private static int _index;
	private static WordInfoModel _wordInfo;

	/// <summary>
	/// 游戏配置文件,包含多语言
	/// </summary>
	/// <value>The game configuration.</value>
	public static GameConfigModel gameConfig
	{
		get
		{
			return _gameConfig;
		}
		set
		{
			_gameConfig = value;
		}
	}
	/// <summary>
	/// 当前游戏商城Model数组
	/// </summary>
	/// <value>The game shop array.</value>
	public static GameShopModel[] gameShopArray
	{
		get
		{
			return _gameShopArray;
		}
		set
		{
			_gameShopArray = value;
		}
	}

	/// <summary>
	/// 当前每日礼包数组
	/// </summary>
	/// <value>The game gift array.</value>
	public static GameGiftModel[] gameGiftArray
	{
		get
		{
			return _gameGiftArray;
		}
		set
		{
			_gameGiftArray = value;
		}
	}

	/// <summary>
	/// 当前皮肤数组
	/// </summary>
	/// <value>The skin array.</value>
	public static PiFuModel[] piFuArray
	{
		get
		{
			return _pifuArray;
		}
		set
		{
			_pifuArray = value;
		}
	}

	/// <summary>
	/// 天数奖励数组
	/// </summary>
	public static DayModel[] DaysArray
	{
		get
		{
			return _daysixArray;
		}
		set
		{
			_daysixArray = value;
		}
	}

	public static DayModel[] Days7Array
    {
		get
		{
			return _daysevenArray;
		}
		set
		{
			_daysevenArray = value;
		}
	}

	/// <summary>
	/// 当前游戏关卡数据
	/// </summary>
	/// <value>The game data.</value>
	public static GameDataModel gameData
	{
		get
		{
			// Created lazily, so the getter never returns null, even after null is assigned
			// through the setter; GameManager reads levelListCellList through it without a null
			// check.
			if (_gameData == null)
			{
				_gameData = new GameDataModel();
			}
			return _gameData;
		}
		set
		{
			_gameData = value;
		}
	}
	/// <summary>
	/// 当前 答案图序列数组
	/// </summary>
	/// <value>The image array.</value>
	public static List<string> answerList
	{
		get
		{
			return _answerList;
		}
		set
		{
			_answerList = value;
		}
	}

	public static int selectIndex 
	{
		get
		{
			return _selectIndex;
		}
        set
        {
			// selectIndex lives only in memory, while index is persisted. Example: with stored
			// index 5, setting selectIndex to 7 writes 7 to storage; setting it to 3 afterwards
			// leaves storage at 7.
			_selectIndex = value;
			//当我们选择的大于最大可玩的，就直接将最大可玩的赋值为当前选取的关卡。
			if (_selectIndex > index)
			{
				index = value;
			}
        }
	}
	public static int index
	{
		get
		{
			// Each read goes to storage, and a missing key gives 1, so a fresh save starts at
			// level 1. The setter writes storage directly and does not touch _index.
			_index = 1;
			if (gdk_localStorage.hasKey("index"))
			{
				_index = gdk_localStorage.getInt("index");
			}
			return _index;
		}
		set
		{
			// 当前关卡进度
			gdk_localStorage.setInt("index", value);
		}
	}

	/// <summary>
	/// 当前游戏金币
	/// </summary>
	/// <value>The coin.</value>
	public static int coin
	{
		get
		{
			int result = 0;
			// A missing key reads as 0 here and in the other int and float properties below, so
			// GameManager.addCoin can add to a fresh save.
			if (gdk_localStorage.hasKey("coin"))
			{
				result = gdk_localStorage.getInt("coin");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("coin", value);
		}
	}

	/// <summary>
	/// 游戏星星数量
	/// </summary>
	/// <value>The stars.</value>
	public static int stars
	{
		get
		{
			int result = 0;
			if (gdk_localStorage.hasKey("stars"))
			{
				result = gdk_localStorage.getInt("stars");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("stars", value);
		}
	}

	/// <summary>
	/// 光亮值
	/// </summary>
	public static int curLight
	{
		get
		{
			int result = 0;
			if (gdk_localStorage.hasKey("curLight"))
			{
				result = gdk_localStorage.getInt("curLight");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("curLight", value);
		}
	}

	/// <summary>
	/// 当前使用球的皮肤ID .
	/// </summary>
	/// <value>The use ball index.</value>
	public static int useBallIndex 
	{
		get
		{
			int result = 0;
			if (gdk_localStorage.hasKey("useBallIndex"))
			{
				result = gdk_localStorage.getInt("useBallIndex");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("useBallIndex", value);
		}
	}

	/// <summary>
	/// 玩游戏的总时间记录
	/// </summary>
	/// <value>The record.</value>
	public static float record
	{
		get
		{
			// Accumulated by GameManager.addRecord through a read-then-write of this property.
			float result = 0;
			if (gdk_localStorage.hasKey("record"))
			{
				result = gdk_localStorage.getFloat("record");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setFloat("record", value);
		}
	}

	/// <summary>
	/// 当前用户提示关卡的记录
	/// </summary>
	/// <value>The record.</value>
	public static string levelNote
	{
		get
		{
			string result = string.Empty;
			if (gdk_localStorage.hasKey("levelNote"))
			{
				result = gdk_localStorage.getString("levelNote");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setString("levelNote", value);
		}
	}

	/// <summary>
	/// 是否移除广告
	/// </summary>
	/// <value><c>true</c> if close ad; otherwise, <c>false</c>.</value>
	public static bool closeAD
	{
		get
		{
			// Any stored value other than exactly ON, or a missing key, reads as false; newerOut,
			// buyNewerGift and buyWeekGift follow the same scheme under their own keys.
			string result = "OFF";
			if (gdk_localStorage.hasKey("closeAD"))
			{
				result = gdk_localStorage.getString("closeAD");
			}
			return result == "ON";
		}
		set
		{
			string result = "OFF";
			if (value)
			{
				result = "ON";
			}
			gdk_localStorage.setString("closeAD", result);
		}
	}


	/// <summary>
	/// 是否已经过了新手引导阶段
	/// </summary>
	public static bool newerOut
	{
		get
		{
			string result = "OFF";
			if (gdk_localStorage.hasKey("newerOut"))
			{
				result = gdk_localStorage.getString("newerOut");
			}
			return result == "ON";
		}
		set
		{
			string result = "OFF";
			if (value)
			{
				result = "ON";
			}
			gdk_localStorage.setString("newerOut", result);
		}
	}

	/// <summary>
	/// 是否购买新手礼包
	/// </summary>
	public static bool buyNewerGift
	{
		get
		{
			string result = "OFF";
			if (gdk_localStorage.hasKey("buyNewerGift"))
			{
				result = gdk_localStorage.getString("buyNewerGift");
			}
			return result == "ON";
		}
		set
		{
			string result = "OFF";
			if (value)
			{
				result = "ON";
			}
			gdk_localStorage.setString("buyNewerGift", result);
		}
	}

	/// <summary>
	/// 是否购买周末大礼包
	/// </summary>
	public static bool buyWeekGift
	{
		get
		{
			string result = "OFF";
			if (gdk_localStorage.hasKey("buyWeekGift"))
			{
				result = gdk_localStorage.getString("buyWeekGift");
			}
			return result == "ON";
		}
		set
		{
			string result = "OFF";
			if (value)
			{
				result = "ON";
			}
			gdk_localStorage.setString("buyWeekGift", result);
		}
	}



	/// <summary>
	/// 每日看广告获得奖励
	/// </summary>
	public static int dayLookAd
	{
		get
		{
			int result = 0;
			if (gdk_localStorage.hasKey("dayLookAd"))
			{
				result = gdk_localStorage.getInt("dayLookAd");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("dayLookAd", value);
		}
	}


	/// <summary>
	/// 签到记录
	/// </summary>
	public static string dailyRecod
	{
		get
		{
			// Holds a JSON list of day-of-year numbers built by GameManager.OnSignDay; the empty
			// string means no sign-ins, and GameManager checks for it before parsing.
			string result = string.Empty;
			if (gdk_localStorage.hasKey("dailyRecod"))
			{
				result = gdk_localStorage.getString("dailyRecod");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setString("dailyRecod", value);
		}
	}

	/// <summary>
	/// 每天通过关卡记录
	/// </summary>
	public static int curDayEndLevelLen
	{
		get
		{
			int result = 0;
			// The storage key EndLevelLen differs from the property name.
			// GameManager.getEverydayEndLevelLength wraps reads with a same-day check and returns
			// 0 on another day, leaving the stored count as it is.
			if (gdk_localStorage.hasKey("EndLevelLen"))
			{
				result = gdk_localStorage.getInt("EndLevelLen");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("EndLevelLen", value);
		}
	}

	/// <summary>
	/// 每关时间记录
	/// </summary>
	public static float playLevelTime
	{
		get
		{
			float result = 0;
			// Stored under LevelTime. The value belongs to the level held in playLevelIndex (key
			// Levelindex), and GameManager.getIndexTime returns it only while that level equals
			// index.
			if (gdk_localStorage.hasKey("LevelTime"))
			{
				result = gdk_localStorage.getFloat("LevelTime");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setFloat("LevelTime", value);
		}
	}


	

	/// <summary>
	/// 时间记录对应的关卡
	/// </summary>
	public static int playLevelIndex
	{
		get
		{
			int result = 0;
			if (gdk_localStorage.hasKey("Levelindex"))
			{
				result = gdk_localStorage.getInt("Levelindex");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("Levelindex", value);
		}
	}

	/// <summary>
	/// 词条控制文件
	/// </summary>
	public static WordInfoModel wordInfo
	{
		get
		{
			// Filled on first use by GameManager.getWordInfoJson and then reused by later lookups.
			return _wordInfo;
		}
		set
		{
			_wordInfo = value;
		}
	}


	public static string pifuballs
	{
		get
		{
			// pifuballs, toolsArray and newerEnter are stored as raw strings, read as the empty
			// string when the key is absent, and are not parsed here.
			string result = string.Empty;
			if (gdk_localStorage.hasKey("pifuballs"))
			{
				result = gdk_localStorage.getString("pifuballs");
			
			}
			return result;
		}
		set
		{
			gdk_localStorage.setString("pifuballs", value);
		}
	}

	public static string toolsArray
	{
		get
		{
			string result = string.Empty;
			if (gdk_localStorage.hasKey("toolsArray"))
			{
				result = gdk_localStorage.getString("toolsArray");
			
			}
			return result;
		}
		set
		{
			gdk_localStorage.setString("toolsArray", value);
			
		}
	}

	public static string newerEnter
	{
		get
		{
			string result = string.Empty;
			if (gdk_localStorage.hasKey("newerEnter"))
			{
				result = gdk_localStorage.getString("newerEnter");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setString("newerEnter", value);
		}
	}

	/// <summary>
	/// 每日首次登录
	/// </summary>
	public static int dayFirstLogin
	{
		get
		{
			int result = 0;
			if (gdk_localStorage.hasKey("dayFirstLogin"))
			{
				result = gdk_localStorage.getInt("dayFirstLogin");
			}
			return result;
		}
		set
		{
			gdk_localStorage.setInt("dayFirstLogin", value);
		}
	}

}
