/*
 * Carries one mail's rewards. Three collections go through PacketUnity readers and writers, then
 * four fixed-width amounts follow.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// What taking one mail's attachments gives the player. Wire order: items, daldedors,
    /// equipments, then real money, game money, exp and honor. GetAllMailAttachmentsResponse
    /// extends it, so the pack and unpack methods stay overridable.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetMailAttachments)]
    public class GetMailAttachmentResponse : ResponseBodyBase
    {
        public GetMailAttachmentResponse()
        {
            // Fills the three collections so PackResponseBody has an object to hand to
            // PacketUnity.Write even when nothing of that kind was added.
            AddItems = new AddItems();
            AddDaldedors = new AddDaldedors();
            AddPlayerEquipments = new AddPlayerEquipments();
        }

        public AddItems AddItems { get; set; }
        public AddDaldedors AddDaldedors { get; set; }
        public AddPlayerEquipments AddPlayerEquipments { get; set; }
        public UInt32 AddRealMoney { get; set; }
        /// <summary>
        /// Game money alone is 8 bytes; the other three amounts are 4-byte unsigned values.
        /// </summary>
        public UInt64 AddGameMoney { get; set; }
        public UInt32 AddExp { get; set; }
        public UInt32 AddHonor { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Replaces the constructor's empty collections with the ones PacketUnity reads, in the
            // order PackResponseBody writes them.
            AddItems = PacketUnity.ReadAddItems(reader);
            AddDaldedors = PacketUnity.ReadAddDaldedors(reader);
            AddPlayerEquipments = PacketUnity.ReadAddPlayerEquipments(reader);
            // The amounts come after the three collections, so each collection reader must consume
            // exactly the bytes its writer produced, or every amount is misread.
            AddRealMoney = reader.ReadUInt32();
            AddGameMoney = reader.ReadUInt64();
            AddExp = reader.ReadUInt32();
            AddHonor = reader.ReadUInt32();
        }

        /// <summary>
        /// Any change of order here must be made in UnpackResponseBody as well, since it reads the
        /// same sequence back.
        /// </summary>
        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, AddItems);
            PacketUnity.Write(writer, AddDaldedors);
            PacketUnity.Write(writer, AddPlayerEquipments);
            writer.Write(AddRealMoney);
            writer.Write(AddGameMoney);
            writer.Write(AddExp);
            writer.Write(AddHonor);
        }
    }
}
