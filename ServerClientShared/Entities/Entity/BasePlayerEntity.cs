/*
 * Holds a player's public profile: identity, level and experience, avatar, fight points, arena
 * rank, activity time and guild data. New instances come only from CreateForNet or from
 * FromIBasePlayerEntity, which copies another IBasePlayerEntity field by field into a fresh
 * object. Equality compares Id alone, and IsOnline judges presence by comparing LastActiveTime
 * with a time the caller supplies.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class BasePlayerEntity : IEquatable<IBasePlayerEntity>, IBasePlayerEntity
    {
        /// <summary>
        /// Private, so outside code must use one of the two static factories to get an instance.
        /// </summary>
        private BasePlayerEntity() { }
        private Guid _id;
        private bool _isClientEntity;
        private bool _isMale;
        private string _templateId;
        private string _name;
        private byte _level;
        private uint _exp;
        private byte _vipLevel;
        private string _avatarIconId;
        private DateTime _uploadAvatarTime;
        private string _title;
        private uint _fightPoint;
        private uint _daldedorCount;
        private uint _galleryDaldedorCount;
        private int _arenaRank;
        private DateTime _lastActiveTime;
        /// <summary>
        /// Online means the given server time is at most five minutes after LastActiveTime. For
        /// example, active at 10:00 and checked at 10:05 gives exactly 5 minutes and true, while a
        /// check at 10:06 gives false. A LastActiveTime later than serverTime gives a negative span
        /// and also counts as online.
        /// </summary>
        public bool IsOnline(DateTime serverTime) {
            return serverTime.Subtract(LastActiveTime).TotalMinutes <= 5;
        }
        private int _friendCount;
        private uint _playerFightPoint;
        private Guid _guildId;
        private string _guildName;
        private ulong _guildUlongId;
        private ulong _guildContribution;
        private ulong _totalGuildContributionOfHistory;
        private uint _num;

        public Guid Id { get => _id; set => _id = value; }
        public bool IsClientEntity { get => _isClientEntity; }
        public bool IsMale { get => _isMale; set => _isMale = value; }
        public string TemplateId { get => _templateId; set => _templateId = value; }
        public string Name { get => _name; set => _name = value; }
        public byte Level { get => _level; set => _level = value; }
        public uint Exp { get => _exp; set => _exp = value; }
        public byte VipLevel { get => _vipLevel; set => _vipLevel = value; }
        public string AvatarIconId { get => _avatarIconId; set => _avatarIconId = value; }
        public DateTime UploadAvatarTime { get => _uploadAvatarTime; set => _uploadAvatarTime = value; }
        public string Title { get => _title; set => _title = value; }
        public uint FightPoint { get => _fightPoint; set => _fightPoint = value; }
        public uint DaldedorCount { get => _daldedorCount; set => _daldedorCount = value; }
        public uint GalleryDaldedorCount { get => _galleryDaldedorCount; set => _galleryDaldedorCount = value; }
        public int ArenaRank { get => _arenaRank; set => _arenaRank = value; }
        public DateTime LastActiveTime { get => _lastActiveTime; set => _lastActiveTime = value; }
        public int FriendCount { get => _friendCount; set => _friendCount = value; }

        public uint PlayerFightPoint { get => _playerFightPoint; set => _playerFightPoint = value; }
        /// <summary>
        /// Sum of the two uint fight points; a sum past uint.MaxValue wraps around unless the
        /// project compiles in checked mode.
        /// </summary>
        public uint TotalFightPoint => FightPoint + PlayerFightPoint;

        /// <summary>
        /// Always computes the same sum as TotalFightPoint; the setter discards its value, so
        /// assigning it, as FromIBasePlayerEntity does, changes nothing.
        /// </summary>
        public uint MaxTotalFightPoint { get { return FightPoint + PlayerFightPoint; } set {} }

        public Guid GuildId { get => _guildId; set => _guildId = value; }
        public string GuildName { get => _guildName; set => _guildName = value; }
        public ulong GuildUlongId { get => _guildUlongId; set => _guildUlongId = value; }
        public ulong GuildContribution { get => _guildContribution; set => _guildContribution = value; }
        public ulong TotalGuildContributionOfHistory { get => _totalGuildContributionOfHistory; set => _totalGuildContributionOfHistory = value; }
        public uint Num { get => _num; set => _num = value; }

        public static BasePlayerEntity CreateForNet()
        {
            return new BasePlayerEntity();
        }
        /// <summary>
        /// Makes a detached copy. Entity must not be null, since its members are read without a
        /// check. String members share the same instances, which is harmless because strings are
        /// immutable. IsClientEntity is not copied and stays false.
        /// </summary>
        public static BasePlayerEntity FromIBasePlayerEntity(IBasePlayerEntity entity) {   
            BasePlayerEntity basePlayerEntity = new BasePlayerEntity();
            basePlayerEntity.Id = entity.Id;
            basePlayerEntity.IsMale = entity.IsMale;
            basePlayerEntity.TemplateId = entity.TemplateId;
            basePlayerEntity.Name = entity.Name;
            basePlayerEntity.Level = entity.Level;
            basePlayerEntity.Exp = entity.Exp;
            basePlayerEntity.VipLevel = entity.VipLevel;
            basePlayerEntity.AvatarIconId = entity.AvatarIconId;
            basePlayerEntity.UploadAvatarTime = entity.UploadAvatarTime;
            basePlayerEntity.Title = entity.Title;
            basePlayerEntity.FightPoint = entity.FightPoint;

            basePlayerEntity.DaldedorCount = entity.DaldedorCount;
            basePlayerEntity.GalleryDaldedorCount = entity.GalleryDaldedorCount;
            basePlayerEntity.ArenaRank = entity.ArenaRank;
            basePlayerEntity.LastActiveTime = entity.LastActiveTime;
            basePlayerEntity.FriendCount = entity.FriendCount;
            basePlayerEntity.PlayerFightPoint = entity.PlayerFightPoint;

            basePlayerEntity.GuildId = entity.GuildId;
            basePlayerEntity.GuildName = entity.GuildName;
            basePlayerEntity.GuildUlongId = entity.GuildUlongId;
            basePlayerEntity.GuildContribution = entity.GuildContribution;
            basePlayerEntity.TotalGuildContributionOfHistory = entity.TotalGuildContributionOfHistory;
            basePlayerEntity.Num = entity.Num;
            basePlayerEntity.MaxTotalFightPoint = entity.MaxTotalFightPoint;
            return basePlayerEntity;
        }
        /// <summary>
        /// check equality by id
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(IBasePlayerEntity other)
        {
            // A null other is unequal; otherwise two entities match whenever their Ids match, even
            // if every other field differs.
            if (other == null) return false;
            return other.Id == this.Id;
        }
    }
}
