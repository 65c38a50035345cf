using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Per-player war state; the remaining counts are bytes and are refilled from the times below.
    /// </summary>
    public interface IWarriorEntity : IEntity
    {
        /// <summary>
        /// 剩余战斗次数
        /// </summary>
        byte RemainFightWithEnemyCount { get; set; }

        /// <summary>
        /// 剩余挑战怪兽次数
        /// </summary>
        byte RemainFightWithMonsterCount { get; set; }


        /// <summary>
        /// 选择队伍类型
        /// </summary>
        ForceType ForceType { get; set; }

        /// <summary>
        /// 智战点
        /// </summary>
        int WarPoint { get; set; } 

        /// <summary>
        /// 历次投票的国战期数
        /// </summary>
        List<int> VoteHistory { get; set; }

        /// <summary>
        /// 战区歼敌数量
        /// 每次完成以后宣布胜利时，会判断该战区的胜利，并且清除该项信息
        /// key: 国战期数；value: 条件类型（占领、胜利或怪兽）对应的次数
        /// </summary>
        Dictionary<int, Dictionary<FightAwardConditionType, int>> FightAwardConditions { get; set; }

        /// <summary>
        /// Recovery times for the two fight counters, which are refilled separately.
        /// </summary>
        DateTime LastRecoverFightWithEnemyTime { get; set; }

        DateTime LastRecoverFightWithMonsterTime { get; set; }
    }
}
