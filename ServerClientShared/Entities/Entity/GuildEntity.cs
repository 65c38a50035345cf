/*
 * Holds a guild record as plain properties: two identifiers (a Guid Id and a ulong GuildULongId),
 * name, title, level, member count, force type, president, a join fight-point limit and total
 * contribution. CreateForNet presets PresidentId to Guid.Empty and Title to an empty string and
 * leaves the rest at defaults. IsClientEntity is false for every instance.
 */
using System;

using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class GuildEntity : IEntity, IGuildEntity
    {
        private Guid _presidentId;
        public Guid PresidentId
        {
            get { return _presidentId; }
            set { this._presidentId = value; }
        }

        private uint _joinInFightPointLimit;
        public uint JoinInFightPointLimit
        {
            get { return _joinInFightPointLimit; }
            set { this._joinInFightPointLimit = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Id and GuildULongId are stored separately; nothing here keeps them in step.
        /// </summary>
        private ulong _guildULongId;
        public ulong GuildULongId
        {
            get { return _guildULongId; }
            set { _guildULongId = value; }
        }

        private ForceType _forceType;
        public ForceType ForceType
        {
            get { return _forceType; }
            set { _forceType = value; }
        }

        private Guid _id;
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private byte _level;
        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private ushort _memberCount;
        public ushort MemberCount
        {
            get { return _memberCount; }
            set { _memberCount = value; }
        }

        /// <summary>
        /// Has no setter and no assignment in the class, so every instance reports false.
        /// </summary>
        private bool _isClientEntity = false;
        public bool IsClientEntity
        {
            get { return _isClientEntity; }
        }

        private ulong _totalContribution;
        public ulong TotalContribution
        {
            get { return _totalContribution; }
            set { _totalContribution = value; }
        }

        /// <summary>
        /// Name is left null while Title is set to string.Empty, so code reading Name on a fresh
        /// entity must handle null; Level, MemberCount, TotalContribution and JoinInFightPointLimit
        /// start at 0.
        /// </summary>
        public static GuildEntity CreateForNet()
        {
            var entity = new GuildEntity();
            entity.PresidentId = Guid.Empty;
            entity.Title = string.Empty;
            return entity;
        }
    }
}
