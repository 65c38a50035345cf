/*
 * Client wrapper over TreeEntity. FromServer stores the entity, and every member forwards to it,
 * so watering, stealing and ripeness values are read from and written to that one object. Two
 * kinds of record are exposed: the lists BeWateredHistory and BeStolenHistory, each with a Clear
 * method, and the Guid-keyed dictionaries WaterHistory and StealHistory, which are filled through
 * AddWaterHistory and AddStealHistory. How adds and clears affect each other is decided by
 * TreeEntity.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Tree : IBaseTreeEntity
    {
	    private TreeEntity _sharedTreeEntity;

	    /// <summary>
	    /// Private, so _sharedTreeEntity is set only by FromServer's object initializer.
	    /// </summary>
	    private Tree()
	    {
	    }

	    public static Tree FromServer(TreeEntity serverEntity)
	    {
		    return new Tree {_sharedTreeEntity = serverEntity};
	    }

	    public bool IsClientEntity
	    {
		    get { return true; }
	    }

	    public ulong UniqueTreeId
        {
            get { return _sharedTreeEntity.UniqueTreeId; }
            set { _sharedTreeEntity.UniqueTreeId = value; }
        }

        public List<WaterTreeRecordEntity> BeWateredHistory
        {
            get { return _sharedTreeEntity.BeWateredHistory; }
            set { _sharedTreeEntity.BeWateredHistory = value; }
        }

        public void ClearBeWateredHistory()
        {
            _sharedTreeEntity.ClearBeWateredHistory();
        }

	    public List<StealBerryRecordEntity> BeStolenHistory
        {
            get { return _sharedTreeEntity.BeStolenHistory; }
            set { _sharedTreeEntity.BeStolenHistory = value; }
        }

        public void ClearBeStolenHistory()
        {
            _sharedTreeEntity.ClearBeStolenHistory();
        }

        public Guid Id
        {
            get { return _sharedTreeEntity.Id; }
            set { _sharedTreeEntity.Id = value; }
        }

        public bool IsRipe
        {
            get { return _sharedTreeEntity.IsRipe; }
            set { _sharedTreeEntity.IsRipe = value; }
        }

        /// <summary>
        /// Read-only here; there is no setter, and the value comes from the entity's PlayerLevel.
        /// </summary>
        public byte playerLevel
        {
            get { return _sharedTreeEntity.PlayerLevel; }
        }

        public Dictionary<Guid, WaterTreeEntity> WaterHistory
        {
            get { return _sharedTreeEntity.WaterHistory; }
            set { _sharedTreeEntity.WaterHistory = value; }
        }

        /// <summary>
        /// Arguments pass through unchanged; any handling of a repeated friend id belongs to
        /// TreeEntity.
        /// </summary>
        public void AddWaterHistory(Guid friendId, ulong treeId, DateTime time)
        {
            _sharedTreeEntity.AddWaterHistory(friendId, treeId, time);
        }

        public Dictionary<Guid, StealBerryEntity> StealHistory
        {
            get { return _sharedTreeEntity.StealHistory; }
            set { _sharedTreeEntity.StealHistory = value; }
        }

        /// <summary>
        /// Same as AddWaterHistory, with the byte count passed along unchanged.
        /// </summary>
        public void AddStealHistory(Guid friendId, ulong treeId, DateTime time, byte count)
        {
            _sharedTreeEntity.AddStealHistory(friendId, treeId, time, count);
        }

        public DateTime LastStealTime
        {
            get { return _sharedTreeEntity.LastStealTime; }
            set { _sharedTreeEntity.LastStealTime = value; }
        }

        /// <summary>
        /// As a byte, the count ranges from 0 to 255.
        /// </summary>
        public byte TodayStealCount
        {
            get { return _sharedTreeEntity.TodayStealCount; }
            set { _sharedTreeEntity.TodayStealCount = value; }
        }

        /// <summary>
        /// Stored separately from IsRipe; this wrapper does not keep the two in step.
        /// </summary>
        public TimeSpan RemainRipeTime
        {
            get { return _sharedTreeEntity.RemainRipeTime; }
            set { _sharedTreeEntity.RemainRipeTime = value; }
        }
    }
}
