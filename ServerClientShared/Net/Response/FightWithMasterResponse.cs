/*
 * Response body for a fight with a master. It holds a fight record, experience and cash as 32-bit
 * values, gold as a 64-bit value, an item block and a new monster id string. PackResponseBody
 * replaces a null record or null items with empty instances and writes the fields in the same
 * order that UnpackResponseBody reads them.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CFightWithMaster)]
    public class FightWithMasterResponse : ResponseBodyBase
    {
        private Record fightRecord;
        private uint addExp;
        private uint addRealMoney;
        private ulong addGameMoney;
        private AddItems addItems;
        /// <summary>
        /// The monster id is the final string in the body.
        /// </summary>
        private string newMonsterId;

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

        public uint AddRealMoney
        {
            get
            {
                return this.addRealMoney;
            }

            set
            {
                this.addRealMoney = value;
            }
        }

        public ulong AddGameMoney
        {
            get
            {
                return this.addGameMoney;
            }
            set
            {
                this.addGameMoney = value;
            }
        }

        public AddItems AddItems
        {
            get
            {
                return this.addItems;
            }
            set
            {
                this.addItems = value;
            }
        }

        public string NewMonsterId
        {
            get
            {
                return this.newMonsterId;
            }

            set
            {
                this.newMonsterId = value;
            }
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // The record comes first in this body, ahead of every scalar.
            this.FightRecord = PacketUnity.ReadRecord(reader);
            this.AddExp = reader.ReadUInt32();
            this.AddRealMoney = reader.ReadUInt32();
            // Gold is read as 64 bits, unlike experience and cash, which are 32 bits, so the three
            // widths must match the writes one for one.
            this.AddGameMoney = reader.ReadUInt64();
            this.AddItems = PacketUnity.ReadAddItems(reader);
            // The id is read last, after the item block.
            this.NewMonsterId = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // A null record becomes a new Record before it is written, and the new instance stays
            // assigned.
            this.FightRecord = this.FightRecord ?? new Record();
            PacketUnity.Write(writer, this.FightRecord);
            writer.Write(this.AddExp);
            writer.Write(this.AddRealMoney);
            writer.Write(this.AddGameMoney);
            // A null item block becomes an empty AddItems so that the reader still finds one.
            this.AddItems = this.AddItems ?? new AddItems();
            PacketUnity.Write(writer, this.AddItems);
            // The id is written last, matching the final ReadString.
            writer.Write(this.NewMonsterId);
        }
    }
}
