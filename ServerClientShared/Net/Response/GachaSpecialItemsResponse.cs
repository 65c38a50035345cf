/*
 * Sends a list of special gacha items, each pairing a player's Guid and name with an item template
 * id. On the wire the list is a one-byte count followed by three fields per entry, written and
 * read in the same order.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGachaSpecialItems)]
    public class GachaSpecialItemsResponse : ResponseBodyBase
    {
        public GachaSpecialItemsResponse()
        {
            GachaSpecialItemInfos = new List<GachaSpecialItemInfo>();
        }
        public List<GachaSpecialItemInfo> GachaSpecialItemInfos { get; set; }
       
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                // Object initializer members are evaluated in source order, so the reads happen as
                // Guid, name, then template id. That matches the writes in Pack.
                GachaSpecialItemInfos.Add(new GachaSpecialItemInfo()
                {
                    PlayerId = reader.ReadGuid(),
                    PlayerName = reader.ReadString(),
                    TemplateId = reader.ReadString()
                });
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // At most 255 entries fit the count byte.
            writer.Write((byte)GachaSpecialItemInfos.Count);
            foreach (var info in GachaSpecialItemInfos)
            {
                writer.Write(info.PlayerId);
                writer.Write(info.PlayerName);
                writer.Write(info.TemplateId);                
            }
        }
    }
}
