/*
 * Contract for a tree's watering and stolen-berry histories. Each history is a list of record
 * entities paired with a method that clears it.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    // 用于娛樂系統服務器和遊戲服務器之間的交互
    public interface ITreeGrowthEntity : IEntity
    {
        /// <summary>
        /// 被浇水的历史记录
        /// </summary>
        List<Entities.Entity.WaterTreeRecordEntity> BeWateredHistory { get; set; }

        void ClearBeWateredHistory();

        /// <summary>
        /// 被偷果实的历史记录
        /// </summary>
        List<Entities.Entity.StealBerryRecordEntity> BeStolenHistory { get; set; }

        void ClearBeStolenHistory();    
    }
}
