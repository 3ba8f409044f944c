/*
 * Runs a platform login and turns its JSON reply into a UserInfo value. Login stores one callback
 * and asks the platform to log in. The reply arrives as a "login" event, where a success code
 * leads ParseLoginMsg to copy known keys into the shared _userInfo field. The callback then
 * receives the final success flag and a copy of _userInfo, since UserInfo is a struct.
 */
using SDK.Scripts.Utils;
using SDK.Scripts.Module;
using SimpleJson;
using SDK.Scripts.App;
using SDK.Scripts.Plat;

namespace FrameWork.Scripts.Module
{

    public struct UserInfo
    {
        /// <summary>
        /// Sets every field, so strings start empty rather than null, but only when called with an
        /// argument; new UserInfo() does not reach it.
        /// </summary>
        public UserInfo(int id = 0)
        {
            userId = id;
            gender = 0;
            headIndex = 0;
            nickName = string.Empty;
            language = string.Empty;
            picUrl = string.Empty;
            platCoin = 0f;
            openId = string.Empty;
            timeExpire = 0;
            deviceToken = string.Empty;
            loginInfo = null;
        }

        /// <summary>
        /// 用户 ID
        /// </summary>
        public int userId { get; set; }

        /// <summary>
        /// 性别 1为男  0 为女
        /// </summary>
        public int gender { get; set; }

        /// <summary>
        /// 用戶头像Index
        /// </summary>
        public int headIndex { get; set; }

        /// <summary>
        /// 用戶昵称
        /// </summary>
        public string nickName { get; set; }

        //平台语言
        public string language { get; set; }

        /// <summary>
        /// 用戶头像URL
        /// </summary>
        public string picUrl { get; set; }

        /// <summary>
        /// 用戶平台币
        /// </summary>
        public float platCoin { get; set; }

        /// <summary>
        /// 渠道 openid 不同的渠道openId各有规律
        /// </summary>
        public string openId { get; set; }

        /// <summary>
        /// Tonken 过期时间
        /// </summary>
        public long timeExpire { get; set; }

        /// <summary>
        /// 设备Token
        /// </summary>
        public string deviceToken { get; set; }

        /// <summary>
        /// 登陆返回Json
        /// </summary>
        public JsonObject loginInfo { get; set; }

        
    }

    public class GFW_Login : BaseModule
    {
        /// <summary>
        /// 登录回调
        /// </summary>
        /// <param name="ret"></param>
        public delegate void LoginFunc(bool ret, UserInfo userInfo);
        //Login回调
        private LoginFunc _loginBack;

        private enum CallBackCode
        {
            BACK_FAILED = 0,
            BACK_SUCCESS = 1,
            BACK_CANCLE = 2
        }
        

        /// <summary>
        /// new UserInfo() yields the default struct value, not the constructor above, so nickName,
        /// picUrl and the other strings start as null until a login reply sets them.
        /// </summary>
        private UserInfo _userInfo = new UserInfo();

        public GFW_Login()
        {
            GameSDK.GamePlat.gamePlatEvent += OnEventBack;
        }

        //回调接收
        private void OnEventBack(string methonName, int code, string data)
        {

            if (methonName == "login")
            {
                // Success needs both this event code and a "ret" of 1 inside the JSON. A code of 2
                // (cancel), or any other value, counts as failure.
                bool ret = (CallBackCode)code == CallBackCode.BACK_SUCCESS;
                if (ret)
                {
                    //解析
                    if (ParseLoginMsg(data))
                    {
                        Debuger.LogDebug("登录成功:" + _userInfo.userId);
                    }
                    else
                    {
                        ret = false;
                        Debuger.LogDebug("登录失败");
                    }
                }
                else
                {
                    ret = false;
                    Debuger.LogDebug("登录失败:" + data);
                }

                // The callback stays set after use, so every later login event calls it again
                // until Login replaces it.
                if (_loginBack != null)
                {
                    _loginBack(ret, _userInfo);
                }
            }
        }

        protected bool ParseLoginMsg(string loginMsg)
        {
            JsonObject loginInfo = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(loginMsg);

            if (loginInfo != null)
            {
                // A reply without "ret" keeps -1 and fails the check below.
                int ret = -1;
                if (loginInfo.ContainsKey("ret"))
                {
                    ret = Util.string2int(loginInfo["ret"].ToString());
                }

                if (ret != 1)
                {
                    Debuger.LogDebug("login plat faild ret = " + ret);
                    return false;
                }

                // Each key is copied only when present, and _userInfo persists across logins, so a
                // key missing from a later reply keeps the value from an earlier one.
                if (loginInfo.ContainsKey("userId"))
                {
                    _userInfo.userId = Util.string2int(loginInfo["userId"].ToString());
                }

                //设置过期时间
                if (loginInfo.ContainsKey("time"))
                {
                    _userInfo.timeExpire = Util.string2long(loginInfo["time"].ToString());
                }

                if (loginInfo.ContainsKey("gender"))
                {
                    // Gender is read from text: "F" gives 0, and any other value, including "M" or
                    // an empty string, gives 1.
                    _userInfo.gender = loginInfo["gender"].ToString() == "F" ? 0 : 1;
                }

                if (loginInfo.ContainsKey("accountName"))
                {
                    _userInfo.nickName = loginInfo["accountName"].ToString();
                }

                if (loginInfo.ContainsKey("icon"))
                {
                    _userInfo.headIndex = Util.string2int(loginInfo["icon"].ToString());
                }

                if (loginInfo.ContainsKey("iconUrl"))
                {
                    _userInfo.picUrl = loginInfo["iconUrl"].ToString();
                }

                if (loginInfo.ContainsKey("deviceToken"))
                {
                    _userInfo.deviceToken = loginInfo["deviceToken"].ToString();
                }

                if (loginInfo.ContainsKey("platCoin"))
                {
                    _userInfo.platCoin = Util.string2float(loginInfo["platCoin"].ToString());
                }

                // The whole parsed object is kept so callers can read keys this method does not
                // map.
                _userInfo.loginInfo = loginInfo;

                return true;
            }
            return false;
        }

        public void Login(bool isGuest, LoginFunc cb = null) {
            // Replaces any earlier callback, so only the latest Login caller is told of the next
            // result; a null cb means no one is told.
            _loginBack = cb;
            LoginWeb(isGuest);
        }

        //登陆
        private void LoginWeb(bool isGuest)
        {
            GameSDK.GamePlat.Login(isGuest);
        }
    }
}
