/*
 * Two plain data classes with no behaviour. FightDaldedorInfo describes one fighter by id, group
 * type, maximum HP, gender flag, level, name, avatar id and a player flag. FightWithPlayerEntity
 * records one fight against another BasePlayerEntity: the result, its duration, the rank before
 * and after, and whether this side attacked. Every value is set by the caller; nothing here
 * derives one field from another.
 */
using System;

using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class FightDaldedorInfo
    {
        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private GroupTypes _groupType;
        public GroupTypes GroupType
        {
            get { return _groupType; }
            set { _groupType = value; }
        }
        /// <summary>
        /// MaxHp is a long, unlike the byte Level, so it can exceed the uint range used elsewhere.
        /// </summary>
        private long _maxHp;
        public long MaxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        private bool _ismale;
        public bool Ismale
        {
            get { return _ismale; }
            set { _ismale = value; }
        }

        private byte _level;
        public byte Level
        {
            get { return _level; }
            set { _level = value;}
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _avatarId;
        public string AvatarId
        {
            get { return _avatarId; }
            set { _avatarId = value; }
        }

        /// <summary>
        /// A stored flag only; nothing in this class derives it from Id or GroupType.
        /// </summary>
        private bool _isPlayer;
        public bool IsPlayer
        {
            get { return _isPlayer; }
            set { _isPlayer = value; }
        }
    }

    public class FightWithPlayerEntity  
    {
        private BasePlayerEntity _enemy;
        public BasePlayerEntity Enemy
        {
            get { return _enemy; }
            set { _enemy = value; }
        }

        private bool _isWin;
        public bool IsWin
        {
            get { return _isWin; }
            set { _isWin = value; }
        }

        private TimeSpan _time;
        public TimeSpan Time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// PreviousRank and CurrentRank are stored independently; no rank change is computed here,
        /// so callers compare them themselves.
        /// </summary>
        private int _previousRank;
        public int PreviousRank
        {
            get { return _previousRank; }
            set { _previousRank = value; }
        }


        private int _currentRank;
        public int CurrentRank
        {
            get { return _currentRank; }
            set { _currentRank = value; }
        }

        private bool _isAttacker;
        public bool IsAttacker
        {
            get { return _isAttacker; }
            set { _isAttacker = value; }
        }

        /// <summary>
        /// Returns an instance with every field at its default: Enemy null, IsWin and IsAttacker
        /// false, Time TimeSpan.Zero and both ranks 0, so Enemy must be set before it is read.
        /// </summary>
        public static FightWithPlayerEntity CreateForNet()
        {
            return new FightWithPlayerEntity();
        }
    }
}
