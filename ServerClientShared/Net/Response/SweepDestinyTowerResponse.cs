/*
 * Returns the items gained from sweeping the destiny tower plus a layer byte, serializing the item
 * map as a one-byte count followed by id and count pairs.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CSweepDestinyTower })]
    public class SweepDestinyTowerResponse : ResponseBodyBase
    {
        public SweepDestinyTowerResponse()
        {
            Items = new Dictionary<string, TemplateWithCount>();
        }
        public Dictionary<string, TemplateWithCount> Items { get; set; }
        public byte MaxLayer { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            var itemCount = reader.ReadByte();
            for (int i = 0; i < itemCount; i++)
            {
                string key = reader.ReadString();
                // Only the key and Count travel, and TemplateId is rebuilt from the key, so a
                // TemplateId that differed from its key does not survive the round trip.
                Items.Add(key, new TemplateWithCount() { TemplateId = key, Count = reader.ReadInt32() });
            }
            MaxLayer = reader.ReadByte();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)Items.Count);
            foreach(var pair in Items)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value.Count);
            }
            writer.Write(MaxLayer);
        }
    }
}
