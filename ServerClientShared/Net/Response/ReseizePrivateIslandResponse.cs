/*
 * Reports a private-island reseize: the fight record, the islands whose state changed, and the
 * experience gained. The wire order is AddExp, then the record, then a one-byte island count, then
 * each island. This differs from the property order, so Pack and Unpack must follow the wire order
 * rather than the declarations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 重夺
    /// </summary>
    [ResponseBodyFor(CommandCodes.CReseizePrivateIsland)]
    public class ReseizePrivateIslandResponse : ResponseBodyBase
    {
        public Record FightRecord { get; set; }

        public List<PrivateIsland> ChangePrivateIslands { get; set; }

        /// <summary>
        /// 获取领主的经验
        /// </summary>
        public uint AddExp { get; set; }
        public ReseizePrivateIslandResponse()
        { }


        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            AddExp = reader.ReadUInt32();
            FightRecord = PacketUnity.ReadRecord(reader);
            byte count = reader.ReadByte();
            // A new list is made on every unpack, so earlier contents are dropped and a zero count
            // still leaves a non-null list.
            ChangePrivateIslands = new List<PrivateIsland>();
            for (int i = 0; i < count; i++)
            {
                ChangePrivateIslands.Add(PacketUnity.ReadPrivateIsland(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(AddExp);
            // A null record or list is replaced with an empty one, so the reader always gets a
            // record and a count byte.
            FightRecord = FightRecord ?? new Record();
            PacketUnity.Write(writer, FightRecord);
            ChangePrivateIslands = ChangePrivateIslands ?? new List<PrivateIsland>();
            writer.Write((byte)ChangePrivateIslands .Count);
            foreach (var item in ChangePrivateIslands)
            {
                PacketUnity.Write(writer,item);
            }
        }
    }
}
