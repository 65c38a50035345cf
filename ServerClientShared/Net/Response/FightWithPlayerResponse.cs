/*
 * Response body for a fight against another player. It holds a signed rank, honor, gold and the
 * gold gained, experience and the experience gained, and level and the levels gained. After these
 * come a Guid-keyed map of enemy players and the fight record, which here is written last.
 * UnpackResponseBody adds into the map that the constructor creates. PackResponseBody writes the
 * map as a one-byte count followed by key and entity pairs.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System;
    using System.Collections.Generic;
    using ServerClientShared.Entities;
    using ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CFightWithPlayer)]
    public class FightWithPlayerResponse : ResponseBodyBase
    {
        private Record fightRecord;
        /// <summary>
        /// Rank is a signed 32-bit value, read with ReadInt32 and written with the int overload.
        /// </summary>
        private int rank;
        private uint honor;
        private ulong gameMoney;
        /// <summary>
        /// Gold gained is 64 bits like the gold total, while the experience pair is 32 bits.
        /// </summary>
        private ulong increaseGameMoney;
        private uint exp;
        private uint increaseExp;
        private byte level;
        private byte increaseLevel;
        /// <summary>
        /// Enemies keyed by Guid; duplicate keys cannot be held.
        /// </summary>
        private Dictionary<Guid, BasePlayerEntity> enemys;

        public FightWithPlayerResponse()
        {
            // UnpackResponseBody adds into Enemys without creating it, so this empty map is what a
            // new instance fills.
            this.Enemys = new Dictionary<Guid, BasePlayerEntity>();
        }

        public Record FightRecord
        {
            get
            {
                return this.fightRecord;
            }

            set
            {
                this.fightRecord = value;
            }
        }

        public int Rank
        {
            get
            {
                return this.rank;
            }

            set
            {
                this.rank = value;
            }
        }

        public uint Honor
        {
            get
            {
                return this.honor;
            }

            set
            {
                this.honor = value;
            }
        }

        public ulong GameMoney
        {
            get
            {
                return this.gameMoney;
            }

            set
            {
                this.gameMoney = value;
            }
        }

        public ulong IncreaseGameMoney
        {
            get
            {
                return this.increaseGameMoney;
            }

            set
            {
                this.increaseGameMoney = value;
            }
        }

        public uint Exp
        {
            get
            {
                return this.exp;
            }

            set
            {
                this.exp = value;
            }
        }

        public uint IncreaseExp
        {
            get
            {
                return this.increaseExp;
            }

            set
            {
                this.increaseExp = value;
            }
        }

        public byte Level
        {
            get
            {
                return this.level;
            }

            set
            {
                this.level = value;
            }
        }

        public byte IncreaseLevel
        {
            get
            {
                return this.increaseLevel;
            }

            set
            {
                this.increaseLevel = value;
            }
        }

        public Dictionary<Guid, BasePlayerEntity> Enemys
        {
            get
            {
                return this.enemys;
            }

            set
            {
                this.enemys = value;
            }
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.Rank = reader.ReadInt32();
            this.Honor = reader.ReadUInt32();
            this.GameMoney = reader.ReadUInt64();
            this.IncreaseGameMoney = reader.ReadUInt64();
            this.Exp = reader.ReadUInt32();
            this.IncreaseExp = reader.ReadUInt32();
            this.Level = reader.ReadByte();
            this.IncreaseLevel = reader.ReadByte();
            // The enemy count is a single byte, so at most 255 enemies are described.
            var count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {
                // The Guid is read before the entity because C# evaluates arguments left to right;
                // Dictionary.Add throws when a key is already in the map.
                this.Enemys.Add(reader.ReadGuid(), PacketUnity.ReadBasePlayerEntity(reader));
            }

            // Unlike the other fight bodies, the record comes after all the other fields.
            this.FightRecord = PacketUnity.ReadRecord(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.Rank);
            writer.Write(this.Honor);
            writer.Write(this.GameMoney);
            writer.Write(this.IncreaseGameMoney);
            writer.Write(this.Exp);
            writer.Write(this.IncreaseExp);
            writer.Write(this.Level);
            writer.Write(this.IncreaseLevel);
            // The count is cast to byte and written before the pairs, matching the read loop.
            writer.Write((byte)this.Enemys.Count);
            foreach (var pair in this.Enemys)
            {
                writer.Write(pair.Key);
                // The cast makes the call bind to the PacketUnity.Write overload that accepts
                // IBasePlayerEntity, which pairs with ReadBasePlayerEntity.
                PacketUnity.Write(writer, (IBasePlayerEntity)pair.Value);
            }

            // A null record becomes a new Record so that the trailing block is always present.
            this.FightRecord = this.FightRecord ?? new Record();
            PacketUnity.Write(writer, this.FightRecord);
        }
    }
}
