/*
 * Contract for the server-wide tuning values: level caps, chat intervals and message limits, mail
 * retention, friend and blacklist limits, tree stealing caps, gacha, equipment and hammer prices,
 * arena, shop, destiny tower and guild settings, per-feature level gates, group battles and war
 * timings. It declares only properties, so every value comes from the implementation that fills
 * it.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface ICoreSettingEntity : IEntity
    {
        DateTime DefaultMinTime { get; set; }

        DateTime DefaultMaxTime { get; set; }

        /// <summary>
        /// Stored as a byte, so a level cap above 255 cannot be expressed.
        /// </summary>
        byte MaxLevel { get; set; }

        byte PlayerTitleMaxLength { get; set; }

        /// <summary>
        /// The only double among these settings, so the message send cooldown can hold a fraction.
        /// </summary>
        double SendMessageCD { get; set; }

        byte RequestChatMessageInterval { get; set; }

        int MaxMessageCharacterCount { get; set; }

        int MaxGuildMessageCount { get; set; }

        int MaxWorldMessageCount { get; set; }

        int MaxPeerMessageCount { get; set; }

        int MaxAnnouncementCount { get; set; }

        int MaxOperationInterval { get; set; }

        int MaxMailCount { get; set; }

        /// <summary>
        /// Mail retention is split by mail state, with attachment, unread and already read, and
        /// each is an int count of days.
        /// </summary>
        int HasAttachmentMailRemainDays { get; set; }

        int UnreadMailRemainDays { get; set; }

        int HasReadMailRemainDays { get; set; }

        byte ActiveFriendSystemLevel { get; set; }

        byte MaxApplyFriendCount { get; set; }

        int ApplyFriendRemainDays { get; set; }

        int RandomRecommandCount { get; set; }

        byte RecommandFriendLevelOffset { get; set; }

        byte MaxRecommandFriendCount { get; set; }

        /// <summary>
        /// Stealing is capped both for the player who steals and for the player being stolen from,
        /// each as a byte.
        /// </summary>
        byte MaxStealTreeCount { get; set; }

        byte MaxBeStolenTreeCount { get; set; }

        Int32 MaxBlacklistCount { get; set; }

        UInt32 MaxEffortAttribute { get; set; }

        string NormalGachaItemTemplateId { get; set; }

        string RareGachaItemTemplateId { get; set; }

        int FreeRareGachaWaitSeconds { get; set; }

        byte RarityUpEquipmentLevelCondition { get; set; }

        byte MaxEnhanceEquipmentLevel { get; set; }

        byte MaxEquipmentRarity { get; set; }

        /// <summary>
        /// The hammer prices are bytes, so each price lies between 0 and 255.
        /// </summary>
        byte CopperHammerPrice { get; set; }

        byte SilverHammerPrice { get; set; }

        byte GoldenHammerPrice { get; set; }

        uint GameMoneyForRefreshEffort { get; set; }

        uint RealMoneyForRefreshEffort { get; set; }

        UInt32 MaxOutLineTimeInSecond { get; set; }

        UInt32 GalleryCount { get; set; }

        string MaleGenerateItem { get; set; }

        int AskDaldedorsInGenerateRoomCount { get; set; }

        byte TalentLimitedLevel { get; set; }

        byte RestTimeInHours { get; set; }

        byte WonderTradeConsumeDaldedorCount { get; set; }

        byte ArenaOpenConditionLevel { get; set; }

        byte MaxFreeFightWithPlayerCount { get; set; }

        UInt32 ManualRefreshShopCost { get; set; }

        /// <summary>
        /// A list of hours rather than a single value, so several arena shop refresh hours can be
        /// configured.
        /// </summary>
        List<Byte> RefreshArenaShopHours { get; set; }

        byte ArenaRankSettlingClock { get; set; }

        byte BuyFightCountCost { get; set; }

        byte OpenDestinyTowerLevel { get; set; }

        byte DestinyTowerCD { get; set; }

        byte VipLevelConditionOfAutoFightWithDestinyTowerBoss { get; set; }

        byte MaxDestinyTowerLayer { get; set; }

        byte FreeFightWithBossCount { get; set; }

        uint RealMoneyForBuyFightWithBoss { get; set; }

        byte RefreshDaldedorEffectLevelLimited { get; set; }

        byte GenerateLevelLimited { get; set; }

        byte MaxContinuousLoginCount { get; set; }

        String ServerId { get; set; }

        string MapServer { get; set; }

        String LevelUpEquipmentConsumeMaterialTemplateId { get; set; }

        byte JoinGuildLevelLimited { set; get; }

        UInt32 CreateGuildConsume { set; get; }

        byte GachaLevelLimited { get; set; }

        byte WorldChatLevelLimited { get; set; }

        byte ServerChatLevelLimited { get; set; }

        byte GuildChatLevelLimited { get; set; }

        byte PeerChatLevelLimited { get; set; }

        byte WonderTradeLevelLimited { get; set; }

        byte OpenShopLevelLimited { set; get; }

        byte DaldedorEvolveLevelLimited { get; set; }

        byte QuickFightLevelLimited { get; set; }

        /// <summary>
        /// StartTime and EndTime are plain Int32 values here, not DateTime like DefaultMinTime and
        /// DefaultMaxTime.
        /// </summary>
        Int32 StartTime { get; set; }

        Int32 EndTime { get; set; }

        Int32 StartTimeSpanInMinitues { get; set; }

        uint GroupMemberFightPointLimited { get; set; }

        uint GroupBuyLifeConsumeRealMoney { get; set; }

        /// <summary>
        /// A byte count of seconds, so one turn is limited to 255 seconds.
        /// </summary>
        byte TurnInseonds { get; set; }

        byte RevivalTurnCount { get; set; }

        byte ResetPvpTimeConsumeRealMoney { get; set; }

        byte RevengeConsumeRealMoney { get; set; }

        byte GroupCompetitionLevelLimited { get; set; }

        byte MaxStageNum { get; set; }

        byte SweepDestinyTowerLayerLimit { set; get; }

        byte GameMoneyInMinute { get; set; }

        uint RealMoneyUsedInByActionOrRefresh { get; set; }

        byte EnterIslandLevelLimit { set; get; }

        /// <summary>
        /// The caps on war fights are bytes, which matches the byte remaining counters on
        /// WarriorEntity.
        /// </summary>
        byte MaxFightWithWarEnemyCount { set; get; }

        /// <summary>
        /// Buying extra war fights costs game money against enemies but real money against
        /// monsters.
        /// </summary>
        int BuyFightWithWarEnemyGameMoneyCost { set; get; }

        byte MaxFightWithWarMonsterCount { set; get; }

        Int32 BuyFightWithWarMonsterRealMoneyCost { set; get; }

        byte MaxVoteCount { set; get; }

        /// <summary>
        /// The war timings are int counts of seconds for the whole war, the fighting phase, voting,
        /// fight calculation and fight count recovery. Their names match the phase start times that
        /// WarEntity keeps.
        /// </summary>
        int WarSeconds { set; get; }

        int WarFightSeconds { set; get; }

        int VoteSeconds { set; get; }

        int CalculatingFightSeconds { set; get; }

        int RecoverFightCountSeconds { set; get; }
    }
}
