/*
 * Contract for a player's tree. It adds an owner id, a server-wide tree id, a ripeness flag, and
 * watering and stealing records to the growth data of ITreeGrowthEntity. Both histories are
 * dictionaries keyed by the other player's Guid, so each holds at most one entry per friend.
 * Stealing on the current day is tracked by LastStealTime together with the byte counter
 * TodayStealCount.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IBaseTreeEntity : IEntity, ITreeGrowthEntity
    {
        /// <summary>
        /// 所属者的ID
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 全服唯一树Id
        /// </summary>
        UInt64 UniqueTreeId { get; set; }

        /// <summary>
        /// 是否成熟
        /// </summary>
        Boolean IsRipe { get; set; }

        /// <summary>
        /// 浇水历史
        /// </summary>
        Dictionary<Guid, WaterTreeEntity> WaterHistory { get; set; }

        void AddWaterHistory(Guid friendId, UInt64 treeId, DateTime time);

        /// <summary>
        /// 偷窃历史
        /// </summary>
        Dictionary<Guid, StealBerryEntity> StealHistory { get; set; }

        void AddStealHistory(Guid friendId, UInt64 treeId, DateTime time, byte count);

        /// <summary>
        /// 今天的最后的偷窃时间
        /// </summary>
        DateTime LastStealTime { get; set; }

        /// <summary>
        /// 今天的偷窃数量
        /// </summary>
        byte TodayStealCount { get; set; }
    }
}
