using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Shared.Utilities;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Player contract that also compares itself with IBasePlayerEntity, so equality is defined
    /// against the base player type.
    /// </summary>
    public interface IPlayerEntity : IEquatable<IBasePlayerEntity>, IBasePlayerEntity
    {
        /// <summary>
        /// 游戏币(钻石币)
        /// </summary>
        ulong GameMoney { get; set; }

        /// <summary>
        /// 真实货币
        /// </summary>
        uint RealMoney { get; set; }

        /// <summary>
        /// 总共充值真实货币数量
        /// </summary>
        uint TotalChargeRealMoneyAmount { get; set; }

        /// <summary>
        /// 玩家创建时间
        /// </summary>
        DateTime CreateTime { get; set; }

        /// <summary>
        /// 玩家的黑名单
        /// </summary>
        List<Guid> Blacklist { get; set; }

        /// <summary>
        /// 战斗宠
        /// </summary>
        List<Guid> FightDaldedors { get; set; }

        /// <summary>
        /// Replaces the pet in a given fight slot; slot is a byte index into FightDaldedors.
        /// </summary>
        void UpdateFightDaldedor(byte slot, Guid newId);

        void AddFightDaldedor(Guid newId);

        void AddBlacklistPlayerId(Guid id);

        /// <summary>
        /// Returns whether the ID was found and removed from the blacklist.
        /// </summary>
        bool DeleteBlacklistPlayerId(Guid id);


        // Generation related...
        /// <summary>
        /// 购买出蛋次数
        /// </summary>
        uint BuyGenerateCount { get; set; }

        /// <summary>
        /// 出蛋次数
        /// </summary>
        uint GenerateCount { get; set; }

        /// <summary>
        /// 蛋基地ID
        /// </summary>
        ulong GenerateRoomId { get; set; }

        /// <summary>
        /// 玩家背包中的宠物Id
        /// </summary>
        List<Guid> DaldedorsInGenerateRoom { get; set; }

        /// <summary>
        /// These three manage DaldedorsInGenerateRoom, not the pet inventory.
        /// </summary>
        void AddDaldedor(Guid daldedorId);
        void RemoveDaldedor(Guid daldedorId);
        void ClearDaldedors();

        /// <summary>
        /// The stage counters are bytes, so values stop at 255.
        /// </summary>
        byte MaxStageNum { get; set; }
        
        byte AwardedStageNum { get; set; }

        byte CurrentStageNum { get; set; }

        /// <summary>
        /// Win and loss counts are signed ints, unlike the byte stage counters.
        /// </summary>
        int StageWinCount { get; set; }
        int StageLossCount { get; set; }

        byte UseQuickFightCount { get; set; }

        byte FightWithBossCount { get; set; }

        byte OnlineFightSellEquipmentSettings { get; set; }

        /// <summary>
        /// 玩家没用的购买次数
        /// </summary>
        byte UnusedBuyFightWithStageBossCount { get; set; }

        /// <summary>
        /// 上次挑战时间
        /// </summary>
        DateTime LastFightTime { get; set; }

        /// <summary>
        /// 上次使用扫荡时间
        /// </summary>
        DateTime LastUseQuickFightTime { get; set; }

        /// <summary>
        /// 刷新血池时间
        /// </summary>
        DateTime RefreshGenerateTime { get; set; }

        /// <summary>
        /// 上次挑战Boss时间
        /// </summary>
        DateTime FightWithStageBossTime { get; set; }

        /// <summary>
        /// 玩家属性
        /// </summary>
        DaldedorAttribute PlayerAttribute { get; set; }

        /// <summary>
        /// Sets all eight attributes in one call; the parameter order matters because every
        /// argument is a uint.
        /// </summary>
        void SetPlayerAttribute(uint hp, uint attack, uint defense, uint spatk, uint apdef, uint speed, uint critical, uint avoidCritical);

        /// <summary>
        /// 玩家的技能
        /// </summary>
        Dictionary<string, byte> PlayerSkills { get; set; }

        /// <summary>
        /// Takes only a template ID, so the byte level in PlayerSkills is set by the
        /// implementation.
        /// </summary>
        void AddOrUpdateSkill(string templateId);

        // Equipment related
        void AddOrUpdatePlayerEquipments(PlayerEquipmentPart part, IPlayerEquipmentEntity equipment); 

        /// <summary>
        /// Check this before GetPlayerEquiment, because that method returns a bare Guid with no
        /// found flag.
        /// </summary>
        bool ContainsPlayerEquipment(PlayerEquipmentPart part);

        Guid GetPlayerEquiment(PlayerEquipmentPart part);

        bool DeletePlayerEquipments(PlayerEquipmentPart part);

        /// <summary>
        /// 玩家圣遗物
        /// </summary>
        Dictionary<RelicAttributeType, short> Relics { get; set; }

        //use to calculate relic fight
        void ChangeRelics(RelicAttributeType type, short detaValue);

        /// <summary>
        /// Guild check-in and donation times, with HasDonatedCountToday as a daily byte counter.
        /// </summary>
        DateTime LastGuildCheckInTime { get; set; }

        byte HasDonatedCountToday { get; set; }

        DateTime LastDonationTime { get; set; }

        /// <summary>
        /// 是否完成玩家下线后的奖励计算
        /// </summary>
        bool FinishAwardProcess { get; set; }
    }
}
