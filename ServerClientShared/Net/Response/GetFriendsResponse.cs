/*
 * Carries the friend list reply: a flag for new friend applications, then a one-byte count and
 * that many friend entities, packed and unpacked in that same order.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System;
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CGetFriends)]
    public class GetFriendsResponse : ResponseBodyBase
    {
        public GetFriendsResponse()
        {
            this.Friends = new List<FriendEntity>();
        }

        public List<FriendEntity> Friends { get; set; }

		public bool HasNewApplyFriendInfo { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
			// The flag comes first on the wire, before the count, and PackResponseBody writes it
			// in the same position.
			this.HasNewApplyFriendInfo = reader.ReadBoolean();

            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                var friend = PacketUnity.ReadFriendEntity(reader);
                this.Friends.Add(friend);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
			writer.Write(this.HasNewApplyFriendInfo);
			
            // The count is a single byte, matching the ReadByte in UnpackResponseBody.
            writer.Write((byte)this.Friends.Count);
            foreach (var friend in this.Friends)
            {
                PacketUnity.Write(writer, friend);
            }
        }
    }
}
