/*
 * Carries the reply to the island-map unlock command: unlock and treasure details, the money used,
 * and three collections of changed private islands, global island entities keyed by a byte, and
 * Daldedor entities keyed by Guid. Pack and unpack walk the same fixed order: scalars first, then
 * each collection as a one-byte count followed by its entries. Any field added or moved must
 * change both methods together. Pack swaps null collections for empty ones, and unpack always
 * builds fresh collections, so a decoded reply never holds null collections.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CUnlockIslandMap)]
    public class UnlockIslandMapResponse : ResponseBodyBase
    {
        public UnlockIslandMapResponse()
        {

        }

        public byte UnlockId { get; set; }
        public DateTime TreasureShowTime { get; set; }
        public DateTime TreasureDiggingTime { get; set; }
        public byte TreasureMapNumber { get; set; }
        public string TreasureId { get; set; }
        public uint UseGameMoney { get; set; }
        public List<PrivateIsland> ChangePrivateIslands { get; set; }
        public Dictionary<byte, GlobalIslandEntity> GlobalIslandEntities { get; set; }
        public Dictionary<Guid, DaldedorEntity> AllDaldedorsInGlobalIsland { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Fields are read in exactly the order PackResponseBody writes them, because the
            // stream carries no field tags and one mismatch shifts every later read.
            this.UnlockId = reader.ReadByte();
            this.TreasureShowTime = reader.ReadDateTime();
            this.TreasureDiggingTime = reader.ReadDateTime();
            this.TreasureMapNumber = reader.ReadByte();
            this.TreasureId = reader.ReadString();
            this.UseGameMoney = reader.ReadUInt32();
            var pisCount = reader.ReadByte();
            this.ChangePrivateIslands = new List<PrivateIsland>();
            for (int i = 0; i < pisCount; i++)
            {
                ChangePrivateIslands.Add(PacketUnity.ReadPrivateIsland(reader));
            }
            var gieCount = reader.ReadByte();
            this.GlobalIslandEntities = new Dictionary<byte, GlobalIslandEntity>();
            for (int i = 0; i < gieCount; i++)
            {
                // Arguments are evaluated left to right, so the byte key is read before its
                // entity, matching the pack order; a repeated key in the stream makes Add throw.
                GlobalIslandEntities.Add(reader.ReadByte(), PacketUnity.ReadGlobalIslandEntity(reader));
            }
            var apgiCounts = reader.ReadByte();
            this.AllDaldedorsInGlobalIsland = new Dictionary<Guid, DaldedorEntity>();
            for (int i = 0; i < apgiCounts; i++)
            {
                AllDaldedorsInGlobalIsland.Add(reader.ReadGuid(), PacketUnity.ReadDaldedorEntity(reader));
            }

        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.UnlockId);
            writer.Write(this.TreasureShowTime);
            writer.Write(this.TreasureDiggingTime);
            writer.Write(this.TreasureMapNumber);
            writer.Write(this.TreasureId);
            writer.Write(this.UseGameMoney);
            // Each count goes out as one byte, so each collection needs at most 255 entries for
            // unpack to read them all back.
            this.ChangePrivateIslands = this.ChangePrivateIslands ?? new List<PrivateIsland>();
            writer.Write((byte)this.ChangePrivateIslands.Count);
            foreach (var pi in ChangePrivateIslands)
            {
                PacketUnity.Write(writer, pi);
            }
            this.GlobalIslandEntities = this.GlobalIslandEntities ?? new Dictionary<byte, GlobalIslandEntity>();
            writer.Write((byte)this.GlobalIslandEntities.Count);
            foreach (var gie in this.GlobalIslandEntities)
            {
                writer.Write(gie.Key);
                PacketUnity.Write(writer, gie.Value);
            }
            this.AllDaldedorsInGlobalIsland = this.AllDaldedorsInGlobalIsland ?? new Dictionary<Guid, DaldedorEntity>();
            writer.Write((byte)this.AllDaldedorsInGlobalIsland.Count);
            foreach (var apgi in this.AllDaldedorsInGlobalIsland)
            {
                writer.Write(apgi.Key);
                PacketUnity.Write(writer, apgi.Value);
            }
        }

    }
}
