/*
 * Holds one island record: its id and type id, the player linked to it with name, avatar and
 * level, three timestamps, lost and average fight points, and a set of Daldedor Guids. The private
 * constructor makes CreateForNet the only way to create one from outside, and it guarantees
 * DaldedorIds starts as an empty set. Every other value is set by callers; no member relates the
 * timestamps or points to each other.
 */
using System;

using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;

using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class GlobalIslandEntity : IEntity, IGlobalIsland
    {
        /// <summary>
        /// DaldedorIds starts as an empty set, never null, for objects made by CreateForNet.
        /// </summary>
        private GlobalIslandEntity()
        {
            DaldedorIds = new HashSet<Guid>();
        }

        #region ITransactable 成员
        private bool _isClientEntity = false;
        public bool IsClientEntity { get { return _isClientEntity; } }
        #endregion

        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _playerId;
        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private string _playerName;
        public string PlayerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        private string _avatarId;
        public string AvatarId
        {
            get { return _avatarId; }
            set { _avatarId = value; }
        }
        

        private byte _playerLevel;
        public byte PlayerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }

        private DateTime _lastFightTime;
        public DateTime LastFightTime
        {
            get { return _lastFightTime; }
            set { _lastFightTime = value; }
        }

        /// <summary>
        /// LastFightTime, PlayerFristOccuppyTime and EndTime are independent DateTime values;
        /// nothing here keeps them in any order or in one DateTimeKind.
        /// </summary>
        private DateTime _playerFristOccuppyTime;
        public DateTime PlayerFristOccuppyTime
        {
            get { return _playerFristOccuppyTime; }
            set { _playerFristOccuppyTime = value; }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private int _lostPoint;
        public int LostPoint
        {
            get { return _lostPoint; }
            set { _lostPoint = value; }
        }

        private string _typeId;
        public string TypeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }

        private int _avgFightPoint;
        public int AvgFightPoint
        {
            get { return _avgFightPoint; }
            set { _avgFightPoint = value; }
        }


        /// <summary>
        /// Being a HashSet, adding a Guid already present leaves the set unchanged; the setter
        /// replaces the whole set and accepts null, after which the getter returns null.
        /// </summary>
        private HashSet<Guid> _daldedorIds;
        public HashSet<Guid> DaldedorIds
        {
            get { return _daldedorIds; }
            set { _daldedorIds = value; }
        }


        

        /// <summary>
        /// Apart from the empty DaldedorIds, every field keeps its default: Guid.Empty ids, null
        /// strings, DateTime.MinValue times and zero points.
        /// </summary>
        public static GlobalIslandEntity CreateForNet()
        {
            return new GlobalIslandEntity();
        }
    }
}
