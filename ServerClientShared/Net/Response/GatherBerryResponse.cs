/*
 * Reports a berry gathering result: the game money total and the amount it increased, both 64-bit,
 * then a one-byte count of pairs. Each pair is a berry id and a 16-bit amount. AddBerry lets the
 * producer accumulate berries before packing, so each id appears once on the wire.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGatherBerry)]
    public class GatherBerryResponse : ResponseBodyBase
    {
        public GatherBerryResponse()
        {
            Berries = new Dictionary<string, short>();
        }
        public Dictionary<String, short> Berries { get; set; }
        public ulong GameMoney { get; set; }
        public ulong IncreasedGameMoney { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            GameMoney = reader.ReadUInt64();
            IncreasedGameMoney = reader.ReadUInt64();
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                // Dictionary.Add throws if an id repeats in the stream. Pack writes each id only
                // once because dictionary keys are unique.
                Berries.Add(reader.ReadString(), reader.ReadInt16());
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(GameMoney);
            writer.Write(IncreasedGameMoney);
            writer.Write((byte)Berries.Count);
            foreach (var kv in Berries)
            {
                writer.Write(kv.Key);
                writer.Write(kv.Value);
            }
        }

        /// <summary>
        /// Merges amounts per id: adding 3 and then 2 for the same id stores 5.
        /// </summary>
        public void AddBerry(string berryId, short count)
        {
            if (Berries.ContainsKey(berryId))
                Berries[berryId] += count;
            else
                Berries.Add(berryId, count);
        }
    }
}
