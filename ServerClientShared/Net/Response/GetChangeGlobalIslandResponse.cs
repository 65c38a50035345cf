/*
 * Sends the global island state: islands keyed by a byte, daldedors keyed by Guid, and a history
 * list. The constructor leaves all three collections null. Unpack builds new ones, and Pack
 * substitutes empty ones for null, so neither side needs them set beforehand. Islands and
 * daldedors use one-byte counts, while the history uses a 32-bit count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetChangeGlobalIsland)]
    public class GetChangeGlobalIslandResponse : ResponseBodyBase
    {
        public GetChangeGlobalIslandResponse()
        {

        }

        public Dictionary<byte, GlobalIslandEntity> GlobalIslandEntities { get; set; }
        public Dictionary<Guid,DaldedorEntity> AllDaldedorsInGlobalIsland { get; set; }

        public List<GlobalIslandHistory> GlobalIslandHistories { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {

            var count = reader.ReadByte();
            GlobalIslandEntities = new Dictionary<byte, GlobalIslandEntity>();
            for (var i = 0; i < count; i++)
            {
                // Each island entry is its byte key followed by the entity. Dictionary.Add throws
                // if a key repeats in the stream.
                GlobalIslandEntities.Add(reader.ReadByte(), PacketUnity.ReadGlobalIslandEntity(reader));
            }
            count = reader.ReadByte();
            AllDaldedorsInGlobalIsland = new Dictionary<Guid, DaldedorEntity>();
            for (var j = 0; j < count; j++)
            {
                // Each daldedor entry puts the Guid key before the entity, mirroring Pack.
                AllDaldedorsInGlobalIsland.Add(reader.ReadGuid(), PacketUnity.ReadDaldedorEntity(reader));
            }

            // The history count is a 32-bit integer, so this list is not held to 255 entries the
            // way the two dictionaries are.
            var globalIslandHistoryCount = reader.ReadInt32();
            GlobalIslandHistories = new List<GlobalIslandHistory>();
            for (var i = 0; i < globalIslandHistoryCount; i++)
            {
                GlobalIslandHistories.Add(PacketUnity.ReadGlobalIslandHistory(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Replacing null with an empty dictionary writes a zero count and leaves the property
            // non-null afterwards.
            GlobalIslandEntities = GlobalIslandEntities ?? new Dictionary<byte, GlobalIslandEntity>();
            // At most 255 islands and 255 daldedors fit their one-byte counts.
            writer.Write((byte)GlobalIslandEntities.Count);
            foreach (var kv in GlobalIslandEntities)
            {
                writer.Write(kv.Key);
                PacketUnity.Write(writer, kv.Value);
            }

            AllDaldedorsInGlobalIsland = AllDaldedorsInGlobalIsland ?? new Dictionary<Guid, DaldedorEntity>();
            writer.Write((byte)AllDaldedorsInGlobalIsland.Count);
            foreach (var kv in AllDaldedorsInGlobalIsland)
            {              
                writer.Write(kv.Key);
                PacketUnity.Write(writer, kv.Value);
            }
            GlobalIslandHistories = GlobalIslandHistories ?? new List<GlobalIslandHistory>();
            // There is no byte cast here: the int count pairs with the ReadInt32 in Unpack.
            writer.Write(GlobalIslandHistories.Count);
            foreach (var globalIslandHistory in GlobalIslandHistories)
            {
                PacketUnity.Write(writer, globalIslandHistory);
            }
        }
    }
}
