/*
 * Response body for the CExchangeCdKey command, which carries what an exchanged key grants plus an
 * error string. The body has no field tags, so each value is found only by its position in the
 * stream. UnpackResponseBody and PackResponseBody must therefore list the same fields in the same
 * order and at the same widths. Before writing, PackResponseBody replaces a null gift name and
 * null item or daldedor blocks with empty values.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using ServerClientShared.Entities.Entity;

    /// <summary>
    /// Ties this body to the CExchangeCdKey code, so any change to the field layout changes what
    /// that command's responses look like on the wire.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CExchangeCdKey)]
    public class ExChangeCdKeyResponse : ResponseBodyBase
    {
        private string giftName;
        /// <summary>
        /// Item block that the PacketUnity helpers read and write; packing replaces null with an
        /// empty AddItems.
        /// </summary>
        private AddItems addItems;
        private uint addRealMoney;
        private ulong addGameMoney;
        private ulong playerAddExp;
        private uint addHonor;
        /// <summary>
        /// Daldedor block that always follows the item block in the stream.
        /// </summary>
        private AddDaldedors daldedorsSendByMail;
        private string errorString;
        /// <summary>
        /// 给予礼物的名字
        /// </summary>
        public string GiftName
        {
            get
            {
                return this.giftName;
            }

            set
            {
                this.giftName = value;
            }
        }

        /// <summary>
        /// 给予礼物中的现金
        /// </summary>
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

        /// <summary>
        /// 给与礼物中的金币
        /// </summary>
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

        /// <summary>
        /// 给与礼物中的经验
        /// </summary>
        public ulong PlayerAddExp
        {
            get
            {
                return this.playerAddExp;
            }

            set
            {
                this.playerAddExp = value;
            }
        }

        /// <summary>
        /// 给与礼物中的荣誉
        /// </summary>
        public uint AddHonor
        {
            get
            {
                return this.addHonor;
            }

            set
            {
                this.addHonor = value;
            }
        }

        /// <summary>
        /// 添加的物品信息
        /// </summary>
        public AddItems AddItems
        {
            get
            {
                return this.addItems;
            }

            set
            {
                this.addItems = value;
            }
        }

        /// <summary>
        /// 添加精灵信息
        /// </summary>
        public AddDaldedors DaldedorsSendByMail
        {
            get
            {
                return this.daldedorsSendByMail;
            }

            set
            {
                this.daldedorsSendByMail = value;
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorString
        {
            get
            {
                return this.errorString;
            }

            set
            {
                this.errorString = value;
            }
        }

        /// <summary>
        /// Mirrors PackResponseBody field for field: string, uint, ulong, ulong, uint, item block,
        /// daldedor block, string.
        /// </summary>
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Each read takes the place left by the matching write in PackResponseBody, so
            // changing a width here (for example reading cash as ulong) shifts every later field.
            this.GiftName = reader.ReadString();
            this.AddRealMoney = reader.ReadUInt32();
            this.AddGameMoney = reader.ReadUInt64();
            this.PlayerAddExp = reader.ReadUInt64();
            this.AddHonor = reader.ReadUInt32();
            // The two blocks are read through PacketUnity helpers, which must match the
            // PacketUnity.Write calls used when packing.
            this.AddItems = PacketUnity.ReadAddItems(reader);
            this.DaldedorsSendByMail = PacketUnity.ReadAddDaldedors(reader);
            // The error string is the last value in the body, after both blocks.
            this.ErrorString = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // A null gift name becomes an empty string before writing, and the property then stays
            // empty rather than null.
            this.GiftName = this.GiftName ?? string.Empty;
            writer.Write(this.GiftName);
            writer.Write(this.AddRealMoney);
            writer.Write(this.AddGameMoney);
            writer.Write(this.PlayerAddExp);
            writer.Write(this.AddHonor);
            // The reader always reads an item block and then a daldedor block, so empty ones are
            // written when none were set. The empty instances remain assigned afterwards.
            this.AddItems = this.AddItems ?? new AddItems();
            PacketUnity.Write(writer, this.AddItems);
            this.DaldedorsSendByMail = this.DaldedorsSendByMail ?? new AddDaldedors();
            PacketUnity.Write(writer, this.DaldedorsSendByMail);
            // The error string is written last, matching the final ReadString in
            // UnpackResponseBody.
            writer.Write(this.ErrorString);
        }
    }
}
