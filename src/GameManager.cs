/*
 * Acts as the static gateway between game code, the GameData store and the SDK layer. Level and
 * answer lookups read whatever GameDataModel setGameData stored, and getGameShopModel searches the
 * array that setGameShopModelArray filled. Counter helpers change stored values through GameData
 * and then dispatch update events carrying the new totals. Sign-in days, daily clear counts and
 * per-level time are kept as stored strings and numbers. Ad and feature settings come from
 * SDKManager with fixed fallbacks, and PlayAdvert wraps SDK playback in a timeout, so an SDK that
 * never reports still ends in errCallback.
 */
using Assets.Scripts.GDK;
using static GDK;
using SimpleJson;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class GameManager : gdk_game_manager
{

	/// <summary>
	/// 获取当前已解锁关卡数据,包含图片序列
	/// </summary>
	/// <returns>The game data array.</returns>
	public static LevelModel getIndexGameDataLevelModel(int index)
	{
		// Two-level search: first a group whose half-open range startIndex to endIndex covers
		// index, then the item with exactly that index. Example: a group with startIndex 10 and
		// endIndex 20 covers 10 to 19, so index 20 can only be found in a later group. If a
		// covering group lacks the item, the scan goes on through later groups, and null is
		// returned when none match.
		List <LevelListModel> modelList = GameData.gameData.levelListCellList;
		for (int k = 0; k < modelList.Count; k++)
		{
			if (index >= modelList[k].startIndex && index < modelList[k].endIndex)
			{
				LevelItemModel[] levelItems = modelList[k].levelModelList.ToArray();
				for (int i = 0; i < levelItems.Length; i++)
				{
					if (index == levelItems[i].index)
					{
						log(">on getIndexGameDataLevelModel" + levelItems[i].levelModel, 2);
						return levelItems[i].levelModel;
					}
				}
			}
		}

		return null;

	}

    public static List<string> getCurAnswerList()
    {
        // Uses the persisted highest level, not selectIndex.
        return getIndexAnswerList(GameData.index);
    }

    public static List<string> getIndexAnswerList(int index)
    {
        LevelModel levelModel = getIndexGameDataLevelModel(index);
        if (levelModel==null)
        {
            // An unknown level gives an empty list rather than null, so callers can iterate the
            // result directly.
            return new List<string>();
        }
        List<string> answerList = new List<string>();
        //将每个格子的最后一个答案路径保存
        var cellArray = levelModel.cellList;
        for (int j = 0; j < levelModel.cellList.Length; j++)
        {
            // Each cell is a comma-separated path list and only its last entry is the answer: for
            // a cell a,b,c the answer is c, and a cell with no comma is taken whole.
            string[] cellPath = Regex.Split(cellArray[j], ",", RegexOptions.IgnoreCase); //用“,”，把cell分割
            answerList.Add(cellPath[cellPath.Length - 1]);  //把最后一个图片加入序列中
        }
        return answerList;
	}

	/// <summary>
	/// 游戏Model数组.
	/// </summary>
	/// <param name="gameShopModelArray">Game shop model array.</param>
	public static void setGameShopModelArray(GameShopModel[] gameShopModelArray)
	{
		GameData.gameShopArray = gameShopModelArray;
	}

	/// <summary>
	/// 游戏Model数组.
	/// </summary>
	/// <param name="gameGiftModelArray">Game gift model array.</param>
	public static void setGameGiftModelArray(GameGiftModel[] gameGiftModelArray)
	{
		GameData.gameGiftArray = gameGiftModelArray;
	}

	public static void setPifuModelArray(PiFuModel[] pifuModelArray)
	{
		GameData.piFuArray = pifuModelArray;

	}

	public static void setDaysModelArray(DayModel[] sixModelArray, DayModel[] sevenModelArray)
	{
		GameData.DaysArray = sixModelArray;
		GameData.Days7Array = sevenModelArray;
	}



	/// <summary>
	///  游戏相关配置.
	/// </summary>
	/// <param name="gameConfigModel">Game config model.</param>
	public static void setGameConfig(GameConfigModel gameConfigModel)
	{
		GameData.gameConfig = gameConfigModel;

	}



	/// <summary>
	/// 游戏关卡数组
	/// </summary>
	/// <param name="gameDataModel">Game data model.</param>
	public static void setGameData(GameDataModel gameDataModel)
	{
		GameData.gameData = gameDataModel;
	}

	/// <summary>
	///  答案图片序列
	/// </summary>
	/// <param name="answerList">Answer list.</param>
	public static void setAnswerList(List<string> answerList)
	{
		GameData.answerList = answerList;
	}
	/// <summary>
	/// 给用户加当前拥有的金钱数量
	/// </summary>
	/// <param name="val">Value.</param>
	public static void addCoin(int val)
	{
		// Read-modify-write on storage, then the new total, not the delta, is dispatched: 120
		// coins plus 30 stores 150 and sends 150 with UPDATA_COIN.
		GameData.coin += val;
		DispachEvent(EventID.UPDATA_COIN, GameData.coin);
	}

	/// <summary>
	/// 增加玩游戏的总时间
	/// </summary>
	/// <param name="val">Value.</param>
	public static void addRecord(float val)
	{
		GameData.record += val;
	}

	/// <summary>
	/// 给用户加星星
	/// </summary>
	/// <param name="val">Value.</param>
	public static void addStar(int val)
	{
		// Same pattern as addCoin, with UPDATA_STAR.
		GameData.stars += val;
		DispachEvent(EventID.UPDATA_STAR, GameData.stars);
	}

	/// <summary>
	/// 切换光亮
	/// </summary>
	public static void changeLight()
	{
		// Only 0 turns into 1; every other stored value becomes 0.
		if (GameData.curLight == 0)
		{
			GameData.curLight = 1;
		}
        else
        {
			GameData.curLight = 0;


		}
	}

	/// <summary>
	/// 签到
	/// </summary>
	/// <param name="day">Day.</param>
	public static void OnSignDay(int day)
	{
		List<int> arys = new List<int>();
		// An empty record starts a fresh list; otherwise the stored JSON list is parsed and
		// extended.
		if (GameData.dailyRecod == string.Empty)
		{
		}
        else
        {
			//非第一次记录
			arys = SimpleJson.SimpleJson.DeserializeObject<List<int>>(GameData.dailyRecod);
		}
		var resetday = DateTime.Today;
		// Day of year runs from 1 to 366 and starts over each year; calling this twice on one day
		// adds that day twice.
		arys.Add(resetday.DayOfYear);//存储今天在一年中的天数
		GameData.dailyRecod = SimpleJson.SimpleJson.SerializeObject(arys);

	}


	/// <summary>
	/// 获取签到天数
	/// </summary>
	/// <returns></returns>
	public static List<int> GetSignDays()
	{
		// Returns null, not an empty list, when no sign-in is recorded, so callers must check for
		// null.
		if (GameData.dailyRecod == string.Empty)
		{
			return null;
		}
		else
		{
			return SimpleJson.SimpleJson.DeserializeObject<List<int>>(GameData.dailyRecod);
		}
	}

	/// <summary>
	/// 重置签到状态
	/// </summary>
	/// <returns></returns>
	public static void OnResetSignDays()
	{
		 GameData.dailyRecod = string.Empty;
	}

	

	/// <summary>
	/// 当前选择的关卡是否为最新关卡
	/// </summary>
	public static bool getSelectIndexIsIndex()
	{
		int selectIndex = GameData.selectIndex;
		int index = GameData.index;
		return selectIndex == index;
	}

	/// <summary>
	/// 获得进入关卡时间
	/// </summary>
	/// <returns></returns>
	public static float getIndexTime()
	{
		int index = GameData.index;
		//最新进入游戏关卡
		int playLevelIndex = GameData.playLevelIndex;
		if (playLevelIndex != index)
		{
			//当前记录的关卡与上次游戏关卡不一致，那么就返回0
			return 0;
		}
		else
		{
			//当前记录的关卡与上次游戏关卡一致，那么就返回进入关卡时间
			return GameData.playLevelTime;
		}
	}

	/// <summary>
	/// 添加时间记录
	/// </summary>
	/// <param name="time"></param>
	public static void addIndexTime(float time)
	{
		//如果选择的关卡不是最新关卡,就返回
		if (!getSelectIndexIsIndex())
		{
			return;
		}
		// Only time on the newest level counts. Example: index 12 with stored playLevelIndex 11
		// resets the time to 0 and records 12, dropping this call's time. With playLevelIndex 12
		// and 40 stored, time 5 stores 45. With playLevelIndex above index, getIndexTime gives 0,
		// so the store restarts at time.
		int index = GameData.index;
		int playLevelIndex = GameData.playLevelIndex;
		//如果玩的小于当前记录
		if (playLevelIndex < index)
		{
			GameData.playLevelTime = 0;
			GameData.playLevelIndex = index;
			return;
		}
		float indexTime = getIndexTime();
		indexTime += time;
		GameData.playLevelTime = indexTime;
	}


	/// <summary>
	/// 获取每天通关记录
	/// </summary>
	/// <returns></returns>
	public static int getEverydayEndLevelLength()
	{
		// The count is trusted only when gdk_utils.getTimeModelIsCurDay judges the last recorded
		// time to be today; otherwise 0 is returned and the stale stored count is left in place.
		var tm = gdk_game_manager.getLastTime();     //获取上次记录时间
		if (gdk_utils.getTimeModelIsCurDay(tm))
		{
			return GameData.curDayEndLevelLen;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// 增加每天通关记录
	/// </summary>
	/// <returns></returns>
	public static void addEverydayEndLevelLength()
	{
		var tm = gdk_game_manager.getLastTime();     //获取上次记录时间
		// A new day restarts the count at 1 instead of adding to the stale value; the last-time
		// record itself is not updated here.
		if (gdk_utils.getTimeModelIsCurDay(tm))
		{
			GameData.curDayEndLevelLen++;
		}
		else
        {
			GameData.curDayEndLevelLen = 1;
		}
	}


    public static void getWordInfoItem(string key, Action<WordInfoItemModel> callback)
    {
		// The callback runs once for every item whose key matches, so it may run several times or
		// not at all; null entries are skipped.
		var wordInfoModel = getWordInfoJson();

		for (int i = 0; i < wordInfoModel.data.Count; i++)
		{
			WordInfoItemModel model = wordInfoModel.data[i];
			if (model != null)
			{
				if (key == model.key)
				{
					callback(model);
				}
			}
		}
	}


	/// <summary>
	/// 获取词条控制json
	/// </summary>
	/// <returns></returns>
	private static WordInfoModel getWordInfoJson()
	{

		var wordInfo = GameData.wordInfo;
		if (wordInfo == null)
		{
			// Loaded through LogoSceneModule only on the first request, then cached in
			// GameData.wordInfo so later calls skip the load.
			wordInfo = ModuleManger.Module<LogoSceneModule>().loadWordInfoJson();
			//存储记录
			GameData.wordInfo = wordInfo;
		}
		return wordInfo;
	}


	/// <summary>
	/// 通过shopID 获取购买模型
	/// </summary>
	public static GameShopModel getGameShopModel(int shopID)
	{
		// Returns the first model with the given shopID, or null. GameData.gameShopArray must be
		// set first, since foreach over a null array throws NullReferenceException.
		foreach (GameShopModel model in GameData.gameShopArray)
		{
			if (model.shopID == shopID)
			{
				return model;
			}
		}
		return null;
	}

	/// <summary>
	/// 通过关卡数获取开启几率，关卡从0开始
	/// </summary>
	/// <returns>The odds.</returns>
	public static float getIndexAdSwitchOdds(int index)
	{
		// Converts the 0-based index to a 1-based level and returns the odds of the first range
		// whose inclusive start and end contain it. Example: index 4 is level 5 and matches a
		// range 1 to 10; with no match the result is 0.
		int level = index + 1;
		List<AdSwitchModel> levels = SDKManager.AdSwitchList;
		for (int i = 0; i < levels.Count; i++)
		{
			AdSwitchModel model = levels[i];
			if (level >= model.start && level <= model.end)
			{
				return model.odds;
			}
		}
		return 0;
	}


	/// <summary>
	/// 显示添加钱框
	/// </summary>
	/// <param name="coin"></param>
	public static void showAddCoinAlert(int coin,int ID)
	{
		showAlert(AlertID.REWARD_COIN_ALERT, (GameObject obj) =>
		{
			// The alert object arrives through the showAlert callback, so the amount (as text) and
			// the ID are applied only once it exists.
			RewardCoinAlert item = obj.GetComponent<RewardCoinAlert>();
			item.OnData(coin.ToString(),ID);
		});
	}


	public static void showRewardsAlert(DayModel[] dayInfo)
    {
		showAlert(AlertID.REWARD_S_ALERT, (GameObject obj) =>
		{
		RewardsAlert item = obj.GetComponent<RewardsAlert>();
			item.OnData(dayInfo);
		});
	}

	/// <summary>
	/// 播放视频广告
	/// </summary>
	/// <param name="adunitId"></param>
	/// <param name="sendAdType"></param>
	/// <param name="callback"></param>
	public static void PlayAdvert(string adunitId, string sendAdType, Action callback)
	{
		// Success, error or timeout, and cancel all run the same callback, so the caller carries
		// on whatever the ad result.
		PlayAdvert(adunitId, sendAdType, callback, callback, callback);
	}

	public static void PlayAdvert(string adunitId, string sendAdType, Action callback, Action errCallback)
	{
		// Cancel is handled as an error here.
		PlayAdvert(adunitId, sendAdType, callback, errCallback, errCallback);
	}

	/// <summary>
	/// 播放视频
	/// </summary>
	/// <param name="adunitId"></param>
	/// <param name="sendAdType"></param>
	/// <param name="callback"></param>
	/// <param name="errCallback"></param>
	/// <param name="cancelCallback"></param>
	public static void PlayAdvert(string adunitId, string sendAdType, Action callback, Action errCallback, Action cancelCallback, string extrainfo = "")
	{
		GameManager.log("准备播放视频", 10);
		// Shared by the timeout lambda and the SDK callback: once the timeout fires, it marks the
		// request overtime and calls errCallback, and any later SDK result is ignored.
		bool isOvertime = false;
		System.Collections.IEnumerator ie = null;
		// The handle is kept so the SDK callback can cancel this timer.
		ie = gdk_runTime.setTimeOut(() =>
		{
			isOvertime = true;
			GameManager.log("Debug,等待超时...", 10);
			errCallback();
		}, 6);
		SDKManager.ClickAdvert(adunitId, sendAdType, (int code) =>
		{
			GameManager.log("视频结果:" + code, 10);
			if (ie != null)
			{
				// Any reported code clears the timer, including the log-only codes 1, 4 and 5, so
				// after the first report no timeout fires. Code 2 runs cancelCallback, 3 runs
				// callback, 6 runs errCallback, and other codes do nothing.
				gdk_runTime.clear(ie);
			}
			if (isOvertime)
			{
				log("广告超时", 10);
				return;
			}
			switch (code)
			{
				case 1:
					log("视频广告正在准备", 2);
					break;
				case 2:
					log("用户取消视频", 2);
					cancelCallback();
					break;
				case 3:
					log("广告已经结束", 2);
					callback();
					break;
				case 4:
					log("广告被用户点击", 2);
					break;
				case 5:
					log("广告正在播放中", 2);
					break;
				case 6:
					log("广告遇到其它类型错误失败", 2);
					errCallback();
					break;
			}
		}, extrainfo);

	}



	//---------------------   SDKSendEvent  -------------------
	/// <summary>
	/// 解锁某关 达到目标关卡事件
	/// </summary>
	/// <param name="level"></param>
	/// <param name="score"></param>
	public static void unlockLevelEvent(int level, float score)
	{
		SDKSendEventManager.unlockLevelEvent(level, score);
	}

	/// <summary>
	/// 游戏时长
	/// </summary>
	/// <param name="time"></param>
	public static void sendPlayGameEvent(string time)
	{
		SDKSendEventManager.sendPlayGameEvent(time);
	}

	/// <summary>
	/// 用户关卡进度	开始第N关
	/// </summary>
	/// <param name="level"></param>
	public static void startGameEvent(int level)
	{
		SDKSendEventManager.startGameEvent(level);
	}
	/// <summary>
	/// 用户关卡进度	结束第N关
	/// </summary>
	/// <param name="level"></param>
	public static void endGameEvent(int level)
	{
		SDKSendEventManager.endGameEvent(level);
	}

	/// <summary>
	/// 自定义事件
	/// </summary>
	/// <param name="customModel"></param>
	/// <param name="value"></param>
	public static void sendCustomEvent(CustomModel customModel, List<string> value)
	{
		// Joins the list with |, so a, b, c becomes a|b|c. The list needs at least one entry,
		// because value[0] on an empty list throws ArgumentOutOfRangeException.
		var _value = value[0];
		for (int i = 1; i < value.Count; i++)
		{
			string str = "|" + value[i];
			_value += str;
		}
		sendCustomEvent(customModel, _value);
	}
	/// <summary>
	/// 自定义事件
	/// </summary>
	/// <param name="customModel"></param>
	/// <param name="value"></param>
	public static void sendCustomEvent(CustomModel customModel, string value)
	{
		SDKSendEventManager.sendCustomEvent(customModel.module, customModel.mevent, customModel.step, value);
	}
	//---------------------   SDKSendEvent  -------------------end
	public static int getMaxLevelNum()
	{
		return 150;
	}
	/// <summary>
	/// 返回功能开关
	/// </summary>
	/// <param name="funcName"></param>
	/// <returns></returns>
	public static bool getFuncOpen(string funcName)
	{
		// A switch is on only when its value prints as 1; a missing name or any other value means
		// off.
		JsonObject json = SDKManager.FuncSwitchList;
		if (json.ContainsKey(funcName))
		{
			return json[funcName].ToString() == "1";
		}
		return false;
	}

	public static bool isLiuHaiShape = true;

	/// <summary>
	/// 返回是否开了广告
	/// </summary>
	/// <returns></returns>
	public static bool IsOpenAd()
	{
		if (SDKManager.videoSwitch == 1)
		{
			return true;
		}
		return false;
	}

	public static int getNewerLv()
	{
		// This and the getters below read SDKManager.AdInfoSwitch by key and fall back to a fixed
		// default when the key is missing; a present but non-numeric value makes Convert.ToInt32
		// throw FormatException.
		if (SDKManager.AdInfoSwitch.ContainsKey("newerlv"))
		{
			string newerlv = SDKManager.AdInfoSwitch["newerlv"].ToString();
			return Convert.ToInt32(newerlv);
		}
		return 8;
	}

	public static int getStartLevel()
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("AdStart"))
		{
			string levelStr = SDKManager.AdInfoSwitch["AdStart"].ToString();
			return Convert.ToInt32(levelStr);
		}
		return 10;
	}

	/// <summary>
	/// 当前关卡间隔1
	/// </summary>
	/// <returns></returns>
	public static int getJianGe1()
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("jg1"))
		{
			string levelStr = SDKManager.AdInfoSwitch["jg1"].ToString();
			return Convert.ToInt32(levelStr);
		}
		return 2;
	}

	public static int getAllStartLevel()
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("AdAllStar"))
		{
			string levelStr = SDKManager.AdInfoSwitch["AdAllStar"].ToString();
			return Convert.ToInt32(levelStr);
		}
		return 100;
	}
	/// <summary>
	/// 当前关卡间隔2
	/// </summary>
	/// <returns></returns>
	public static int getJianGe2()
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("jg2"))
		{
			string levelStr = SDKManager.AdInfoSwitch["jg2"].ToString();
			return Convert.ToInt32(levelStr);
		}
		return 1;
	}

	/// <summary>
	/// 获得广告间隔时间
	/// </summary>
	/// <returns></returns>
	public static int getJiangeTime()
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("timejg"))
		{
			string levelStr = SDKManager.AdInfoSwitch["timejg"].ToString();
			return Convert.ToInt32(levelStr);
		}
		return 10;
	}

	public static string getAdType()
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("Adgl"))
		{
			string adgl = SDKManager.AdInfoSwitch["Adgl"].ToString();
			// Adgl holds a JSON list of weights for types 8, 4 and 2, compared against one roll.
			// Example: with weights 50, 30, 20 and a roll of 60, 60 is not below 50 but is below
			// 80, so 4 is returned. A list shorter than three falls through to the defaults below.
			List<int> result = SimpleJson.SimpleJson.DeserializeObject<List<int>>(adgl);
			//随机0-100几率
			int rand = gdk_utils.Random(0, 100);

			if (result.Count >= 3)
			{
				if (rand < result[0])
				{
					return "8";
				}
				else if (rand < (result[0] + result[1]))
				{
					return "4";
				}
				return "2";
			}
		}

		// Default weights used when Adgl is missing or too short: 50 for 8, 30 for 4, and the rest
		// for 2.
		List<int> arys = new List<int>();
		arys.Add(50);
		arys.Add(30);
		arys.Add(20);
		//随机0-100几率
		int rand1 = gdk_utils.Random(0, 100);

		if (rand1 < arys[0])
		{
			return "8";
		}
		else if (rand1 < (arys[0] + arys[1]))
		{
			return "4";
		}
		return "2";
	}

	public static string getOtherAdType(string adType)
	{
		if (SDKManager.AdInfoSwitch.ContainsKey("Adgl"))
		{
			string adgl = SDKManager.AdInfoSwitch["Adgl"].ToString();
			List<int> result = SimpleJson.SimpleJson.DeserializeObject<List<int>>(adgl);
			//随机0-100几率
			int rand = gdk_utils.Random(0, 100);

			// Picks a type other than adType, weighting the other two by their Adgl entries,
			// unless adType's own weight is 100. Example: adType 8 with weights 50, 30, 20 rolls
			// between 0 and 50 and returns 4 below 30, otherwise 2.
			if (result.Count >= 3)
			{
				if (adType == "8")
				{
					if (result[0] == 100)
					{
						return "8";
					}
					rand = gdk_utils.Random(0, result[1] + result[2]);


					if (rand < result[1])
					{
						return "4";
					}
					return "2";
				}else if (adType == "4")
				{
					if (result[1] == 100)
					{
						return "4";
					}
					rand = gdk_utils.Random(0, result[0] + result[2]);


					if (rand < result[0])
					{
						return "8";
					}
					return "2";
				}else if (adType == "2")
				{
					if (result[2] == 100)
					{
						return "2";
					}
					rand = gdk_utils.Random(0, result[1] + result[0]);


					if (rand < result[0])
					{
						return "8";
					}
					return "4";
				}

			}
		}
        // Without Adgl, with a list shorter than three, or with an adType other than 8, 4 or 2,
        // the input type is returned unchanged.
        return adType;
	}
}
