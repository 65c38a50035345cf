/*
 * Narrow client wrapper over TreeGrowthEntity that exposes only the two received-action histories
 * and their Clear methods. FromServer stores the entity, and each member forwards to it, so clears
 * and setters change that shared object.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class TreeGrowth : ITreeGrowthEntity
    {
        private TreeGrowthEntity _sharedTreeGrowthEntity;

        /// <summary>
        /// Private, so _sharedTreeGrowthEntity is set only in FromServer.
        /// </summary>
        private TreeGrowth()
        {
        }

        public static TreeGrowth FromServer(TreeGrowthEntity serverEntity)
        {
            return new TreeGrowth {_sharedTreeGrowthEntity = serverEntity};
        }

        public bool IsClientEntity
        {
            get { return true; }
        }



        /// <summary>
        /// The setter replaces the list reference on the entity; code still holding the old list
        /// keeps the old one.
        /// </summary>
        public List<WaterTreeRecordEntity> BeWateredHistory
        {
            get { return _sharedTreeGrowthEntity.BeWateredHistory; }
            set { _sharedTreeGrowthEntity.BeWateredHistory = value; }
        }

        public void ClearBeWateredHistory()
        {
            _sharedTreeGrowthEntity.ClearBeWateredHistory();
        }

        public List<StealBerryRecordEntity> BeStolenHistory
        {
            get { return _sharedTreeGrowthEntity.BeStolenHistory; }
            set { _sharedTreeGrowthEntity.BeStolenHistory = value; }
        }

        public void ClearBeStolenHistory()
        {
            _sharedTreeGrowthEntity.ClearBeStolenHistory();
        }
    }
}
