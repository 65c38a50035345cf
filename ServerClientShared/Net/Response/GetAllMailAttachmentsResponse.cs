/*
 * Extends the single-attachment response for the collect-all command. The inherited body is read
 * and written first. After it come a one-byte count of mail entities and then a one-byte count of
 * 64-bit mail ids. Both overrides call base before their own fields, so both sides keep the same
 * order.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetAllMailAttachments)]
    public class GetAllMailAttachmentsResponse:GetMailAttachmentResponse
    {
        public GetAllMailAttachmentsResponse()
        {
            MailList = new List<MailEntity>();
            ReceivedMailIds = new List<ulong>();
        }
        public List<MailEntity> MailList { get; set; }
        public List<ulong> ReceivedMailIds { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Calling base first is required; moving the call would shift every later field out of
            // place in the stream.
            base.UnpackResponseBody(reader);
            var countMail = reader.ReadByte();
            for (var i = 0; i < countMail; i++)
            {
                var me = PacketUnity.ReadMailEntity(reader);
                MailList.Add(me);
            }
            // The id list has its own count, independent of how many mail entities came before it.
            var countMailId = reader.ReadByte();
            for (var j = 0; j < countMailId; j++)
            {
                var mailId = reader.ReadUInt64();
                ReceivedMailIds.Add(mailId);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            base.PackResponseBody(writer);
            writer.Write((byte)MailList.Count);
            foreach (var entity in MailList)
            {
                PacketUnity.Write(writer, entity);
            }

            writer.Write((byte)ReceivedMailIds.Count);
            foreach (var mailId in ReceivedMailIds)
            {
                writer.Write(mailId);
            }
        }
    }
}
