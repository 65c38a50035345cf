/*
 * Reports an island treasure award: real and game money added, the added items, two treasure
 * timestamps, a map number byte and the treasure id string. The fields go on the wire in
 * declaration order, and Pack and Unpack must keep that order identical.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetAwardFromIslandTreasure)]
    public class GetAwardFromIslandTreasureResponse : ResponseBodyBase
    {
        public GetAwardFromIslandTreasureResponse()
        {
         
        }

        public UInt32 AddRealMoney { get; set; }
        public UInt64 AddGameMoney { get; set; }
        public AddItems  AddItems { get; set; }
        public DateTime TreasureShowTime { get; set; }
        public DateTime TreasureDiggingTime { get; set; }
        public byte TreasureMapNumber { get; set; }
        public string TreasureId { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            AddRealMoney = reader.ReadUInt32();
            AddGameMoney = reader.ReadUInt64();
            // The items sit between the money fields and the timestamps, so the length of their
            // PacketUnity encoding decides where the dates begin.
            AddItems = PacketUnity.ReadAddItems(reader);
            TreasureShowTime = reader.ReadDateTime();
            TreasureDiggingTime = reader.ReadDateTime();
            TreasureMapNumber = reader.ReadByte();
            TreasureId = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(AddRealMoney);
            writer.Write(AddGameMoney);
            // A null AddItems is written as an empty one and stored back on the property.
            AddItems = AddItems ?? new AddItems();
            PacketUnity.Write(writer, AddItems);
            writer.Write(TreasureShowTime);
            writer.Write(TreasureDiggingTime);
            writer.Write(TreasureMapNumber);
            writer.Write(TreasureId);
        }
    }
}
