/*
 * Response body for fetching a stage fight record and for fighting a stage boss. It holds a fight
 * record, the player's changes after the fight, the highest stage number as one byte and a 64-bit
 * gold amount. PackResponseBody fills in a null record or a null changes block before writing. It
 * then writes the fields in the order UnpackResponseBody reads them.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using ServerClientShared.Entities.Entity;

    /// <summary>
    /// Both command codes share this layout, so a field change affects both responses.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetOnlineStageFightRecord, CommandCodes.CFightWithStageBoss)]
    public class FightInStageResponse : ResponseBodyBase
    {
        private Record fightRecord;
        private PlayerChangesAfterFight playerChangesAfterFight;
        private byte maxStageNum;
        private ulong gameMoney;
        
        public Record FightRecord
        {
            get
            {
                return this.fightRecord;
            }

            set
            {
                this.fightRecord = value;
            }
        }

         public PlayerChangesAfterFight PlayerChangesAfterFight
        {
            get
            {
                return this.playerChangesAfterFight;
            }

            set
            {
                this.playerChangesAfterFight = value;
            }
        }

         public byte MaxStageNum
         {
             get
             {
                 return this.maxStageNum;
             }

             set
             {
                 this.maxStageNum = value;
             }
         }

         public ulong GameMoney
         {
             get
             {
                 return this.gameMoney;
             }

             set
             {
                 this.gameMoney = value;
             }
         }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.FightRecord = PacketUnity.ReadRecord(reader);
            this.PlayerChangesAfterFight = PacketUnity.ReadPlayerChangesAfterFight(reader);
            // The highest stage is a single byte, so values range from 0 to 255.
            this.MaxStageNum = reader.ReadByte();
            this.GameMoney = reader.ReadUInt64();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Both defaults are assigned before either block is written, and they stay assigned
            // after packing.
            this.FightRecord = this.FightRecord ?? new Record();
            this.PlayerChangesAfterFight = this.PlayerChangesAfterFight ?? new PlayerChangesAfterFight();
            // The record goes first and the changes second, matching the two reads at the start of
            // UnpackResponseBody.
            PacketUnity.Write(writer, this.FightRecord);
            PacketUnity.Write(writer, this.PlayerChangesAfterFight);
            writer.Write(this.MaxStageNum);
            writer.Write(this.GameMoney);
        }
    }
}
