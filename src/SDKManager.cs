/*
 * Wraps the platform SDK for the game through static members: setup and login, remote switch
 * configuration, payments, ads, a screen shape query and analytics reporting. Init starts login,
 * and its callback stores the user and goes on to LoginCallBack. LoginCallBack requests the switch
 * data over HTTP, and on a parsed result GetGMDataCallBack spreads it into the static lists and
 * objects that the rest of the game reads. Event reporting builds each record from the stored
 * user, so it depends on login having completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameWork.Scripts;
using Assets.Scripts.GDK;
using SimpleJson;
using SDK.Scripts;
using SDK.Scripts.Utils;

using FrameWork.Scripts.Module;
using SDK.Scripts.Plat;
using static SDK.Scripts.App.GameSDK;



//SDK调用管理类
public class SDKManager
{
    public static string GmPath = "https://web.elvaro.com/game/mobile/stat/gameUnifySwitch";

    public static List<AdSwitchModel> AdSwitchList = new List<AdSwitchModel>();
    public static List<VideoShareSwitchModel> VideoShareSwitchList = new List<VideoShareSwitchModel>();

	public static SimpleJson.JsonObject FuncSwitchList = new SimpleJson.JsonObject();
	public static SimpleJson.JsonObject AdInfoSwitch = new SimpleJson.JsonObject();

	public static int videoSwitch = 0;

	private static UserInfo _userInfo;

	/// <summary>
	/// 调用SDK
	/// </summary>
	public static void Init(Action callback = null)
	{
		// Sets up the platform, then logs in; switches are fetched only after login, and callback
		// runs once they arrive or their request fails.
		SDKPlatCfg cfg = new SDKPlatCfg(0, 0);
		cfg.appKey = "YOUR_APP_KEY";
		cfg.domain = "jalnelio.com";
		cfg.channel = "google.h5mmdzk";
		GamePlat.Init(cfg);

		GamePlat.gamePlatEvent += delegate(string methonName, int code, string msg)
		{

		};

		// userInfo is stored before LoginCallBack so that later SendEvent calls can build their
		// base fields from it.
		ModuleMgr.Module<GFW_Login>().Login(false, delegate(bool ret, UserInfo userInfo) {
			Debuger.Log("登录结果=" + userInfo.userId);
			Debug.Log("userId:"+userInfo.userId);
			_userInfo = userInfo;
			LoginCallBack(callback);
		});

		// This runs right after the login call is started, so the screen is kept awake before
		// login completes.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// 登录后的回到统一走这个
	/// </summary>
	public static void LoginCallBack(Action callback)
	{
        GetGMData(delegate(JsonObject GMData)
        {
            // GMData is null when no switch data came; the switches then keep their values.
            if (GMData != null)
            {
                GetGMDataCallBack(GMData);
            }
            if (callback != null)
            {
                callback();
            }
        });
	}

	public static void GetGMDataCallBack(JsonObject GMData)
	{
		// GetAdSwitch, GetFuncSwitch, GetAdInfoSwitch and GetAdOpen call back synchronously with
		// parsed values or defaults, and these lambdas overwrite the static fields.
		GetAdSwitch(GMData, delegate(List<AdSwitchModel> adSwitchModelList)
		{
			// The old list is cleared before the reference is replaced, so code still holding the
			// previous list sees it empty.
			AdSwitchList.Clear();
			AdSwitchList = adSwitchModelList;
			Debug.Log("获取开关数据：" + adSwitchModelList.Count + "条");
		});

		GetVideoShareSwitch(GMData, delegate(List<VideoShareSwitchModel> videoShareSwitchModelList)
		{
			return;
		});


        GetFuncSwitch(GMData, delegate (JsonObject funcSwitch)
        {
            FuncSwitchList.Clear();
			FuncSwitchList = funcSwitch;
            Debug.Log("获取开关数据：" + funcSwitch.Count + "条");
        }); 

		GetAdInfoSwitch(GMData, delegate(JsonObject adInfoSwitch)
		{
			AdInfoSwitch.Clear();
			AdInfoSwitch = adInfoSwitch;
		});

		GetAdOpen(GMData, delegate(int adOpen)
		{
			videoSwitch = adOpen;
		});
	}
	/*
	 * 充值接口
	 * id 商品ID
	 * count 商品数量
	 * desc 商品描述
	 * name 商品名称
	 * cb 回调
	*/
	public static void ClickPay(int id, int count, string desc, string name, float price, Action<bool> cb)
	{
		Debuger.Log("支付测试");
		JsonObject extra = new JsonObject();
		//可以增加不同包使用的扩展字段
		extra.Add("extra", "testExtra");
		// ret from the payment module is forwarded to cb unchanged, and the item info is not
		// passed on.
		ModuleMgr.Module<GFW_Pay>().Pay(id, count, desc, name, price, extra, delegate (bool ret, ItemInfo info)
		{
			Debuger.Log("支付结果 : " + ret);
			cb(ret);
		});
	}

	/*广告接口
	 *广告类型:video(视频广告),block(插画广告),banner(banner广告),native（原生广告） 
	 * @adunitId 视频广告的49，插画广告的90，banner广告的53，原生广告的31
	 * @sendAdType 广告类型
	 * cb 回调
	*/
	public static void ClickAdvert(string adunitId, string sendAdType, Action<int> cb, string extrainfo = "")
	{
		Debuger.Log("广告测试");
		ModuleMgr.Module<GFW_Advert>().CreateAdvert(adunitId, delegate (bool ret, string adId, string adType, string extra, JsonObject o)
		{
			Debuger.Log(string.Format("视频广告,创建结果:{0},广告类型:{1},参数:{2}", ret, adType, o));
			JsonObject adInfo = new JsonObject();
			// Non-empty extrainfo is parsed as a JSON object for the show call; otherwise an empty
			// object is passed. The show step runs inside the create callback with the ad id it
			// returned, and cb receives the show result code.
			if(extrainfo != string.Empty)
			{
				adInfo = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(extrainfo);
			}
			ModuleMgr.Module<GFW_Advert>().ShowAdvert(adId, adInfo, delegate (int code, string id, JsonObject ob)
			{
				Debuger.Log("播放视频广告结果 : " + id);
				cb(code);
			});
		}, sendAdType, string.Empty, extrainfo);
	}
	/*移除广告接口
	*/
	public static void RemoveAdvert(string adunitId, JsonObject extraJson)
	{
		ModuleMgr.Module<GFW_Advert>().RemoveAdvert(adunitId, extraJson);
	}
	/*获取设计尺寸接口
	*/
	public static string GetDesignSize()
	{
		return ModuleMgr.Module<GFW_Advert>().GetDesignSize();
	}
	/*Android 手机屏幕适配接口
	*/
	public static string GetScale()
	{
		return ModuleMgr.Module<GFW_Advert>().GetScale();
	}


	public static bool GetScreenShape(string _hexString = "")
	{
        // The platform's answer is used unless a non-empty override is passed in.
        string hexString = DoAction(platActionID.event_ScreenShape, string.Empty);
        if (_hexString != string.Empty)
        {
            hexString = _hexString;
        }
		gdk_game_manager.log("hexString = "+ hexString, 20);
		// The decimal text is turned into hex digits and left-padded into the template. Example:
		// "16" gives "10", which replaces the last two template characters to make "0X000010" and
		// returns true; "1" gives "0X000001" and returns false.
		string hexDigits = String.Format("{0:X}", Int32.Parse(hexString));
		string hexTemplate = "0X000000";
		string shapeHex = hexTemplate.Remove(hexTemplate.Length - hexDigits.Length, hexDigits.Length) + hexDigits;
		gdk_game_manager.log("hexString type = " + shapeHex, 20);
		if (shapeHex == "0X000000") { return false; }
		if (shapeHex == "0X000001") { return false; }
		if (shapeHex == "0X000010") { return true; }
		if (shapeHex == "0X000100") { return true; }
		if (shapeHex == "0X000011") { return true; }
		if (shapeHex == "0X000101") { return true; }
		// Any other pattern returns false. That includes a negative input, whose eight hex digits
		// replace the whole template.
		return false;
	}

    /// <summary>
    /// 获取GM配置
    /// </summary>
    /// <param name="callback">Callback.</param>
    private static void GetGMData(Action<JsonObject> callback)
    {
        
        // The platform supplies the query string that is appended to GmPath.
        string queryString = DoAction(platActionID.actionGet_WebCommomUrlStr, string.Empty);
        ReqGMWebData(GmPath + "?" + queryString, callback);
    }


	//调用平台接口
	public static string DoAction(platActionID id, string str = "")
	{
		return GamePlat.DoAction(id, str);
	}

	//拉取网络url
	public static void ReqGMWebData(string url, Action<JsonObject> callback)
	{
		HttpClient.Request(url, string.Empty, delegate(HttpClient.WebData data)
		{
			JsonObject GMData = null;
			if (data.isSuccess)
			{
				// A body that is not a JSON object gives no data, as a failed or timed-out request does.
				Common.SafeCall(() => GMData = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(data.msg));
			}
			// callback runs on both outcomes, with null on failure, so LoginCallBack still reaches
			// its own callback.
			callback(GMData);
		}, "GET", true, 10);
	}

	//获取广告开关
	public static void GetAdOpen(JsonObject GMData, Action<int> callback)
	{
		string str = string.Empty;
		string key = "videoSwitch";
		int data = 0;

		// A missing key or an empty value leaves data at 0. Any other text must be an integer, or
		// Convert.ToInt32 throws.
		if (GMData.ContainsKey(key))
		{
			str = GMData[key].ToString();
		}

		if (str == string.Empty)
		{
			Debug.Log("没有拉取到GM配置.....");

		}
		else
		{
			data = Convert.ToInt32(str);

		}
		//如果不为空就执行
		if (callback != null)
		{
			callback(data);
		}
	}

	//获取广告开关
	public static void GetAdInfoSwitch(JsonObject GMData, Action<SimpleJson.JsonObject> callback)
	{
		string str = string.Empty;
		string key = "checkHandle";
		SimpleJson.JsonObject data = new SimpleJson.JsonObject();

		// checkHandle holds a JSON object encoded as a string, and an absent key yields an empty
		// object. The cast throws if the text parses to a different JSON type.
		if (GMData.ContainsKey(key))
		{
			str = GMData[key].ToString();
		}

		if (str == string.Empty)
		{
			Debug.Log("没有拉取到GM配置.....");

		}
		else
		{
			data = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(str);

		}
		//如果不为空就执行
		if (callback != null)
		{
			callback(data);
		}
	}
	//获取额外功能开关
	public static void GetFuncSwitch(JsonObject GMData, Action<JsonObject> callback)
	{
		string str = string.Empty;
		string key = "functionClose";
		JsonObject data = new JsonObject();

		// Follows the same pattern as GetAdInfoSwitch, for the functionClose key.
		if (GMData.ContainsKey(key))
		{
			str = GMData[key].ToString();
		}

		if (str == string.Empty)
		{
			Debug.Log("没有拉取到GM配置.....");

		}
		else
		{
			data = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(str);

		}
		//如果不为空就执行
		if (callback != null)
		{
			callback(data);
		}
	}

	//获取视频分享开关
	public static void GetVideoShareSwitch(JsonObject GMData, Action<List<VideoShareSwitchModel>> callback)
	{
	}

	//获取广告展示开关
	public static void GetAdSwitch(JsonObject GMData, Action<List<AdSwitchModel>> callback)
	{
		string str = string.Empty;
		string key = "AdSwitch";
		List<AdSwitchModel> data = new List<AdSwitchModel>();

		if (GMData.ContainsKey(key))
		{
			str = GMData[key].ToString();
		}

		// Without the key, the single default rule 1,9999,0.5 is used.
		if (str == string.Empty)
		{
			//文本转数组
			str = "1,9999,0.5"; //表示全部人都有开关
			Debug.Log("没有拉取到GM配置.....");

		}
		// Rules are separated by & and each holds start,end,odds, so "1,10,0.3&11,9999,1" yields
		// two models. A rule with fewer than three parts throws on indexing. odds uses the
		// invariant culture, so its decimal separator is always a dot.
		string[] adSwitch = gdk_utils.Split(str, "&");

		foreach (string info in adSwitch)
		{
			string[] adInfo = gdk_utils.Split(info, ",");

			AdSwitchModel adSwitchModel = new AdSwitchModel
			{
				start = int.Parse(adInfo[0]),
				end = int.Parse(adInfo[1]),
				odds = float.Parse(adInfo[2], System.Globalization.CultureInfo.InvariantCulture),
			};
			data.Add(adSwitchModel);
		}
		//如果不为空就执行
		if (callback != null)
		{
			callback(data);
		}
	}

	static string customBaseInfo(int id)
	{
		string platform = "PC";
		// platform is always reported as android, since the PC value is overwritten.
		platform = "android"; 
		// Needs the _userInfo stored by Init's login callback, so events should be sent only after
		// login has completed.
		int userId = _userInfo.userId;
		long expire = _userInfo.timeExpire;
		//GameID
		//--用户标识:通过SDK接入时生成的字符串(非用户ID)
		//--时间戳:用户获取激活码时从服务端返回的Unix时间收
		//--登录用户ID
		//--统计点ID
		return string.Format("H5GC|{0}|{1}|{2}|{3}", platform, expire, userId, id);
	}

	public static void SendEvent(int id, string str)
	{
		string custombaseinfo = customBaseInfo(id);
		// The single value becomes one more field, e.g. ...|1009|3 for level 3.
		custombaseinfo = string.Format("{0}|{1}", custombaseinfo, str);
		Debug.Log(">>>SendEvent:" + custombaseinfo);
		DoAction(platActionID.actionReportGameData, custombaseinfo);
	}

	public static void SendEvent(int id, List<string> data)
	{
		string custombaseinfo = customBaseInfo(id);
		// Each list entry is appended as its own field, in order. An empty list sends only the
		// base fields.
		for(int i=0;i<data.Count;i++)
		{
			custombaseinfo = string.Format("{0}|{1}", custombaseinfo, data[i]);
		}

		Debug.Log(">>>SendEvent:" + custombaseinfo);
		DoAction(platActionID.actionReportGameData, custombaseinfo);
	}
}
