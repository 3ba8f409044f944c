// Stand-in of the platform SDK (the Android side behind com.unity3d.player.UnityPlayer.currentActivity):
// not the real thing. Sign-in, billing, adverts and the platform actions, written from the calls in
// src/SDK/Scripts/Plat/GamePlatAndroid.cs and their callers. Replies go back on a later frame, as
// UnitySendMessage(listener, method, json) does, in the shape BaseGamePlat.OnCallBack parses.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        /// <summary>
        /// The stub creates currentActivity here as a plain .NET object. In Unity's Android player,
        /// UnityPlayer.currentActivity is a Java static field that holds the running Android
        /// activity.
        /// </summary>
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
    }

    public class UnityPlayerActivity
    {
        /// <summary>Billing answers unpaid; only a test's own call sets this to answer paid.</summary>
        public static bool PayAnswersPaid = false;

        /// <summary>Analytics reports (actionReportGameData) received, in order.</summary>
        public static readonly List<string> Reports = new List<string>();

        /// <summary>Advert requests received ("create ", "show " or "remove " and the request), in order.</summary>
        public static readonly List<string> Adverts = new List<string>();

        public const int GuestUserId = 10001;

        // platActionID values used here
        const int actionGetChannelId = 11, actionMobileResolution = 21, actionGet_WebCommomUrlStr = 59,
            actionReportGameData = 70, action_SetGameId = 127, action_SetGameVersion = 128,
            action_CreateAdvert = 135, action_ShowAdvert = 136, action_RemoveAdvert = 143, atction_GetDesignSize = 157,
            action_GetAdvertType = 159, event_CreateAdvert = 145, event_ShowAdvert = 146, event_ScreenShape = 166;

        string gameId = "0";
        string gameVersion = "0";
        int userId = 0;

        public void login(string listener, string method, long id)
        {
            userId = GuestUserId;
            Reply(listener, method, "login", id, 1, Json("ret", 1, "userId", userId, "username", "guest" + userId));
        }

        public void switchAccount(string listener, string method, long id)
        {
            userId = GuestUserId;
            Reply(listener, method, "switchAccount", id, 1, Json("ret", 1, "userId", userId, "username", "guest" + userId));
        }

        public void pay(string listener, string method, string payInfo, long id)
        {
            // 0 = BACK_FAILED in GFW_Pay: nothing is given
            Reply(listener, method, "pay", id, PayAnswersPaid ? 1 : 0, payInfo);
        }

        public string action(string listener, string method, int id, string str, long cb)
        {
            if (id == action_CreateAdvert || id == action_ShowAdvert || id == action_RemoveAdvert)
                Adverts.Add((id == action_CreateAdvert ? "create " : id == action_ShowAdvert ? "show " : "remove ") + str);
            switch (id)
            {
                case actionGetChannelId:
                    return "local";
                case actionGet_WebCommomUrlStr:
                    return string.Format("userId={0}&gameId={1}&gameVersion={2}&channel=local", userId, gameId, gameVersion);
                case action_SetGameId:
                    gameId = JsonMapper.ToObject(str)["gameId"].ToString();
                    return string.Empty;
                case action_SetGameVersion:
                    gameVersion = JsonMapper.ToObject(str)["gameVersion"].ToString();
                    return string.Empty;
                case event_ScreenShape:
                    return "0";
                case actionMobileResolution:
                    return "720,1280";
                case atction_GetDesignSize:
                    return "1";
                case action_GetAdvertType:
                    return "{}";
                case actionReportGameData:
                    Reports.Add(str);
                    Console.WriteLine("[platform] report " + str);
                    return string.Empty;
                case action_CreateAdvert:
                    {
                        JsonData ad = JsonMapper.ToObject(str);
                        Reply(listener, method, "action", cb, event_CreateAdvert, Json("ret", 1, "placementId", ad["placementId"].ToString(),
                            "adId", ad["placementId"].ToString(), "adType", ad["appAdTypes"].ToString(), "companyId", "0",
                            "callbackExtra", ad["appExtra"].ToString(), "rawData", ""));
                        return string.Empty;
                    }
                case action_ShowAdvert:
                    // 3 = the advert played to its end
                    Reply(listener, method, "action", cb, event_ShowAdvert, Json("ret", 3, "placementId", JsonMapper.ToObject(str)["placementId"].ToString()));
                    return string.Empty;
            }
            return string.Empty;
        }

        static string Json(params object[] kv)
        {
            var o = new Dictionary<string, object>();
            for (int i = 0; i < kv.Length; i += 2)
            {
                o[(string)kv[i]] = kv[i + 1];
            }
            return JsonMapper.ToJson(o);
        }

        static void Reply(string listener, string method, string methodName, long id, int code, string data)
        {
            string json = Json("methodName", methodName, "callbackId", (int)id, "data", data, "errorCode", code.ToString());
            Engine.RunNextFrame(() =>
            {
                GameObject go = GameObject.Find(listener);
                if (go != null)
                {
                    go.SendMessage(method, json);
                }
            });
        }
    }
}
