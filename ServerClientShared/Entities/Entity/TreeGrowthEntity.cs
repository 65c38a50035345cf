/*
 * Holds only the incoming watered and stolen record lists, created empty, with a method that
 * clears each; TreeEntity carries the same two lists and methods among its other fields.
 */
using System.Collections.Generic;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class TreeGrowthEntity : IEntity, ITreeGrowthEntity
    {
        public TreeGrowthEntity()
        {
            BeWateredHistory = new List<WaterTreeRecordEntity>();
            BeStolenHistory = new List<StealBerryRecordEntity>();
        }


        #region IEntity members

        public bool IsClientEntity { get; } = false;

        #endregion

        #region ITreeGrowthEntity members

        public List<WaterTreeRecordEntity> BeWateredHistory { get; set; }

        /// <summary>
        /// Clears in place, so any other reference to this list also sees it empty.
        /// </summary>
        public void ClearBeWateredHistory()
        {
            BeWateredHistory.Clear();
        }

        public List<StealBerryRecordEntity> BeStolenHistory { get; set; }

        public void ClearBeStolenHistory()
        {
            BeStolenHistory.Clear();
        }

        #endregion
    }
}
