/*
 * Combined tree state behind four interfaces: owner-side tree fields, outgoing water and steal
 * histories keyed by friend id, and incoming watered and stolen record lists. AddWaterHistory and
 * AddStealHistory keep at most one entry per friend, replacing it only when the tree id differs.
 * The incoming lists are public and emptied in place by the two Clear methods.
 */
using System;
using System.Collections.Generic;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class TreeEntity : IBaseTreeEntity, IEntity, ITreeEntity,
        ITreeGrowthEntity
    {
        public TreeEntity()
        {
            WaterHistory = new Dictionary<Guid, WaterTreeEntity>();
            StealHistory = new Dictionary<Guid, StealBerryEntity>();
            BeWateredHistory = new List<WaterTreeRecordEntity>();
            BeStolenHistory = new List<StealBerryRecordEntity>();
        }


        #region IEntity members

        public bool IsClientEntity { get; } = false;

        #endregion

        #region IBaseTreeEntity members

        public byte PlayerLevel { get; set; }
        public Guid Id { get; set; }
        public UInt64 UniqueTreeId { get; set; }
        public bool IsRipe { get; set; }
        public TimeSpan RemainRipeTime { get; set; }

        public Dictionary<Guid, WaterTreeEntity> WaterHistory { get; set; }

        /// <summary>
        /// Returns early when this friend's stored entry is already for the same tree, keeping the
        /// earlier time; two waterings of tree 5 by friend A keep the first time, while a later
        /// watering of tree 6 replaces it.
        /// </summary>
        public void AddWaterHistory(Guid friendId, UInt64 treeId, DateTime time)
        {
            if (WaterHistory.ContainsKey(friendId)
                && WaterHistory[friendId].TreeId == treeId
                )
                return;

            var water = new WaterTreeEntity {TreeId = treeId, PlayerId = friendId, WaterTime = time};

            // Indexer assignment replaces an existing entry; Add is used only for a new key
            // because it throws on a duplicate.
            if (WaterHistory.ContainsKey(friendId))
                WaterHistory[friendId] = water;
            else
                WaterHistory.Add(friendId, water);
        }

        #endregion

        #region ITreeEntity members

        public DateTime LastStealTime { get; set; }
        public byte TodayStealCount { get; set; }

        public Dictionary<Guid, StealBerryEntity> StealHistory { get; set; }

        /// <summary>
        /// Same rule as AddWaterHistory: a repeat for the same friend and tree keeps the first time
        /// and count, and a different tree replaces the entry.
        /// </summary>
        public void AddStealHistory(Guid friendId, UInt64 treeId, DateTime time, byte count)
        {
            if (StealHistory.ContainsKey(friendId)
                && StealHistory[friendId].TreeId == treeId
                )
                return;

            var steal = new StealBerryEntity
                {
                    PlayerId = friendId,
                    TreeId = treeId,
                    StealTime = time,
                    Count = count
                };

            if (StealHistory.ContainsKey(friendId))
                StealHistory[friendId] = steal;
            else
                StealHistory.Add(friendId, steal);
        }

        #endregion

        #region ITreeGrowthEntity members

        public List<WaterTreeRecordEntity> BeWateredHistory { get; set; }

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
