/*
 * Answers the arena fight records command with a one-byte count followed by that many
 * FightWithPlayerEntity records. PacketUnity encodes and decodes each record in the same order on
 * both sides.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetArenaFightRecords)]
    public class GetFightWithPlayerRecordsResponse : ResponseBodyBase
    {
        public GetFightWithPlayerRecordsResponse()
        {
            FightWithPlayerEntities = new List<FightWithPlayerEntity>();
        }
        public List<FightWithPlayerEntity> FightWithPlayerEntities { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Records are added to the list made in the constructor. A zero count leaves it empty,
            // and at most 255 records fit the count byte.
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                FightWithPlayerEntities.Add(PacketUnity.ReadFightWithPlayerEntity(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)FightWithPlayerEntities.Count);
            foreach (var entity in FightWithPlayerEntities)
            {
                PacketUnity.Write(writer, entity);
            }
        }
    }
}
