/*
 * Lists the command numbers that client and server exchange, stored as a short so each fits the
 * two-byte command field described for the packet header. Members are grouped by game feature.
 * Each group starts at an explicit number, and each later member counts up by one from the one
 * before it, leaving gaps between groups. A packet carries only the number, so both sides must be
 * built with identical values. Inserting or reordering a member inside a group silently renumbers
 * every member after it in that group.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// Backed by short, so every value must lie in -32768..32767; the largest value here is 1000.
    /// </summary>
    public enum CommandCodes : short
    {
        /// <summary>
        /// The only negative value, and the only member with an S prefix rather than C.
        /// </summary>
        SDisconnect = -1,
        /// <summary>
        /// Zero is default(CommandCodes), so an enum field or header that was never set reads as
        /// Unknown.
        /// </summary>
        Unknown = 0,
        CHello = 1,
        CLogin = 2,

        /// <summary>
        /// Implicit from here: CBindUserName is 3 and the run reaches CSaveAvatarPlayerInfo at 10,
        /// leaving 11 to 20 free before the mail group.
        /// </summary>
        CBindUserName,
        CCreatePlayer,
        CSelectPlayer,

        CAddGameMaster,
        CGameMasterLogin,
        CUpdatePlayerTitle,
        CUploadPlayerAvatar,
        CSaveAvatarPlayerInfo,

        #region 邮件系统
        /// <summary>
        /// The mail group runs from 21 to 27, so CDeleteAllMails is 27.
        /// </summary>
        CGetUnreadMailCount = 21,
        CGetMails = 22,
        CReadMail,
        CDeleteMail,
        CGetMailAttachments,
        CGetAllMailAttachments,
        CDeleteAllMails,
        #endregion 邮件系统

        #region 物品
        /// <summary>
        /// Items take 40 to 44, with COpenDaldedorEgg at 44.
        /// </summary>
        CSellItems = 40,
        CUseItems,
        CGetItems,
        COpenTreasureBox,
        COpenDaldedorEgg,
        #endregion 物品

        #region GM 工具 
        CBannedUser = 60,
        CUnbannedUser,
        CDeletedGameMaster,
        #endregion GM 工具 

        #region 公告和聊天信息
        /// <summary>
        /// Chat starts at 81, not 80, and runs to CGetReciverInformation at 89.
        /// </summary>
        CSendChatMessage = 81,
        CGetChatMessage,
        CDragToBlacklist,
        CRemoveFromBlacklist,
        CViewBlacklist,
        CGetSenderInformation,
        CSendAnnouncement,
        CGetAnnouncement,
        CGetReciverInformation,
        #endregion 公告和聊天信息

        #region 朋友
        CGetFriends = 100,
        CGetRecommendFriends,
        CGetApplyFriends,
        CApplyFriend,
        CRejectFriend,
        CAgreeFriend,
        CDeleteFriend,
        /// <summary>
        /// This lands on 107, just below CViewDaldedors = 108; one more friend command would also
        /// get 108, and C# accepts duplicate enum values without complaint, so two commands would
        /// share a number.
        /// </summary>
        CSearchFriend,
        #endregion 朋友

        #region 口袋树
        CViewDaldedors = 108,
        CWaterTree,
        CGetTreeInformation,
        CGatherBerry,
        CStealBerry,
        CGetTreeGrowthRecord,
        /// <summary>
        /// Lands on 114, where the tree group ends; 115 to 119 stay free before 120.
        /// </summary>
        CViewAttackOrDefenseDaldedors,
        #endregion 口袋树

        #region 谁是最强口袋精灵 
        CGetPlayerEntitiesInServer=120,
        CSendServerAnnouncement,
        CGetServerAnnouncement,
        CFinishAwardProcess,
        #endregion 谁是最强口袋精灵 

        #region 扭蛋相关
        CNormalGacha = 180,
        CRareGacha,
        CGachaSpecialItems,
        #endregion 扭蛋相关

        #region 口袋精灵相关
        /// <summary>刷新属性（用游戏币刷新）</summary>
        CRefreshEffortByGameMoney = 200,
        /// <summary>刷新属性（用真实货币刷新）</summary>
        CRefreshEffortByRealMoney = 201,
        /// <summary>应用刷新后的属性</summary>
        CCommitEffortChanges = 202,
        /// <summary>技能升级</summary>
        CLevelUpSkill = 205,
        CEvolve = 206,
        CEatExpPotion = 207,
        CWonderTradeDaldedor = 208,
        CChangeDaldedorInAttackQueue = 212,
        CAddDaldedorIntoAttackQueue = 213,
        CExpandDaldedorBag = 216,
        /// <summary>
        /// Follows 216, so CForbiddenWonder is 217 and CAllowWonder is 218.
        /// </summary>
        CForbiddenWonder,
        CAllowWonder,
        #endregion 口袋精灵相关

        #region 图鉴相关
        CGetGallery = 240,
        #endregion 图鉴相关

        #region 排位相关
        CEnterArena = 260,
        CFightWithPlayer,
        CGetArenaFightRecords,
        /// <summary>
        /// Set explicitly to 264, so 263 is unused and CGetArenaRankAward becomes 265.
        /// </summary>
        CGetArenaInfo = 264,
        CGetArenaRankAward,
        CGetPlayerRankingList = 280,
        CGetDaldedorRankingList,
        CGetGalleryRankingList,
        CGetRedEnvelopeRankingList,
        #endregion 排位相关

        #region 竞技场
        CGetRecommendGenerateRooms = 300,
        CEnterRoom,
        CQueryGenerateRoom,
        CCreateRoom,
        CPerpareForCreateRoom,
        CGenerateDaldedor,
        CAddRequestDaldedor,
        CCancelRoom,
        CCancelDaldedor,
        CKickOffRequestDaldedor,
        #endregion 竞技场

        #region 商店
        COpenShop = 320,
        CAutoRefreshShopItems,
        CManualRefreshShopItems,
        CBuyShopItems,
        CBuyGameMoney,
        COpenArenaShop,
        CAutoRefreshArenaShopItems,
        CManualRefreshArenaShopItems,
        CBuyArenaShopItems,
        /// <summary>
        /// The explicit 334 leaves 329 to 333 unused after CBuyArenaShopItems at 328.
        /// </summary>
        CBuyAllShopItems = 334,
        #endregion 商店

        #region 工会
        CCreateGuild = 340,
        CEnterGuild,
        CRequestJoinGuild,
        CGetRecommendGuilds,
        CSearchGuild,
        CExpelMembers,
        CExitGuild,
        CTransferGuildMaster,
        CChangePostTitle,
        CGuildCheckIn,
        CViewGuildMembers,
        CGuildDonation,
        COpenGuildBossFight,
        CSetJoinGuildCondition,
        CSetGuildAnnouncement,
        CViewGuildRankingList,
        /// <summary>
        /// The guild group's seventeen members fill 340 to 356.
        /// </summary>
        CBuyGuildShop,
        #endregion 工会

        #region 无尽之塔
        CEnterDestinyTower = 380,
        CFightWithDestinyTowerBoss,
        CAutoFightWithDestinyTowerBoss,
        CSweepDestinyTower,
        #endregion 无尽之塔

        #region 连续登陆奖励
        CGetActivityAward = 400,
        /// <summary>
        /// This is 401, directly below CGetCountdownGift = 402, so no gap remains; one more member
        /// here would also take 402 and duplicate it.
        /// </summary>
        CGetActivityBasicData,
        #endregion 连续登陆奖励

        #region 在限时活动
        CGetCountdownGift=402,
        CGetLoginDaldedorGift,
        CGetFeedDaldedorAward,
        CGetFeedDaldedorBasicData,
        #endregion 在限时活动

        #region  章节系统相关
        CChangeStageId = 420,
        CGetOnlineStageFightRecord,
        CFightWithStageBoss,
        CQuickFightInStage,
        CGetStatusChange,
        CExchangeCdKey,
        CSetOnlineFightSellEquipment,
        CBuyFightBossCount,
        CSweepStageBoss,
        CFristFightWithBossAward,
        #endregion 章节系统相关

        #region 装备系统相关
        CGetPlayerEquipments = 440,
        CExpandPlayerEquipmentBag,
        CSellPlayerEquipments,
        CLevelUpPlayerEquipment,
        CRefreshPlayerEquipment,
        CFusionPlayerEquipment,
        CGetForgePlayerEquipmentTemplate,
        CRefreshForgePlayerEquipmentTemplate,
        CForgePlayerEquipment,
        CHonorForgePlayerEquipment,
        CLevelUpRelic,
        CInheritRelic,
        CDrillPlayerEquipment,
        CInlayJewel,
        CDigoutJewel,
        CLevelUpJewel,
        CLevelUpEquippedJewel,
        CDisassembleJewel,
        /// <summary>
        /// The equipment run ends here at 458, with 459 to 479 unused before player info.
        /// </summary>
        CFastChangePlayerEquipment,
        #endregion 装备系统相关

        #region 玩家信息
        CAddPlayerEquipment = 480,
        CRemovePlayerEquipment,
        CChangePlayerEquipment,
        /// <summary>
        /// Explicit values restart the count at 500 and 510 inside this group, so
        /// CChangePlayerEquipment is 482 and CViewStageStatus is 512.
        /// </summary>
        CLearnPlayerSkill = 500,
        CLevelUpPlayerSkill,
        CFinishTutorial = 510,
        CViewPlayer,
        CViewStageStatus,
        #endregion 玩家信息

         #region 工会战
        /// <summary>
        /// Numbered 550 to 555 even though it sits above the recharge group at 540; only the
        /// assigned values matter, not where a member appears in the source.
        /// </summary>
        CViewGroupCompetitionSummary=550,
        CGetGroupPveFightInfo,
        CInviciblePlayerInGroupCompetition,
        CRevengeInCroupCompetition,
        CPvpInGroupCompetition,
        CResetPvpTime,
        #endregion 工会战

        #region 充值相关
        CMakeOrder = 540,
        CBuyVipBox,
        CGetCardValidPeriod,
        #endregion 充值相关

        #region Game Master
        CGameMasterCommand = 581,
        CGameMasterQueryMails,
        CGameMasterSendMail,
        /// <summary>
        /// CGetRechargeInfo skips 584, and CGetRedEnvelope jumps to 590 while staying in this
        /// group.
        /// </summary>
        CGetRechargeInfo = 585,

        CGetRedEnvelope = 590,
        #endregion Game Master

        #region 大地图
        CGetSelectForceInfo = 620,
        CSelectForce,
        CGetWarInfo,
        CGetWarZoneInfo,
        CVote,
        CRefreshEnemy,
        CAttackEnemy,
        CAttackMonster,
        CAskGuildForHelp,
        CAskForceForHelp,
        CGetWarRankingList,
        CGetWarGuildRankingList,
        CGetWarHistory,
        CBuyAttackEnemyCount,
        CBuyAttackMonsterCount,
        CGetWarMonsterList,
        CGetWarZoneGuildRankingList,
        /// <summary>
        /// The big-map run fills 620 to 637.
        /// </summary>
        CGetWarZoneRankingList,
        #endregion 大地图

        #region 宝物岛屿
        CDigTreasure = 670,
        CGetAwardFromIslandTreasure,
        CRefreshMaster,
        CFightWithMaster,
        CCollectPrivateIsland,
        CReseizePrivateIsland,
        CUnlockIslandMap,
        CGetIslandMap,
        CRefreshGlobalIsland,
        CGetChangeGlobalIsland,
        CCollectionGlobalIsland,
        CRobGlobalIsland,
        CAttackGlobalIsland,
        CGiveUpGlobalIsland,
        CGetRevengeIslandInfo,
        CRevengeIsland,
        /// <summary>
        /// Ends the island group at 686.
        /// </summary>
        CBuyIslandAction,

        #endregion 宝物岛屿

        #region 调试

        /// <summary>
        /// Set far above the other groups at 1000, clear of any feature block that grows upward.
        /// </summary>
        CRecordDebugInfo = 1000,
        #endregion 调试


    }
}
