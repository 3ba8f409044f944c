/*
 * Routes login, account switch, pay and actions to the current Unity Android activity through JNI.
 * Each call passes ListingName and the method name OnCallBack so that results can come back to
 * BaseGamePlat.OnCallBack.
 */
using SDK.Scripts.Utils;
using UnityEngine;

namespace SDK.Scripts.Plat
{
    public class GamePlatAndroid : BaseGamePlat
    {
        private static AndroidJavaObject _jo = null;

        public GamePlatAndroid()
            :base()
        {

        }

        static AndroidJavaObject GetJavaObject()
        {
            // Cached in a static field, so every instance shares the activity found on first use.
            if (_jo == null)
            {
                AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return _jo;
        }

        AndroidJavaObject jo
        {
            get
            {
                return GetJavaObject();
            }
        }

        public override void Login(bool isGuest)
        {
            Common.SafeCall(() =>
            {
                jo.Call("login", ListingName,"OnCallBack", 0L);
            });
        }

        public override void SwitchAccount()
        {
            Common.SafeCall(() =>
            {
                jo.Call("switchAccount", ListingName, "OnCallBack",1L);
            });
        }

        public override void Pay(string payInfo)
        {
            Common.SafeCall(() =>
            {
                jo.Call("pay", ListingName, "OnCallBack", payInfo,2L);
            });
        }

        public override string DoAction(platActionID id, string str = "")
        {
            string actionResult = string.Empty;

            Common.SafeCall(() =>
            {
                // Unlike the other calls, this one returns a string directly; actionResult stays
                // empty unless the call completes.
                actionResult = jo.Call<string>("action", ListingName, "OnCallBack", (int)id, str, 3L);
            });

            return actionResult;
        }
    }
}
