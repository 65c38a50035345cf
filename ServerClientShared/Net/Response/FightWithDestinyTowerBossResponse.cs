/*
 * Response body for the destiny tower boss fight. It holds a list of item strings with a one-byte
 * count in front, then a layer byte, a pass flag and a fight record. Unpacking appends to the list
 * that the constructor creates. Packing writes the count, the strings and then the rest, filling
 * in a null record.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System.Collections.Generic;
    using ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CFightWithDestinyTowerBoss)]
    public class FightWithDestinyTowerBossResponse : ResponseBodyBase
    {
        private List<string> items;
        private byte layer;
        private bool isPass;
        private Record fightRecord;

        /// <summary>
        /// UnpackResponseBody adds to Items instead of creating a list, so this empty list is what
        /// a newly built instance fills.
        /// </summary>
        public FightWithDestinyTowerBossResponse()
        {
            this.Items = new List<string>();
        }

        public List<string> Items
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

        public byte Layer
        {
            get
            {
                return this.layer;
            }

            set
            {
                this.layer = value;
            }
        }

        public bool IsPass
        {
            get
            {
                return this.isPass;
            }

            set
            {
                this.isPass = value;
            }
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

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // The count is one byte, so a body describes at most 255 item strings.
            var count = reader.ReadByte();
            for (var i = 0; i < count; ++i)
            {
                // Strings are appended to the existing list, so any entries already present stay
                // ahead of those read here.
                this.Items.Add(reader.ReadString());
            }

            this.Layer = reader.ReadByte();
            this.IsPass = reader.ReadBoolean();
            this.FightRecord = PacketUnity.ReadRecord(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // The list's count is cast to byte and written before the strings, matching the read
            // loop.
            writer.Write((byte)this.Items.Count);
            foreach (var item in this.Items)
            {
                writer.Write(item);
            }

            writer.Write(this.Layer);
            writer.Write(this.IsPass);
            // A null record is replaced with a new Record so that the trailing block is always
            // present, and it stays assigned.
            this.FightRecord = this.FightRecord ?? new Record();
            PacketUnity.Write(writer, this.FightRecord);
        }
    }
}
