/*
 * Passes advert requests between game code and the platform SDK. CreateAdvert and ShowAdvert each
 * build a JSON request, store the caller's callback in a dictionary keyed by the ad unit id
 * string, and send the request through GameSDK.GamePlat.DoAction. The platform answers through the
 * gamePlatEvent subscription, where OnEventBack finds the callback by the returned placementId and
 * invokes it. Create callbacks are removed after their first answer, while show callbacks stay
 * registered until replaced. Each id holds one callback of each kind, so a second request for the
 * same id overwrites the first.
 */
using SDK.Scripts.Utils;
using SDK.Scripts.Module;
using SimpleJson;
using System.Collections.Generic;
namespace FrameWork.Scripts.Module
{
    /**
     * 广告模块
    */
    using SDK.Scripts.App;
    using SDK.Scripts.Plat;

    public class GFW_Advert : BaseModule
    {
        /// <summary>
        /// 拉取广告回调
        /// 参数：
        /// <param name="ret">bool类型，广告是否创建成功，true代表成功，false代表失败</param>
        /// <param name="adId">string类型，创建广告的唯一标识ID</param> 
        /// <param name="adType">string类型，创建广告的类型</param>
        /// <param name="extra">string类型，上层发起创建广告时的数据</param> 
        /// <param name="obj">json包类型，创建广告成功时含有以下key值：
        /// “rawData”，创建广告时神策上报数据
        /// “adId”，创建广告的唯一标识
        /// “adType”，创建广告的类型
        /// “companyId”，广告公司类型
        /// “callbackExtra”，创建广告时上层发起创建广告的数据，神策回调创建成功时会原样返回
        /// “ret”，广告创建是否成功，1代表成功，0代表失败
        /// “rawAdData”，广告数据(具体广告公司返回的数据(如互动广告有材料ID、互动广告内容ID等）)
        /// 其中 “rawData”，“adId”，“adType”，“companyId”，“ret” 为必带数据，其他由具体平台决定是否返回</param>
        /// </summary>
        public delegate void CreateAdvertFunc(bool ret, string adId, string adType, string extra, JsonObject obj);

        //广告
        public Dictionary<string, CreateAdvertFunc> _adVertList = new Dictionary<string, CreateAdvertFunc>();//唯一ID

        /// <summary>
        /// 展示广告回调
        /// <param name="ret">int类型，ad_show_result的结果，10代表成功，20代表失败</param>
        /// <param name="adId">创建广告的唯一标识ID</param>
        /// <param name="obj">json包</param>
        /// </summary>
        public delegate void ShowAdvertFunc(int ret,string adId, JsonObject obj);

        /// <summary>
        /// Entries here are never removed, so a show callback keeps firing for every later show
        /// result of the same placement until ShowAdvert registers another one.
        /// </summary>
        public Dictionary<string, ShowAdvertFunc> _adVertResultList = new Dictionary<string, ShowAdvertFunc>();//唯一ID

        public GFW_Advert()
        {
            // Subscribing in the constructor means every GFW_Advert instance receives every
            // platform event.
            GameSDK.GamePlat.gamePlatEvent += OnEventBack;
        }

        //回调接收
        private void OnEventBack(string methonName, int code, string data)
        {
            if (methonName == "action")
            {
                // Only events named "action" reach this point. The data is parsed before the code
                // is checked, so action codes that are not handled below are parsed and then
                // ignored.
                JsonObject advertJson = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(data);
                switch ((platActionID)code)
                {
                    case platActionID.event_CreateAdvert:
                        Assets.Scripts.GDK.gdk_game_manager.log("回调+：event_CreateAdvert", 2);
                        if (advertJson != null && advertJson.ContainsKey("placementId"))
                        {
                            // The lookup key is the placementId read back as text, while
                            // CreateAdvert sent int.Parse(adunitId). The two match only when the
                            // id string is already in plain integer form: "0300" is sent as 300,
                            // comes back as "300", and finds no callback.
                            string adId = advertJson["placementId"].ToString();
                            CreateAdvertFunc fun;
                            _adVertList.TryGetValue(adId, out fun);
                            // ret and adType must be present in the answer; only placementId is
                            // checked before they are read.
                            if (fun != null)
                            {
                                // A "ret" of 1 means the advert was created; any other number is
                                // reported as false.
                                // callbackExtra is optional: a platform may leave it out.
                                fun(int.Parse(advertJson["ret"].ToString()) == 1, adId, advertJson["adType"].ToString(), advertJson.ContainsKey("callbackExtra") ? advertJson["callbackExtra"].ToString() : null, advertJson);
                            }
                            else
                            {
                                Debuger.LogWarning("拉取广告成功,但是不存在回调");
                            }
                            // Removal runs whether or not a callback was found, and after the
                            // callback returns, so a registration that the callback itself makes
                            // for the same id is removed as well.
                            _adVertList.Remove(adId);
                            Assets.Scripts.GDK.gdk_game_manager.log("存在 移除广告监听", 2);
                        }
                        else
                        {
                            Debuger.Log("拉取广告失败,广告ID(场景)不存在");
                            Assets.Scripts.GDK.gdk_game_manager.log("拉取广告失败,广告ID(场景)不存在", 2);
                        }
                        break;
                    case platActionID.event_ShowAdvert:
                        Assets.Scripts.GDK.gdk_game_manager.log("回调+event_ShowAdvert", 2);
                        if (advertJson != null && advertJson.ContainsKey("placementId"))
                        {
                            string adId = advertJson["placementId"].ToString();
                            ShowAdvertFunc fun;
                            _adVertResultList.TryGetValue(adId, out fun);
                            if (fun != null)
                            {
                                // ret is passed through as the raw number rather than turned into
                                // a bool as in the create path.
                                fun(int.Parse(advertJson["ret"].ToString()), adId, advertJson);
                            }
                            else
                            {
                                Debuger.Log("展示广告结果回调不存在");
                            }
                            Assets.Scripts.GDK.gdk_game_manager.log("存在", 2);
                        }
                        else
                        {
                            Debuger.Log("展示广告结果:广告ID(场景)不存在");
                            Assets.Scripts.GDK.gdk_game_manager.log("拉取广告失败,广告ID(场景)不存在", 2);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 准备展示广告
        /// </summary>
        /// <param name="adunitId">广告ID：从平台获取</param>
        /// <param name="cb">广告拉取成功结果回调</param>
        /// <param name="adType">广告类型</param>
        /// <param name="appExtra">自定义透传参数  与拉取广告回调接口中cbk带回的extra一致</param>
        /// <param name="extraInfo">
        ///     用于存放神策ad_impression上报所需要的信息，内含详细数据
        /// </param>
        public void CreateAdvert(string adunitId, CreateAdvertFunc cb, string adType, string appExtra = "testAppExtra", string extraInfo = "")
        {
            JsonObject jsonObj = new JsonObject();
            jsonObj.Add("appAdTypes", adType);
            // The id is parsed before the callback is stored, so a non-numeric id throws
            // FormatException and leaves no registration behind.
            jsonObj.Add("placementId", int.Parse(adunitId));
            jsonObj.Add("appExtra", appExtra);
            jsonObj.Add("extraInfo", extraInfo);
            // A null callback leaves any earlier callback for this id in place rather than
            // clearing it.
            if (cb != null)
            {
                _adVertList[adunitId] = cb;
            }
            string jsonValue = SimpleJson.SimpleJson.SerializeObject(jsonObj);
            Debuger.Log("请求创建广告:" + jsonValue);
            GameSDK.GamePlat.DoAction(platActionID.action_CreateAdvert, jsonValue);
        }

        /// <summary>
        /// 展示广告， 需要先创建广告，创建成功后点击展示广告
        /// </summary>
        /// <param name="adunitId">广告ID</param>
        /// <param name="adInfo">JsonObject类型，根据业务具体需求传入需要透传的信息</param>
        /// <param name="cb">结果回调</param>
        public void ShowAdvert(string adunitId, JsonObject adInfo, ShowAdvertFunc cb)
        {
            if (adInfo == null)
            {
                adInfo = new JsonObject();
            }
            // Add writes into the caller's adInfo object, and JsonObject.Add throws on a key that
            // already exists, so passing the same adInfo to a second ShowAdvert call fails here.
            adInfo.Add("placementId", int.Parse(adunitId));
            if (cb != null)
            {
                _adVertResultList[adunitId] = cb;
            }

            string jsonValue = SimpleJson.SimpleJson.SerializeObject(adInfo);
            Debuger.Log("请求展示广告:" + jsonValue);
            GameSDK.GamePlat.DoAction(platActionID.action_ShowAdvert, jsonValue);
        }

        /// <summary>
        /// 移除广告
        /// </summary>
        /// <param name="adunitId"></param>
        public void RemoveAdvert(string adunitId, JsonObject adInfo)
        {
            if (adInfo == null)
            {
                adInfo = new JsonObject();
            }
            // The id is added exactly as the string passed in. No callback is registered, and
            // entries in either dictionary for this id stay.
            adInfo.Add("placementId", adunitId);
            string jsonValue = SimpleJson.SimpleJson.SerializeObject(adInfo);
            Debuger.Log("移除广告:" + jsonValue);
            GameSDK.GamePlat.DoAction(platActionID.action_RemoveAdvert, jsonValue);
        }

        public string GetDesignSize() {
            return GameSDK.GamePlat.DoAction(platActionID.actionMobileResolution, string.Empty);
        }

        public string GetScale() {
            return GameSDK.GamePlat.DoAction(platActionID.atction_GetDesignSize, string.Empty);
        }

        /// <summary>
        /// Each read makes a new platform call and parses its reply; nothing is stored between
        /// reads.
        /// </summary>
        public JsonObject CacheAdvert {
            get {
                string jsonStr = GameSDK.GamePlat.DoAction(SDK.Scripts.Plat.platActionID.action_GetAdvertType, string.Empty);
                return (JsonObject)SimpleJson.SimpleJson.DeserializeObject(jsonStr);
            }
        }
    }
}
