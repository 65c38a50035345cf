/*
 * Presents a guild to the client as a thin view over a shared guild entity that FromServer
 * attaches. Every property, IsClientEntity included, reads and writes that entity directly, so the
 * wrapper keeps no state of its own. Writes run no checks and raise no events; they only change
 * the attached entity.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Guild : IGuildEntity
    {
        /// <summary>
        /// Null for instances built with the public constructor; only FromServer sets it, otherwise
        /// every property throws.
        /// </summary>
        private Entity.GuildEntity _sharedEntity;

        public Guild()
        {
        }

        public bool IsClientEntity
        {
            // Unlike the other wrappers, this is read from the shared entity rather than fixed to
            // true.
            get { return _sharedEntity.IsClientEntity; }
        }

        public Guid PresidentId
        {
            get { return _sharedEntity.PresidentId; }
            set { _sharedEntity.PresidentId = value; }
        }

        public ulong TotalContribution
        {
            get { return _sharedEntity.TotalContribution; }
            set { _sharedEntity.TotalContribution = value; }
        }

        public uint JoinInFightPointLimit
        {
            get { return _sharedEntity.JoinInFightPointLimit; }
            set { _sharedEntity.JoinInFightPointLimit = value; }
        }

        public string Title
        {
            get { return _sharedEntity.Title; }
            set { _sharedEntity.Title = value; }
        }

        /// <summary>
        /// A Guid Id and a numeric GuildULongId sit side by side; neither setter keeps the other in
        /// step, so callers changing one must update the other themselves.
        /// </summary>
        public Guid Id
        {
            get { return _sharedEntity.Id; }
            set { _sharedEntity.Id = value; }
        }

        public ulong GuildULongId
        {
            get { return _sharedEntity.GuildULongId; }
            set { _sharedEntity.GuildULongId = value; }
        }

        public ForceType ForceType
        {
            get { return _sharedEntity.ForceType; }
            set { _sharedEntity.ForceType = value; }
        }

        /// <summary>
        /// Stored as a byte, so Level ranges from 0 to 255 and wraps if raised past that without a
        /// bound.
        /// </summary>
        public byte Level
        {
            get { return _sharedEntity.Level; }
            set { _sharedEntity.Level = value; }
        }

        public string Name
        {
            get { return _sharedEntity.Name; }
            set { _sharedEntity.Name = value; }
        }

        /// <summary>
        /// A ushort holding 0 to 65535; nothing here compares it against any member limit.
        /// </summary>
        public ushort MemberCount
        {
            get { return _sharedEntity.MemberCount; }
            set { _sharedEntity.MemberCount = value; }
        }

        /// <summary>
        /// Takes the entity without a null check, so a null argument yields a Guild whose members
        /// throw when read.
        /// </summary>
        public static Guild FromServer(Entity.GuildEntity entity)
        {
            return new Guild
            {
                _sharedEntity = entity
            };
        }
    }
}
