/*
 * Returns the outcome of refreshing a player's equipment: its random attributes keyed by fight
 * attribute type, the real and game money balances, and the base and enhance fight points. Game
 * money is 64-bit while the other numbers are 32-bit, and both methods must keep those widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CRefreshPlayerEquipment )]
    public class RefreshPlayerEquipmentResponse : ResponseBodyBase
    {
        public RefreshPlayerEquipmentResponse() 
        { 
            RandomAttributes= new Dictionary<FightAttributeTypes, PlayerEquipmentAttribute>();
        }

        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> RandomAttributes { get; set; }

        public uint RealMoney { get; set; }

        public ulong GameMoney { get; set; }

        public uint BaseFightPoint { get; set; }

        public uint EnhanceFightPoint { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // Each attribute is keyed by its own Type and added to the dictionary from the
                // constructor, so a type repeated in the stream makes Add throw.
                var atr = PacketUnity.ReadPlayerEquipmentAttribute(reader);
                RandomAttributes.Add(atr.Type, atr);
            }
            RealMoney = reader.ReadUInt32();
            GameMoney = reader.ReadUInt64();
            BaseFightPoint = reader.ReadUInt32();
            EnhanceFightPoint = reader.ReadUInt32();

        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Only the values are written, and Unpack rebuilds each key from its value's Type. A
            // key therefore survives a round trip only if it equals that Type, and the count must
            // fit in one byte.
            writer.Write((byte)RandomAttributes.Count);
            foreach (var atr in RandomAttributes)
            {
                PacketUnity.Write(writer,atr.Value);
            }
            writer.Write(RealMoney);
            writer.Write(GameMoney);
            writer.Write(BaseFightPoint );
            writer.Write(EnhanceFightPoint);
        }
    }
}
