/*
 * Holds the game's platform settings and user id, and defines the virtual login, account-switch,
 * pay and action calls that platform subclasses route to native SDKs. The defaults do nothing, and
 * DoAction only logs and returns an empty string. Init copies the config, sends the game id and
 * version as JSON actions, then reads the channel back. Results arrive as a JSON string in
 * OnCallBack, which dispatches on methodName to handlers that raise gamePlatEvent with a method
 * name, a code and the raw data.
 */
using SimpleJson;
using SDK.Scripts.Utils;

namespace SDK.Scripts.Plat
{
    public struct SDKPlatCfg
    {
        public string appKey;
        public string appId;
        public int gameId;
        public int gameVersion;
        public string domain;
        public string channel;
        public string userName;
        public string pwd;

        /// <summary>
        /// appId defaults to the game id as text and channel to "test"; a default-constructed
        /// struct leaves all the strings null instead.
        /// </summary>
        public SDKPlatCfg(int game_id, int game_version)
        {
            gameId = game_id;
            gameVersion = game_version;
            appKey = string.Empty;
            appId = game_id.ToString();
            domain = string.Empty;
            channel = "test";
            userName = string.Empty;
            pwd = string.Empty;
        }
    }

    /// <summary>
    /// Shape of the JSON passed to OnCallBack; errorCode arrives as text and is parsed to an int.
    /// </summary>
    public class JsonData
    {
        public string methodName { get; set; }
        public int callbackId { get; set; }
        public string data { get; set; }
        public string errorCode { get; set; }
    }

    public class BaseGamePlat : IGamePlat
    {
        public delegate void GamePlatDelegate(string methonName, int code, string msg);

        public event GamePlatDelegate gamePlatEvent;

        private int _gameId = 0;

        private int _gameVersion = 0;

        private SDKPlatCfg _cfg;

        private int _userId = 0;

        private string _listingName = string.Empty;

        private string _appId = "0";

        private string _domain = string.Empty;

        private string _channel = string.Empty;

        public BaseGamePlat()
        {

        }

        /// <summary>
        /// Subclasses pass the stored name to native calls along with the callback method name.
        /// </summary>
        public virtual void RegisterListing(string objectName)
        {
            ListingName = objectName;
        }

        public virtual void Init(SDKPlatCfg cfg)
        {
            AppId = cfg.appId;
            GameId = cfg.gameId;
            Domain = cfg.domain;
            Channel = cfg.channel;
            GameVersion = cfg.gameVersion;
            // Values are stored before the actions below, which read GameId and GameVersion
            // through the properties.
            Cfg = cfg;

            {
                var gameIdJson = new JsonObject();
                // Sent as text, so game id 1001 produces {"gameId":"1001"}.
                gameIdJson["gameId"] = GameId.ToString();
                var jsonString = SimpleJson.SimpleJson.SerializeObject(gameIdJson);
                DoAction(platActionID.action_SetGameId, jsonString);
            }

            {
                var gameVersionJson = new JsonObject();
                gameVersionJson["gameVersion"] = GameVersion.ToString();
                string jsonString = SimpleJson.SimpleJson.SerializeObject(gameVersionJson);
                DoAction(platActionID.action_SetGameVersion, jsonString);
            }
           
            // Runs last so that a channel reported by the platform replaces the configured one.
            UpdateChannel();
        }

        private void UpdateChannel()
        {
            string channel = DoAction(platActionID.actionGetChannelId);
            // An empty answer, such as the default DoAction gives, keeps the current channel.
            if (channel != string.Empty)
            {
                Channel = channel;
            }
            Debuger.Log("channel = " + Channel);
        }

        public virtual void Login(bool isGuest)
        {

        }

        public virtual void SwitchAccount()
        {

        }

        public virtual void Pay(string payInfo)
        {

        }

        public virtual string DoAction(platActionID id, string str = "")
        {
            Debuger.LogDebug("action = " + id + ",msg = " + str);
            return string.Empty;
        }

        public string ListingName
        {
            get
            {
                return _listingName;
            }
            set
            {
                _listingName = value;
            }
        }

        protected SDKPlatCfg Cfg
        {
            get
            {
                return _cfg;
            }
            set
            {
                _cfg = value;
            }
        }

        public string Channel
        {
            get
            {
                return _channel;
            }
            set
            {
                _channel = value;
            }
        }

        public int GameVersion
        {
            get
            {
                return _gameVersion;
            }
            set
            {
                _gameVersion = value;
            }
        }

        public string AppId
        {
            get
            {
                return _appId;
            }
            set
            {
                _appId = value;
            }
        }

        /// <summary>
        /// 游戏id
        /// </summary>
        public int GameId
        {
            get
            {
                return _gameId;
            }
            set
            {
                _gameId = value;
            }
        }

        public string Domain
        {
            get
            {
                return _domain;
            }
            set
            {
                _domain = value;
            }
        }

        public int UserID
        {
            get
            {
                return _userId;
            }

            set
            {
                _userId = value;
            }
        }

        public void OnCallBack(string msg)
        {
            JsonData jsonObject=SimpleJson.SimpleJson.DeserializeObject<JsonData>(msg);
            string data = jsonObject.data;
            // int.Parse throws if errorCode is missing or not a number.
            int errorCode = int.Parse(jsonObject.errorCode);

            var methodName = jsonObject.methodName; 

            // Unknown method names are ignored. switchAccount reuses the login path, so
            // subscribers see it as "login".
            switch (methodName)
            {
                case "login":
                    OnLoginBack(errorCode, data);
                    break;
                case "pay":
                    OnPayBack(errorCode, data);
                    break;
                case "action":
                    OnEventBack(errorCode, data);
                    break;
                case "switchAccount":
                    OnLoginBack(errorCode, data);
                    break;
            }
        }

        public void OnLoginBack(int code, string data)
        {
            // Code 1 marks success; if the payload lacks a non-negative ret, the event is raised
            // with 0 instead.
            if (code == 1 && !ParseLoginMsg(data))
            {
                code = 0;
            }

            if (gamePlatEvent != null)
            {
                gamePlatEvent("login", code, data);
            }

            // The channel is read again from the platform after each login result.
            UpdateChannel();
        }

        private bool ParseLoginMsg(string loginMsg)
        {
            // The payload must be a JSON object; any other JSON value fails the cast and throws.
            SimpleJson.JsonObject jo = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(loginMsg);

            if (jo != null)
            {
                int ret = -1;
                // A missing ret key leaves the value at -1, which fails the login.
                if (jo.ContainsKey("ret") == true)
                {
                    ret = Util.string2int(jo["ret"].ToString());
                }

                if(ret < 0)
                {
                    Debuger.LogDebug("login plat faild ,ret = " + ret);
                    return false;
                }

                if (jo.ContainsKey("userId") == true)
                {
                    UserID = Util.string2int(jo["userId"].ToString());
                }

                string userName = string.Empty;
                string pwd = string.Empty;

                if(jo.ContainsKey("username") == true)
                {
                    userName = jo["username"].ToString();
                    // GamePlatWin.Login reads these saved credentials back when its config has
                    // none.
                    Prefs.SetItem("plat_username", userName);
                }

                if(jo.ContainsKey("password") == true)
                {
                    pwd = jo["password"].ToString();
                    Prefs.SetItem("plat_password", pwd);
                }
            }

            // A payload that deserializes to null counts as success.
            return true;
        }

        public void OnPayBack(int code, string data)
        {
            if (gamePlatEvent != null)
            {
                gamePlatEvent("pay", code, data);
            }
        }

        public void OnEventBack(int code, string data)
        {
            if (gamePlatEvent != null)
            {
                gamePlatEvent("action", code, data);
            }
        }
    }

}
