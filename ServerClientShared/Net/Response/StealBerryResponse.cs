/*
 * Reports the result of stealing berries: the steal count, money totals and a map from berry id to
 * amount, which AddBerry builds up before the body is packed.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CStealBerry })]
    public class StealBerryResponse : ResponseBodyBase
    {
        public StealBerryResponse()
        {
            Berries = new Dictionary<string, short>();
        }

        public Dictionary<string, short> Berries { get; set; }
        public byte StealCount { get; set; }
        public ulong GameMoney { get; set; }
        public ulong IncreasedGameMoney { get; set; }
        
        // Fields are read in the order they are written, with the berry map last as a one-byte
        // count followed by id and amount pairs.
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            StealCount = reader.ReadByte();
            GameMoney = reader.ReadUInt64();
            IncreasedGameMoney = reader.ReadUInt64();
            var berryCount = reader.ReadByte();
            for (int i = 0; i < berryCount; i++)
            {
                Berries.Add(reader.ReadString(), reader.ReadInt16());
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(StealCount);
            writer.Write(GameMoney);
            writer.Write(IncreasedGameMoney);
            writer.Write((byte)Berries.Count);
            foreach (var berry in Berries)
            {
                writer.Write(berry.Key);
                writer.Write(berry.Value);
            }
        }

        // Adds to an existing entry instead of calling Add, which would throw on a repeated id:
        // adding 3 and then 2 for one id leaves a single entry of 5.
        public void AddBerry(string berryId, short count)
        {
            if (Berries.ContainsKey(berryId))
            {
                Berries[berryId] += count;
            }
            else
            {
                Berries.Add(berryId, count);
            }
        }
    }

}
