/*
 * Returns chat messages as a one-byte count followed by that many MessageEntity records. Each
 * record is handled by the matching PacketUnity read and write.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetChatMessage)]
    public class GetChatMessageResponse : ResponseBodyBase
    {
        public GetChatMessageResponse()
        {
            Messages = new List<MessageEntity>();
        }
        public List<MessageEntity> Messages { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Messages are appended to the constructor's list, so a fresh instance is expected.
            // More than 255 messages cannot be carried in one response.
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                var entity = PacketUnity.ReadMessageEntity(reader);
                Messages.Add(entity);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)Messages.Count);
            foreach (var message in Messages)
            {
                PacketUnity.Write(writer, message);
            }
        }
    }
}
