using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// War season contract; TWarZone is the zone type, so each side can use its own zone entity.
    /// </summary>
    public interface IWarEntity<TWarZone> : IEntity
    {
        /// <summary>
        /// 战区字典，玩家根据战区ID可以找到玩家信息
        /// [玩家类型] : [玩家ID列表]
        /// </summary>
        Dictionary<ForceType, List<int>> WarZoneDictionary { get; set; }

        /// <summary>
        /// 正在投票的战区,Key是战区ID,value是当前玩家对其的投票信息
        /// </summary>
        Dictionary<int, WarZoneVoteInfo> VotingWarZones { get; set; }

        /// <summary>
        /// 被选中正在战斗的战区
        /// </summary>
        List<TWarZone> FightingWarZones { get; set; }

        /// <summary>
        /// 主动方
        /// </summary>
        ForceType AttackerType { get; set; }

        /// <summary>
        /// 国战开始时间
        /// </summary>
        DateTime StartTime { get; set; }

        /// <summary>
        /// 大战当前阶段
        /// </summary>
        WarStateType WarStateType { get; set; }

        /// <summary>
        /// 开始投票时间
        /// </summary>
        DateTime StartVoteTime { get; set; }

        /// <summary>
        /// 开始进攻时间
        /// </summary>
        DateTime StartFightTime { get; set; }

        /// <summary>
        /// 开始计算战斗奖励时间
        /// </summary>
        DateTime StartCalculateFightTime { get; set; }

        /// <summary>
        /// 国战期数
        /// </summary>
        int WarNumber { get; set; }
    }
}
