/*
 * Wraps a shared BasePlayerEntity in a client-side object that implements the same player
 * interface. FromServer is the only way to build one outside a subclass, and it keeps a reference
 * to the given entity instead of copying its fields. After that, every property get or set reads
 * or writes that same entity, so other holders of the entity see each change at once. IsOnline and
 * TotalFightPoint are also answered by the entity itself. Equality looks only at Id, so any
 * IBasePlayerEntity with the same Id counts as the same player.
 */
using System;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// Client wrapper for another player's profile; two players are equal when their Ids match.
    /// </summary>
    public class BasePlayer : IBasePlayerEntity, IEquatable<IBasePlayerEntity>
    {
        /// <summary>
        /// Set only by FromServer; a null entity makes every member throw.
        /// </summary>
        private BasePlayerEntity _sharedBasePlayerEntity;

        #region Constructors
        /// <summary>
        /// Being protected, this constructor cannot be called with new from outside, so callers
        /// have to go through FromServer; subclasses can still call it.
        /// </summary>
        protected BasePlayer()
        { }

        /// <summary>
        /// Wraps serverEntity as it is, so setters change the server entity directly.
        /// </summary>
        public static BasePlayer FromServer(BasePlayerEntity serverEntity)
        {
            // The object initializer sets the private field straight after the empty constructor
            // runs, which is allowed because the initializer is inside the class.
            return new BasePlayer
            {
                _sharedBasePlayerEntity = serverEntity,
            };
        }
        #endregion

        #region Implementations of IEnity

        public bool IsClientEntity
        {
            // This is a constant true for every instance, whatever the wrapped entity holds.
            get { return true; }
        }

        #endregion

        #region Implementations of IBasePlayerEntity

        public Guid Id
        {
            // Id is the only value Equals compares, so setting a new Id here changes which players
            // this one is equal to.
            get { return _sharedBasePlayerEntity.Id; }
            set { _sharedBasePlayerEntity.Id = value; }
        }

        public bool IsMale
        {
            get { return _sharedBasePlayerEntity.IsMale; }
            set { _sharedBasePlayerEntity.IsMale = value; }
        }

        public string TemplateId
        {
            get { return _sharedBasePlayerEntity.TemplateId; }
            set { _sharedBasePlayerEntity.TemplateId = value; }
        }

        public string Name
        {
            get { return _sharedBasePlayerEntity.Name; }
            set { _sharedBasePlayerEntity.Name = value; }
        }

        /// <summary>
        /// Level is a byte, so it holds only values from 0 to 255.
        /// </summary>
        public byte Level
        {
            get { return _sharedBasePlayerEntity.Level; }
            set { _sharedBasePlayerEntity.Level = value; }
        }

        public uint Exp
        {
            get { return _sharedBasePlayerEntity.Exp; }
            set { _sharedBasePlayerEntity.Exp = value; }
        }

        public byte VipLevel
        {
            get { return _sharedBasePlayerEntity.VipLevel; }
            set { _sharedBasePlayerEntity.VipLevel = value; }
        }

        public string AvatarIconId
        {
            get { return _sharedBasePlayerEntity.AvatarIconId; }
            set { _sharedBasePlayerEntity.AvatarIconId = value; }
        }

        public DateTime UploadAvatarTime
        {
            get { return _sharedBasePlayerEntity.UploadAvatarTime; }
            set { _sharedBasePlayerEntity.UploadAvatarTime = value; }
        }

        public string Title
        {
            get { return _sharedBasePlayerEntity.Title; }
            set { _sharedBasePlayerEntity.Title = value; }
        }

        public uint FightPoint
        {
            get { return _sharedBasePlayerEntity.FightPoint; }
            set { _sharedBasePlayerEntity.FightPoint = value; }
        }

        public uint DaldedorCount
        {
            get { return _sharedBasePlayerEntity.DaldedorCount; }
            set { _sharedBasePlayerEntity.DaldedorCount = value; }
        }

        public uint GalleryDaldedorCount
        {
            get { return _sharedBasePlayerEntity.GalleryDaldedorCount; }
            set { _sharedBasePlayerEntity.GalleryDaldedorCount = value; }
        }

        /// <summary>
        /// This is an int, unlike the unsigned fight point and count fields around it, and it is
        /// passed through without any range check.
        /// </summary>
        public int ArenaRank
        {
            get { return _sharedBasePlayerEntity.ArenaRank; }
            set { _sharedBasePlayerEntity.ArenaRank = value; }
        }

        public DateTime LastActiveTime
        {
            get { return _sharedBasePlayerEntity.LastActiveTime; }
            set { _sharedBasePlayerEntity.LastActiveTime = value; }
        }
         
        /// <summary>
        /// Online status comes from the entity's own rule, measured against the given server time
        /// rather than the device clock.
        /// </summary>
        public bool IsOnline(DateTime serverTime)
        {         
            // Nothing is cached here, so each call asks the entity again, and the answer can
            // differ between calls as the caller passes a later serverTime.
            return _sharedBasePlayerEntity.IsOnline(serverTime);
        }

        public int FriendCount
        {
            get { return _sharedBasePlayerEntity.FriendCount; }
            set { _sharedBasePlayerEntity.FriendCount = value; }
        }

        public uint PlayerFightPoint
        {
            get { return _sharedBasePlayerEntity.PlayerFightPoint; }
            set { _sharedBasePlayerEntity.PlayerFightPoint = value; }
        }

        /// <summary>
        /// Read-only here; it is worked out by the server entity.
        /// </summary>
        public uint TotalFightPoint
        {
            // There is no setter, so code holding a BasePlayer cannot assign this value, and each
            // read returns whatever the entity reports at that moment.
            get { return _sharedBasePlayerEntity.TotalFightPoint; }

        }

        /// <summary>
        /// 玩家历史上最大的战力值，在匹配等级中用到
        /// </summary>
        public uint MaxTotalFightPoint
        {
            // The setter stores any value as given; nothing in this class compares it with
            // TotalFightPoint.
            get { return _sharedBasePlayerEntity.MaxTotalFightPoint; }
            set { _sharedBasePlayerEntity.MaxTotalFightPoint = value; }
        }

        public Guid GuildId
        {
            get { return _sharedBasePlayerEntity.GuildId; }
            set { _sharedBasePlayerEntity.GuildId = value; }
        }

        public string GuildName
        {
            get { return _sharedBasePlayerEntity.GuildName; }
            set { _sharedBasePlayerEntity.GuildName = value; }
        }

        /// <summary>
        /// GuildUlongId and GuildId are separate values on the entity, so setting one of them
        /// leaves the other unchanged.
        /// </summary>
        public ulong GuildUlongId
        {
            get { return _sharedBasePlayerEntity.GuildUlongId; }
            set { _sharedBasePlayerEntity.GuildUlongId = value; }
        }

        /// <summary>
        /// Current and lifetime contribution are stored separately, and updating one here does not
        /// touch the other.
        /// </summary>
        public ulong GuildContribution
        {
            get { return _sharedBasePlayerEntity.GuildContribution; }
            set { _sharedBasePlayerEntity.GuildContribution = value; }
        }

        public ulong TotalGuildContributionOfHistory
        {
            get { return _sharedBasePlayerEntity.TotalGuildContributionOfHistory; }
            set { _sharedBasePlayerEntity.TotalGuildContributionOfHistory = value; }
        }

        /// <summary>
        /// Passes straight to the server entity's Num value.
        /// </summary>
        public uint Num
        {
            get { return _sharedBasePlayerEntity.Num; }
            set { _sharedBasePlayerEntity.Num = value; }
        }

        #endregion

        #region Implementation of IEquatable<IBasePlayerEntity>
        /// <summary>
        /// Only Id is compared; name, level and every other field are ignored.
        /// </summary>
        public bool Equals(IBasePlayerEntity other)
        {
            // A null other is never equal to this player.
            if (other == null) return false;
            // The Id is read through the interface, so any IBasePlayerEntity can match, not only
            // another BasePlayer. For example, two wrappers around different entities that share
            // an Id but have the names "A" and "B" compare as equal.
            return other.Id == this.Id;
        }
        #endregion
    }
}
