/*
 * Delivers the announcement list as a one-byte count followed by that many AnnouncementInfo
 * records. Each record is handled by the matching PacketUnity read and write.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetAnnouncement)]
    public class GetAnnouncementResponse : ResponseBodyBase
    {
        public GetAnnouncementResponse()
        {
            Announcements = new List<AnnouncementInfo>();
        }
        public List<AnnouncementInfo> Announcements { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Entries are appended to the constructor's list, so a fresh instance is expected, and
            // a count of zero yields an empty list. At most 255 announcements fit the count.
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                var entity = PacketUnity.ReadAnnouncementInfo(reader);
                Announcements.Add(entity);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)Announcements.Count);
            foreach (var entity in Announcements)
            {
                PacketUnity.Write(writer, entity);
            }
        }
    }
}
