/*
 * Holds the server-wide limits, prices, level gates and timers as plain get/set properties with no
 * checks, so any value the type allows is kept as given. Shared code reads them, as PlayerConfig
 * does with MaxLevel through OperatorBase.CoreSetting.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    /// <summary>
    /// 服务器设置. The client receives it from the server; only RefreshArenaShopHours needs a
    /// value before reading, since the reader adds to it.
    /// </summary>
    public class CoreSettingEntity : ICoreSettingEntity
    {
        /// <summary>
        /// Every other property starts at its type's default until something assigns it: 0 for the
        /// numbers, null for the strings and DateTime.MinValue for the times.
        /// </summary>
        public CoreSettingEntity()
        {
            RefreshArenaShopHours = new List<Byte>();
        }

        /// <summary>
        /// A get-only auto-property with an initializer, so every instance reports false and
        /// nothing can change it after construction.
        /// </summary>
        public bool IsClientEntity { get; } = false;

        public DateTime DefaultMinTime { get; set; }
        public DateTime DefaultMaxTime { get; set; }
        /// <summary>
        /// PlayerConfig.RearchMaxLevel compares with &gt;=, so with MaxLevel 60 both level 60 and
        /// level 61 count as the top level; as a byte it caps at 255.
        /// </summary>
        public byte MaxLevel { get; set; }
        public byte PlayerTitleMaxLength { get; set; }
        /// <summary>
        /// The only double here, so it can hold a fraction where the other timing values are whole
        /// numbers.
        /// </summary>
        public double SendMessageCD { get; set; }
        public byte RequestChatMessageInterval { get; set; }
        public int MaxMessageCharacterCount { get; set; }
        public int MaxGuildMessageCount { get; set; }
        public int MaxWorldMessageCount { get; set; }
        public int MaxPeerMessageCount { get; set; }
        public int MaxAnnouncementCount { get; set; }
        public int MaxOperationInterval { get; set; }
        public int MaxMailCount { get; set; }
        public int HasAttachmentMailRemainDays { get; set; }
        public int UnreadMailRemainDays { get; set; }
        public int HasReadMailRemainDays { get; set; }
        public byte ActiveFriendSystemLevel { get; set; }
        public byte MaxApplyFriendCount { get; set; }
        public int ApplyFriendRemainDays { get; set; }
        public int RandomRecommandCount { get; set; }
        public byte RecommandFriendLevelOffset { get; set; }
        public byte MaxRecommandFriendCount { get; set; }
        public byte MaxStealTreeCount { get; set; }
        public byte MaxBeStolenTreeCount { get; set; }
        /// <summary>
        /// Signed, unlike the byte counts around it, so the type lets a negative limit through.
        /// </summary>
        public Int32 MaxBlacklistCount { get; set; }
        public UInt32 MaxEffortAttribute { get; set; }
        public string NormalGachaItemTemplateId { get; set; }
        public string RareGachaItemTemplateId { get; set; }
        public int FreeRareGachaWaitSeconds { get; set; }
        public byte RarityUpEquipmentLevelCondition { get; set; }
        public byte MaxEnhanceEquipmentLevel { get; set; }
        public byte MaxEquipmentRarity { get; set; }
        /// <summary>
        /// Each hammer price is a byte, so none can be set above 255.
        /// </summary>
        public byte CopperHammerPrice { get; set; }
        public byte SilverHammerPrice { get; set; }
        public byte GoldenHammerPrice { get; set; }
        public uint GameMoneyForRefreshEffort { get; set; }
        public uint RealMoneyForRefreshEffort { get; set; }
        public UInt32 MaxOutLineTimeInSecond { get; set; }
        public UInt32 GalleryCount { get; set; }
        public string MaleGenerateItem { get; set; }
        public int AskDaldedorsInGenerateRoomCount { get; set; }
        public byte TalentLimitedLevel { get; set; }
        public byte RestTimeInHours { get; set; }
        public byte WonderTradeConsumeDaldedorCount { get; set; }
        public byte ArenaOpenConditionLevel { get; set; }
        public byte MaxFreeFightWithPlayerCount { get; set; }
        public UInt32 ManualRefreshShopCost { get; set; }
        /// <summary>
        /// The constructor's empty list lets a reader add hours one by one; the public setter can
        /// still replace the whole list.
        /// </summary>
        public List<Byte> RefreshArenaShopHours { get; set; }
        public byte ArenaRankSettlingClock { get; set; }
        public byte BuyFightCountCost { get; set; }
        public byte OpenDestinyTowerLevel { get; set; }
        public byte DestinyTowerCD { get; set; }
        public byte VipLevelConditionOfAutoFightWithDestinyTowerBoss { get; set; }
        public byte MaxDestinyTowerLayer { get; set; }
        public byte FreeFightWithBossCount { get; set; }
        public uint RealMoneyForBuyFightWithBoss { get; set; }
        public byte RefreshDaldedorEffectLevelLimited { get; set; }
        public byte GenerateLevelLimited { get; set; }
        public byte MaxContinuousLoginCount { get; set; }
        /// <summary>
        /// ServerId and MapServer are strings with no default, so they stay null until assigned.
        /// </summary>
        public String ServerId { get; set; }
        public string MapServer { get; set; }
        public String LevelUpEquipmentConsumeMaterialTemplateId { get; set; }
        public byte JoinGuildLevelLimited { get; set; }
        public UInt32 CreateGuildConsume { get; set; }
        public byte GachaLevelLimited { get; set; }
        public byte WorldChatLevelLimited { get; set; }
        public byte ServerChatLevelLimited { get; set; }
        public byte GuildChatLevelLimited { get; set; }
        public byte PeerChatLevelLimited { get; set; }
        public byte WonderTradeLevelLimited { get; set; }
        public byte OpenShopLevelLimited { get; set; }
        public byte DaldedorEvolveLevelLimited { get; set; }
        public byte QuickFightLevelLimited { get; set; }
        /// <summary>
        /// These are plain Int32 values rather than DateTime, so they carry no Kind or date of
        /// their own.
        /// </summary>
        public Int32 StartTime { get; set; }
        public Int32 EndTime { get; set; }
        public Int32 StartTimeSpanInMinitues { get; set; }
        public uint GroupMemberFightPointLimited { get; set; }
        public uint GroupBuyLifeConsumeRealMoney { get; set; }
        public byte TurnInseonds { get; set; }
        public byte RevivalTurnCount { get; set; }
        /// <summary>
        /// These two costs are bytes, so each is capped at 255, while other real-money costs such
        /// as RealMoneyForBuyFightWithBoss are uint.
        /// </summary>
        public byte ResetPvpTimeConsumeRealMoney { get; set; }
        public byte RevengeConsumeRealMoney { get; set; }
        public byte GroupCompetitionLevelLimited { get; set; }
        public byte MaxStageNum { get; set; }
        public byte SweepDestinyTowerLayerLimit { get; set; }
        public byte GameMoneyInMinute { get; set; }
        public uint RealMoneyUsedInByActionOrRefresh { get; set; }
        public byte EnterIslandLevelLimit { get; set; }
        public byte MaxFightWithWarEnemyCount { get; set; }
        /// <summary>
        /// The war-enemy fight is bought with a signed int of game money and the war-monster fight
        /// with an Int32 of real money, so both types allow negative values.
        /// </summary>
        public int BuyFightWithWarEnemyGameMoneyCost { get; set; }
        public byte MaxFightWithWarMonsterCount { get; set; }
        public Int32 BuyFightWithWarMonsterRealMoneyCost { get; set; }
        public byte MaxVoteCount { get; set; }
        /// <summary>
        /// The war timers are signed ints, so the type does not rule out a negative duration.
        /// </summary>
        public int WarSeconds { get; set; }
        public int WarFightSeconds { get; set; }
        public int VoteSeconds { get; set; }
        public int CalculatingFightSeconds { get; set; }
        public int RecoverFightCountSeconds { get; set; }
    }
}
