/*
 * Sends the CGetWarMonsterList reply as a one-byte count followed by that many WarMonsterEntity
 * records, each laid out by PacketUnity.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetWarMonsterList)]
    public class GetWarMonsterListResponse : ResponseBodyBase
    {
        public GetWarMonsterListResponse()
        {
            // Created up front because UnpackResponseBody appends to this list. Unpacking twice
            // into one instance would therefore keep the earlier monsters as well.
            MonserList = new List<WarMonsterEntity>();
        }

        public List<WarMonsterEntity> MonserList { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                MonserList.Add(PacketUnity.ReadWarMonsterEntity(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {

            // Casting to byte keeps only the low eight bits, so the list must hold at most 255
            // entries for the count to match the records that follow.
            writer.Write((byte)MonserList.Count);
            foreach(var v in MonserList)
            {
                PacketUnity.Write(writer, v);
            }
        }
    }
}
