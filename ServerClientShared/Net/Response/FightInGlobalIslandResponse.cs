/*
 * Response body shared by the rob, attack and revenge island commands. It carries experience, map
 * number, an attack flag and action-point state with two times. After those come a fight record,
 * an item block, the island entity, and a Guid-keyed map of daldedors. PackResponseBody writes in
 * exactly the order UnpackResponseBody reads. It first swaps each null composite member for an
 * empty or net-created instance, so the reader always finds every block. The map goes on the wire
 * as a one-byte count followed by key and entity pairs.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using ServerClientShared.Entities.Entity;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One class is registered for three command codes, so a layout change here alters the
    /// responses of all three.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CRobGlobalIsland,CommandCodes.CAttackGlobalIsland,CommandCodes.CRevengeIsland)]
    public class FightInGlobalIslandResponse : ResponseBodyBase
    {
        private uint addExp;
        private byte mapNumber;
        private bool isAttack;
        private byte actionPoint;
        private byte vipBuyActionPointCount;
        /// <summary>
        /// The two DateTime values go through the serializer's own DateTime read and write, so
        /// their encoding is set there.
        /// </summary>
        private DateTime actionRecoveryTime;
        private DateTime vipLastBuyTime;
        private AddItems items;
        private Record record;
        private GlobalIslandEntity globalIslandEntity;
        /// <summary>
        /// Daldedors are keyed by Guid; UnpackResponseBody always builds a fresh dictionary, so
        /// entries held before unpacking are discarded.
        /// </summary>
        private Dictionary<Guid, DaldedorEntity> allDaldedorsInGlobalIsland;
        public uint AddExp
        {
            get
            {
                return this.addExp;
            }

            set
            {
                this.addExp = value;
            }
        }

        public byte MapNumber
        {
            get
            {
                return this.mapNumber;
            }

            set
            {
                this.mapNumber = value;
            }
        }

        public bool IsAttack
        {
            get
            {
                return this.isAttack;
            }

            set
            {
                this.isAttack = value;
            }
        }

        public byte ActionPoint
        {
            get
            {
                return this.actionPoint;
            }

            set
            {
                this.actionPoint = value;
            }
        }

        public byte VipBuyActionPointCount
        {
            get
            {
                return this.vipBuyActionPointCount;
            }
            set
            {
                this.vipBuyActionPointCount = value;
            }

        }

        public DateTime ActionRecoveryTime
        {
            get
            {
                return this.actionRecoveryTime;
            }

            set
            {
                this.actionRecoveryTime = value;
            }
        }

        public DateTime VipLastBuyTime
        {
            get
            {
                return this.vipLastBuyTime;
            }

            set
            {
                this.vipLastBuyTime = value;
            }
        }

        public Record FightRecord
        {
            get
            {
                return this.record;
            }

            set
            {
                this.record = value;
            }
        }

        public AddItems Items
        {
            get
            {
                return this.items;
            }

            set
            {
                this.items = value;
            }
        }

        public GlobalIslandEntity GlobalIslandEntity
        {
            get
            {
                return this.globalIslandEntity;
            }

            set
            {
                this.globalIslandEntity = value;
            }
        }

        public Dictionary<Guid, DaldedorEntity> AllDaldedorsInGlobalIsland
        {
            get
            {
                return this.allDaldedorsInGlobalIsland;
            }

            set
            {
                this.allDaldedorsInGlobalIsland = value;
            }
        }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.AddExp = reader.ReadUInt32();
            this.MapNumber = reader.ReadByte();
            this.IsAttack = reader.ReadBoolean();
            this.ActionPoint = reader.ReadByte();
            this.VipBuyActionPointCount = reader.ReadByte();
            // The two times are read back to back, recovery time first, matching the write order.
            this.ActionRecoveryTime = reader.ReadDateTime();
            this.VipLastBuyTime = reader.ReadDateTime();
            // The record, the items and the island entity come through PacketUnity helpers in this
            // fixed order, which PackResponseBody mirrors.
            this.FightRecord = PacketUnity.ReadRecord(reader);
            this.Items = PacketUnity.ReadAddItems(reader);
            this.GlobalIslandEntity = PacketUnity.ReadGlobalIslandEntity(reader);
            // The daldedor count is a single byte, so at most 255 entries can be described.
            // Dictionary.Add throws on a repeated Guid, so a body with a duplicate key fails to
            // unpack.
            var count = reader.ReadByte();
            this.AllDaldedorsInGlobalIsland = new Dictionary<Guid, DaldedorEntity>();
            for (var i = 0; i < count; ++i)
            {
                // C# evaluates arguments left to right, so the Guid key is consumed from the
                // stream before the entity that follows it.
                this.AllDaldedorsInGlobalIsland.Add(reader.ReadGuid(), PacketUnity.ReadDaldedorEntity(reader));
            }
        }
        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.AddExp);
            writer.Write(this.MapNumber);
            writer.Write(this.IsAttack);
            writer.Write(this.ActionPoint);
            writer.Write(this.VipBuyActionPointCount);
            writer.Write(this.ActionRecoveryTime);
            writer.Write(this.VipLastBuyTime);
            // A null record is replaced with a new Record so that the reader still finds a block;
            // the new instance stays assigned.
            this.FightRecord = this.FightRecord ?? new Record();
            PacketUnity.Write(writer, this.FightRecord);
            this.Items = this.Items ?? new AddItems();
            PacketUnity.Write(writer, this.Items);
            // When no island entity is set, GlobalIslandEntity.CreateForNet supplies one rather
            // than a plain constructor.
            this.GlobalIslandEntity = this.GlobalIslandEntity ?? GlobalIslandEntity.CreateForNet();
            PacketUnity.Write(writer, this.GlobalIslandEntity);
            // A null map becomes empty, so a count of zero is written and the reader's loop runs
            // no times.
            this.AllDaldedorsInGlobalIsland = this.AllDaldedorsInGlobalIsland ?? new Dictionary<Guid, DaldedorEntity>();
            // The count is cast to byte, and each entry then follows as a Guid key and a daldedor
            // entity, matching the read loop.
            writer.Write((byte)this.AllDaldedorsInGlobalIsland.Count);
            foreach (var pair in this.AllDaldedorsInGlobalIsland)
            {
                writer.Write(pair.Key);
                PacketUnity.Write(writer, pair.Value);
            }
        }
    }
}
