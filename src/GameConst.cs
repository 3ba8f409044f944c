/*
 * Holds resource paths for alert and animation prefabs, each a folder prefix joined to a name.
 * Each class declares its private PATH first, because static initializers run in textual order and
 * a PATH declared later would still be null.
 */
using UnityEngine;

public class AlertID
    {
        private static string PATH = "Prefabs/Alerts/";

        public static string REWARD_COIN_ALERT = PATH + "RewardCoinAlert";
        public static string REWARD_S_ALERT = PATH + "RewardsAlert";
        public static string CLOSE_AD_ALERT = PATH + "CloseADAlert";
        public static string WELCOME_REWARD_ALERT = PATH + "WelcomeRewardAlert";
        public static string WORD_INFO_ALERT = PATH + "WordInfoAlert";
    
    
    }

public class AnimationID
{
    private static string PATH = "Animations/";

    public static string PlayBtnPrefab = PATH + "play_lizi";
    public static string Skill01Prefab = PATH + "skill_01";
    public static string Skill02Prefab = PATH + "skill_02";
    public static string Skill03Prefab = PATH + "skill_03mofabang";
    public static string CaiDaiPrefab = PATH + "lihua";
    public static string BookPrefab = PATH + "shu_donghua";
    public static string NextPrefab = PATH + "next_donghua";
}
