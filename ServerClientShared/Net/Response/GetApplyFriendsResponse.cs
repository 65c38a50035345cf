/*
 * Sends pending friend applications as a one-byte count followed by that many ApplyFriendEntity
 * records. PacketUnity encodes each record in both directions.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetApplyFriends)]
    public class GetApplyFriendsResponse : ResponseBodyBase
    {
        public GetApplyFriendsResponse()
        {
            BeAppliedFriends = new List<ApplyFriendEntity>();
        }
        public List<ApplyFriendEntity> BeAppliedFriends { get; set; }
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Unpack adds to the list created in the constructor. A count of zero leaves the list
            // empty, and more than 255 entries cannot be expressed.
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                var entity = PacketUnity.ReadApplyFriendEntity(reader);
                BeAppliedFriends.Add(entity);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)BeAppliedFriends.Count);
            foreach (var entity in BeAppliedFriends)
            {
                PacketUnity.Write(writer, entity);
            }
        }
    }
}
