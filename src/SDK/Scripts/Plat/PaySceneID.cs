/*
 * Numeric identifiers for payment scenes, grouped by range: each block starts at a base member
 * ending in 0000 (100000, 200000, 250000, 300000, 350000, 400000, 500000), and its scenes count
 * upward from that base, with 210000 and 360000 as further bases within the 200000 and 350000
 * blocks. The values are explicit, so renumbering a member changes the number that any code or
 * stored data using it receives.
 */
using UnityEngine;

namespace SDK.Scripts.Plat
{
    /// <summary>
    /// Members are explicitly numbered and the sequence has gaps (no 200023, 200032, 300024, 300025
    /// or 400003), so casting such an integer to this enum yields an unnamed value.
    /// </summary>
    public enum PaySceneID
    {
        /// <summary>
        /// Base of the first block; no other member lies between 100000 and 200000.
        /// </summary>
        paySceneIDBase = 100000,//支付分类基播
        /// <summary>
        /// Hall scenes run from 200001 to 200042 above this base.
        /// </summary>
        paySceneIDHallBase = 200000,
        paySceneIDenter = 200001,//玩家
        paySceneIDprotectVip = 200002,//玩家
        paySceneIDBuyCoins = 200003,//玩家
        paySceneIDVipRenew = 200004,//玩家
        paySceneIDBuyVip = 200005,//玩家
        paySceneIDMoneyTree = 200006,
        paySceneIDFirstPay = 200007,//速成基
        paySceneIDPromotionGift = 200008,
        paySceneIDprotectBuy = 200009,
        paySceneIDNomoneyKicked = 200010,
        paySceneIDUnlock = 200011,
        paySceneIDExitGame = 200012,
        paySceneIDContinueBuyVip = 200013,
        paySceneIDPushHigh = 200014,
        paySceneIDPushSale = 200015,
        paySceneIDExchangeBuyvip = 200016,
        paySceneIDTreeBuyvip = 200017,
        paySceneIDTreeVipRenew = 200018,
        paySceneIDTreeBuy = 200019,
        paySceneIDHallBuyVip = 200020,
        paySceneIDCheapPackeg = 200021,
        paySeceneIDLuckyPackeg = 200022,
        paySeceneIDByAliPay = 200024,//支付宝
        paySeceneIDBySupremacy = 200025,//至尊炮
        paySceneIDBySkill = 200026,//技能炮
        paySceneIDByfForgeGoad = 200027,//锻造道具
        paySceneIDByShop = 200028,//商城
        paySceneIDByMiniGame = 200029,//小游戏
        paySceneIDprotectFirstPayBuy = 200030,
        paySceneIDByLuckyGoldBox = 200031,
        paySceneIDByBigPrize = 200033,
        paySceneIDByLuckyBag = 200034,
        paySceneIDByContinuePay = 200035,   //续费
        paySceneIDByInvestmentPlan = 200036,//活动投资计划
        paySceneIDByMessageNot = 200037,    //消息弹
        paySceneIDByDailyRace = 200038,     //活动境界比赛
        paySceneIDByVipBaoxiang = 200039,   //VIP宝箱
        paySceneIDByLuckyEgg = 200040,      //天降好礼
        paySceneIDByGunPanelSkillGun = 200041,  //指定炮台解锁技能炮支付类型
        paySceneIDByPayForUnLcokGun = 200042,  //指定付费解锁炮台
        /// <summary>
        /// Shares the value 210000 with paySceneIDBohnanzeBase below, so the two compare equal and
        /// a switch cannot hold a separate case for each; ToString on 210000 may give either name.
        /// </summary>
        paySceneIDDailyTaskBase = 210000,//每日任务
        paySceneIDBohnanzeBase = 210000,//砰一砰
        /// <summary>
        /// The three seed scenes are 210001 to 210003, offsets one to three from the shared 210000
        /// base.
        /// </summary>
        paySceneIDBohnanzeSeedNormal = 210001,//砰一砰，普通种子
        paySceneIDBohnanzeSeedSilver = 210002,//砰一砰，银种子
        paySceneIDBohnanzeSeedGold = 210003,//砰一砰，金种子
        /// <summary>
        /// Protect-view scenes occupy 250001 to 250006.
        /// </summary>
        paySceneIDProtectView = 250000,//保护页相关的支付场景
        paySceneIDProtectViewBuyVip = 250001,//保护页面直接购买VIP
        paySceneIDProtectPromotionGift = 250002,//保护页面促销特惠
        paySceneIDProtectViewBuy5Coins = 250003,//保护页面购买5万金币
        paySceneIDProtectViewBuy10Coins = 250004,//保护页面购买10万金币
        paySceneIDProtectViewBuy20Coins = 250005,//保护页面购买20万金币
        paySceneIDExitProtectViewBuyVip = 250006,//退出保护页面直接购买VIP
        /// <summary>
        /// In-game scenes run from 300001 to 300030.
        /// </summary>
        paySceneIDGameBase = 300000,//游戏支付基播
        paySceneIDnewGift = 300001,//玩家
        paySceneIDsceretGift = 300002,//玩家
        paySceneIDMorecoins = 300003,//玩家
        paySceneIDGiveup = 300004,//玩家
        paySceneIDHighpayMorecoins = 300005,//玩家
        paySceneIDCommonPlaycount = 300006,//玩家
        paySceneIDCommonHDupBanker = 300007,//玩家
        paySceneIDCommonSlotPay = 300008,//玩家
        paySceneIDCommonYunwaPay = 300009,//玩家
        paySceneIDCommonHdYunwaPay = 300010,//玩家
        paySceneIDCommonNoDiamod = 300011,//玩家
        paySceneIDCommonBanker = 300012,//玩家
        paySceneIDVipGift = 300013,//玩家
        paySceneIDGamePromotionGift = 300014,//玩家
        paySceneIDCommonAddPlus = 300015,//玩家
        paySceneIDPockerRecord = 300016,//玩家
        paySceneIDGameBuyVip = 300017,//玩家
        paySceneIDGameVipRenew = 300018,//玩家
        paySceneIDGamePay1jiao = 300019,//玩家
        paySceneIDGameRecommGoods = 300020,//游戏内推荐商品支付
        paySceneIDGameRed = 300021,//玩家
        paySceneIDGameUnLockGun = 300022,//玩家
        paySceneIDGameSkill = 300023,
        paySeceneIDGameSupremacy = 300026,//至尊炮
        paySceneIDLuckyGoldBoxInGame = 300027,
        paySceneIDLuckyBagInGame = 300028,
        paySceneIDSkillGun = 300029, // 技能炮购买支付类型
        paySceneIDBuyVipGun = 300030,
        /// <summary>
        /// Single-purchase block; 360000 below starts a separate hall sub-block within it.
        /// </summary>
        paySceneIDAloneBase = 350000,//单一购买
        paySceneIDAloneBuyCoins = 350001,//购买金币
        paySceneIDAloneGoodPocker = 350002,
        paySceneIDAloneShop = 350003,//单一购买道具
        paySceneIDAloneHallBase = 360000,//大厅中购买
        paySceneIDAloneUnclock = 360001,//解锁炮台
        /// <summary>
        /// Shop scenes are 400001, 400002, 400004 and 400005.
        /// </summary>
        paySceneIDShopBase = 400000,//消费商城
        paySceneIDShop = 400001,//消费商城
        paySceneIDBuyUseCoins = 400002,//使用金币购买消费商城的物品
        paySceneIDBuildInShop = 400004,//分享界面提示充值
        paySceneIDInGameShop = 400005,//游戏内消费商城
        /// <summary>
        /// Last block; its only scene is 500001.
        /// </summary>
        paySceneIDSelfinofBase = 500000,
        paySceneIDSelfInfoPay = 500001,
    };
}
