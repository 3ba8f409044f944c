/*
 * Logs in through a web request instead of a native SDK. It builds a signed query from the config
 * or from saved credentials and passes the response to OnLoginBack. Pay reports success at once
 * with the given payInfo, and DoAction answers the channel and a fixed common query string
 * locally.
 */
using SimpleJson;
using SDK.Scripts.Utils;

namespace SDK.Scripts.Plat
{
    public class GamePlatWin : BaseGamePlat
    {
        private string PLAT_PWD_KEY = "<PLAT_PWD_KEY>";

        private string loginNoteFormat = @"guest={0}&channel={1}&gameId={2}&gameVersion={3}&time={4}&sign={5}&username={6}&pwd={7}";

        public GamePlatWin()
            :base()
        {
           
        }

        public override void Login(bool isGuest)
        {
            long timeStamp = Timer.GetTimeStamp(false);
            // Config credentials take priority; empty ones fall back to those saved by
            // ParseLoginMsg.
            string username = Cfg.userName == string.Empty ? Prefs.GetItem("plat_username", string.Empty) : Cfg.userName;
            string pwd = Cfg.pwd == string.Empty ? Prefs.GetItem("plat_password", string.Empty) : Cfg.pwd;

            int guest = 1;
            // guest is 2 only when both a username and a password exist; in that case the password
            // is prefixed with PLAT_PWD_KEY and hashed.
            if (username != string.Empty && pwd != string.Empty)
            {
                guest = 2;
                pwd = MD5.GetMD5(PLAT_PWD_KEY + pwd);
            }

            string sign = GetSecretSign(guest, pwd, timeStamp, username, Cfg.appKey);
            // The channel and username are URL-escaped in the query, but the sign is computed from
            // the unescaped values.
            string loginNote = string.Format(loginNoteFormat, guest, System.Uri.EscapeDataString(Channel),GameId, GameVersion, timeStamp, sign, System.Uri.EscapeDataString(username), pwd);

            ReqWebLogin(loginNote);
        }

        public override void Pay(string payInfo)
        {
            OnPayBack(1, payInfo);
        }

        public override string DoAction(platActionID id, string str = "")
        {
            Debuger.LogDebug("action = " + id + ",msg = "+str);

            switch (id)
            {
                case platActionID.actionGetChannelId:
                    {
                        // Returns the current channel, so UpdateChannel on this platform keeps it
                        // unchanged.
                        return this.Channel;
                    }
                case platActionID.actionGet_WebCommomUrlStr:
                    {
                        return string.Format("userId={0}&gameId={1}&chargeGameId={2}&gameVersion={3}&appId={4}&supportType=1&channel={5}&apkVersion=100010&sdkVersion=100010&device=iphone-X&imei=&imsi=0&iccid=0&carrier=0&osInfo=&network=WIFI&radius=0&latitude=0&lontitude=0", this.UserID, GameId, GameId, GameVersion, AppId, Channel);
                    }
            }

            return string.Empty;
        }

        /// <summary>
        /// MD5( channel + gameId + gameVersion + guest +  pwd + time + userName + appKey)
        /// </summary>
        public string GetSecretSign(int guest, string pwd, long time, string userName, string appKey)
        {
            // Example: channel "test", game 7, version 3, guest 2, pwd "p", time 100, user "u" and
            // appKey "k" give "test732p100uk" before hashing.
            string result = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", Channel, GameId, GameVersion, guest, pwd, time, userName, appKey);
            result = MD5.GetMD5(result);
            result = result.ToLower();
            return result;
        }

        private void ReqWebLogin(string loginNote)
        {
            string url = "https://wegame."+Domain + "/user/h5Login";
            url = url + "?" + loginNote;
            // Only the part before '?' is logged, which keeps the sign and password out of the
            // log.
            Debuger.LogDebug("req login web url = " + url.Substring(0, url.IndexOf('?')));
            HttpClient.Request(url, string.Empty,LoginBack,"GET", true, 10);
        }

        private void LoginBack(HttpClient.WebData data)
        {
            Debuger.LogDebug("web login back = "+data.isSuccess);

            // A failed request is reported to OnLoginBack as code 0, along with the response
            // message.
            if(data.isSuccess == true)
            {
                OnLoginBack(1, data.msg);
            }
            else
            {
                OnLoginBack(0, data.msg);
            }
        }
    }
}
