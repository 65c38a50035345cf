/*
 * Response body for the CFristFightWithBossAward command. UnpackResponseBody and PackResponseBody
 * go through the same six fields in the same order. The daldedor block goes through PacketUnity
 * helpers, and every other field goes through the plain reader and writer calls at the width of
 * its type.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using ServerClientShared.Entities.Entity;

    /// <summary>
    /// Award for the first victory over a stage boss: daldedors, then gold gained and gold total as
    /// 64-bit, cash gained and cash total as 32-bit, then the stage number.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CFristFightWithBossAward)]
    public class FristFightWithBossAwardResponse : ResponseBodyBase
    {
        /// <summary>
        /// Daldedor block that PacketUnity.ReadAddDaldedors fills and PacketUnity.Write emits.
        /// </summary>
        private AddDaldedors addDaldedor;
        /// <summary>
        /// The gained gold and the total gold are separate values; nothing in this code derives one
        /// from the other.
        /// </summary>
        private ulong addGameMoney;
        private ulong gameMoney;
        /// <summary>
        /// The cash pair is 32 bits, so reading it as 64 bits would throw off the stage byte after
        /// it.
        /// </summary>
        private uint addRealMoney;
        private uint realMoney;
        /// <summary>
        /// The stage number is one byte, from 0 to 255.
        /// </summary>
        private byte awardStageNum;

        public AddDaldedors AddDaldedor
        {
            get
            {
                return this.addDaldedor;
            }

            set
            {
                this.addDaldedor = value;
            }
        }

        public ulong AddGameMoney
        {
            get
            {
                return this.addGameMoney;
            }
            set
            {
                this.addGameMoney = value;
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

        public uint AddRealMoney
        {
            get
            {
                return this.addRealMoney;
            }
            set
            {
                this.addRealMoney = value;
            }
        }

        public uint RealMoney
        {
            get
            {
                return this.realMoney;
            }

            set
            {
                this.realMoney = value;
            }
        }

         public byte AwardStageNum
        {
            get
            {
                return this.awardStageNum;
            }

            set
            {
                this.awardStageNum = value;
            }
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // The daldedor block comes first in the stream, so every scalar's position depends on
            // the block's length.
            this.AddDaldedor = PacketUnity.ReadAddDaldedors(reader);
            // The two 64-bit gold values come before the two 32-bit cash values, matching the
            // write order.
            this.AddGameMoney = reader.ReadUInt64();
            this.GameMoney = reader.ReadUInt64();
            this.AddRealMoney = reader.ReadUInt32();
            this.RealMoney = reader.ReadUInt32();
            // The stage byte is the last value in the body.
            this.AwardStageNum = reader.ReadByte();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // The reader always reads a daldedor block first, so an empty one is written when
            // unset, and it stays assigned after packing.
            this.AddDaldedor = this.AddDaldedor ?? new AddDaldedors();
            PacketUnity.Write(writer, this.AddDaldedor);
            // The scalars are written in the same order as the reads: gold gained, gold total,
            // cash gained, cash total, then the stage.
            writer.Write(this.AddGameMoney);
            writer.Write(this.GameMoney);
            writer.Write(this.AddRealMoney);
            writer.Write(this.RealMoney);
            writer.Write(this.AwardStageNum);
        }
    }
}
