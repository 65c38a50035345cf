/*
 * Holds the outcome of a quick fight in a stage: the multi-fight record, the player changes after
 * the fight, the money spent and left, how many quick fights were used, and when the last one
 * happened. Pack and Unpack walk these six fields in one fixed order, and that order is the wire
 * format.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CQuickFightInStage)]
    public class QuickFightResponse : ResponseBodyBase
    {
        public QuickFightResponse()
        {

        }


        public MutipleFightRecord MutipleFightRecord { get;  set; }

        public PlayerChangesAfterFight PlayerChangesAfterFight { get; set; }

        public uint UseRealMoney { get; set; }

        public uint RealMoney { get; set; }

        public byte UseQuickFightCount { get; set; }

        /// <summary>
        /// The DateTime is written and read through the serializer's own DateTime methods, so both
        /// sides rely on the same encoding there.
        /// </summary>
        public DateTime LastUseQuickFightTime { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            MutipleFightRecord = PacketUnity.ReadMutipleFightRecord(reader);
            PlayerChangesAfterFight = PacketUnity.ReadPlayerChangesAfterFight(reader);
            UseRealMoney = reader.ReadUInt32();
            RealMoney = reader.ReadUInt32();
            UseQuickFightCount = reader.ReadByte();
            LastUseQuickFightTime = reader.ReadDateTime();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Nested objects left null are replaced with empty ones before writing, so both
            // records are present for the reader.
            MutipleFightRecord = MutipleFightRecord ?? new MutipleFightRecord();
            PlayerChangesAfterFight = PlayerChangesAfterFight ?? new PlayerChangesAfterFight();
            PacketUnity.Write(writer, MutipleFightRecord);
            PacketUnity.Write(writer, PlayerChangesAfterFight);
            writer.Write(UseRealMoney);
            writer.Write(RealMoney);
            writer.Write(UseQuickFightCount);
            writer.Write(LastUseQuickFightTime);
        }
    }
}
