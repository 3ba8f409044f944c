/*
 * Integer codes for the platform layer: the action members are commands passed as the id to
 * IGamePlat.DoAction, and the event members, marked as hall event IDs, restart at 0. Both sets
 * share one enum, so many values coincide across them; for example, actionCopyToClipboard and
 * eventGameVersion are both 1, and the two video bases are both 1000. Values are explicit and not
 * listed in ascending order, so the number, not the position, fixes each member.
 */
using UnityEngine;

namespace SDK.Scripts.Plat
{
    /// <summary>
    /// Plat交互动作列表
    /// </summary>
    public enum platActionID
    {
        /// <summary>
        /// Action codes start at 1; the zero value of this enum is eventTimeoutDialog, which is
        /// also what default(platActionID) gives.
        /// </summary>
        actionCopyToClipboard     = 1,
        actionShowUrl           = 2,
        actionShockPhone        = 3,
        actionShowToast         = 4,
        actionCommunity         = 5, //客服中心
        actionExitGame          = 6,
        actionGetTime           = 7,
        actionGetDate           = 8,
        actionGetVersionName    = 9,
        actionGetImei           = 10,
        actionGetChannelId      = 11,
        actionOpenBrowsers      = 12,
        actionConnectStatus     = 13,
        actionUpdate            = 14,
        actionNotifyPay			= 15,
        actionMoreGame			= 16,
        actionAboutGame	        = 17,
        actionMusicEnable		= 18,
        actionBindMobile		= 19,
        actionMobileOS			= 20,
        actionMobileResolution  = 21,
        actionWifiStatus	    = 22,
        actionMobClickAgent     = 23, //统计
        actionBuyWithDlg        = 24, //购买
        actionGetGameType       = 25,
        actionGetResPath        = 26,
        actionGetLoginInfo      = 27,
        actionExistMoreGame     = 28,//退出更多游戏
        actionWebView           = 29,
        actionSlideMenu			= 30,
        actionGetCoin			= 31,
        actionBrokenProtecked   = 32,
        actionGameReport		= 33,
        actionPopWebView		= 34,
        actionBuyDirect			= 35,
        actionLangugang         = 36,
        actionGetNetwork        = 37,
        actionGetCarrier        = 38,
        actionSetLoginSuccess   = 39,
        actionGetGameVer        = 40,
        actionDataReport        = 41,
        actionPayByOrders       = 42,
        actionGetUsableBills    = 43,
        actionCallPhon          = 44,
        actionSendMsg           = 45,
        actionGetDownPath       = 46,
        actionSwitchMainAc      = 47,
        actionCanclePayByOrders = 48,
        actionIsDrawerLocked    = 49,
        actionCanThirdPartyPay  = 50,
        actionBuyWithThirdParty = 51,
        actionOPEN_CAMERA       = 52,  // ka照
        actionCLEAN_WEBHEAD     = 53,  // 清除网络头象
        actionGET_HEADPTAH      = 54,  // 获取头像路径
        actionGET_NewPlayerOption = 55,//获取新手5选礼包信息
        actionGET_ALIPAY            = 56,//支付操作
        actionDefined_Head        = 57,  //自定义头像
        actionGet_WebItemCommomUrl  = 58,  //获取Web通用图片
        actionGet_WebCommomUrlStr   = 59,  //web图片地址

        /// <summary>
        /// Friends and sharing actions occupy 60 to 66.
        /// </summary>
        actionQueryGameFrindsInfo   = 60,   //在游戏好友界面请求信息
        actionSendToQQGameFriends   = 61,   //qq好友请求
        actionSendToWXGameFriedns   = 62,   //wx好友请求

        actionSendToQQ              = 63,     //QQ分享
        actionSendToWX              = 64,     //WX分享

        actionSendToQQWithPhoto     = 65,     //QQ分享带图片
        actionSendToWXWithPhoto     = 66,     //WX分享带图片
        actionLoginBySDKName        = 67,     //登录SDK

        /// <summary>
        /// No member takes 68; the following codes jump to 69, 70, 71, 78 and 85 to 88.
        /// </summary>
        actionQiFanMoreGame         = 69,       //玩好游戏页面

        actionReportGameData        = 70,     //上下分数据统计
        actionExitGameCallBack      = 71,     //退出游戏回调
        actionGameShare             = 78,   //游戏内分享
        actionShopThirPay           = 85,   //商城第三方支付
        actionShopItenThirPay       = 86,  //商城物品第三方支付
        actionThirdPayBySpecial     = 87, //特定的第三方支付(比如alipay板块)

        //yunwa
        actionNewLoginByYSDK        = 88,       //ysdk登陆
        /// <summary>
        /// These two are listed before 100 but valued 103 and 104, and 103 also equals
        /// eventPlatWebData.
        /// </summary>
        actionPersistentDataPath = 103,        //获取文件保存目录
        actionBlockSize = 104,    //获取SD卡的剩余大小

        /// <summary>
        /// No action name takes 101 or 102; those values belong only to eventPlatLabel and
        /// eventPlatData.
        /// </summary>
        actionQueryPhoneType        = 100,   //手机设备类型
        /// <summary>
        /// 116 also equals eventPlatCoinChange, so IDs from the two sets cannot be told apart by
        /// value alone.
        /// </summary>
        actionLoginYunWa            = 116,
        actionLogoutYunWa           = 117,
        actionRealName              = 125,

        /// <summary>
        /// Likewise, 120 equals eventPlatRelationNotify.
        /// </summary>
        actionBuiltGame = 120,      //游戏内置
        action_SetGameId = 127,     //设置游戏id
        action_SetGameVersion = 128,     //设置游戏版本
        action_CreateAdvert = 135,   //创建广告
        action_ShowAdvert = 136,   //展示广告
        action_RemoveAdvert = 143,   //去广告
        atction_GetDesignSize = 157, //读取设计宽高
        action_GetAdvertType = 159, //获取广告类型（6,3）
        /// <summary>
        /// Video actions count from this base: 1001 to 1005 are offsets one to five.
        /// </summary>
        actionViedoBase = 1000,     //视频业务的基本操作
        actionLoginViedo = 1001,    //视频登陆
        actionOpenOtherViedo = 1002,  //打开其他人视频
        actionOpenSelfViedo = 1003,  //打开自己视频
        actionSearchUserlist = 1004,//搜索用户列表
        actionLogoutViedo = 1005,//退出视频登陆

        // 大厅事件ID
        eventTimeoutDialog = 0,
        /// <summary>
        /// Event codes 1 and 2 coincide with actionCopyToClipboard and actionShowUrl.
        /// </summary>
        eventGameVersion         = 1,
        eventMinSDKVersion       = 2,
        /// <summary>
        /// Events from 101 upward are not contiguous: 111, 113, 114 and 117 to 119 have no member,
        /// and 142 is listed before 131.
        /// </summary>
        eventPlatLabel           = 101,
        eventPlatData            = 102,
        eventPlatWebData         = 103,
        eventPlatPCBH            = 104,
        eventPlatPersonalized    = 105,
        eventPlayUsableBills     = 106,
        eventPlayGET_GAME_COINS  = 107,
        eventPICTURE_STORAGE_PATH = 108,
        eventDEVICE_TOKEN         = 109,
        eventSHOW_PLAYING_USER_INFO = 110,
        eventLogoutByYSDK      = 112,
        eventYunWaBuy           = 115,
        eventPlatCoinChange   = 116,
        eventPlatRelationNotify = 120,//关系消息回调
        eventPlatShareNotify    = 121,//分享回调
        eventPlatPayStart       = 122, //支付开始调用
        eventPlatRealName       = 142,
        eventPlatLoginByYSDK    = 131,
        event_CreateAdvert      = 145, // 创建广告
        event_ShowAdvert        = 146, // 是否需要弹出广告
        event_ScreenShape       = 166, // 是否刘海屏

        /// <summary>
        /// Same value as actionViedoBase, and each of 1001 to 1005 matches a video action, so
        /// Enum.ToString on these numbers may return either set's name.
        /// </summary>
        eventViedoBase              = 1000,     //视频业务的基本操作
        eventViedoState             = 1001,
        eventViedoLoginState        = 1002,
        eventViedoNotice            = 1003,         //视频消息提座
        eventViedoSearchBack        = 1004,
        eventViedoTouch        = 1005,
    };
}
