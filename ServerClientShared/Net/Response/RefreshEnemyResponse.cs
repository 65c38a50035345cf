/*
 * Returns a fresh batch of opponents, each sent as id, avatar icon id, avatar upload time, level,
 * name and war point. Unpack builds one entry per record, and Pack writes the same six fields in
 * the same order after a single leading count byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 刷新（换一批）对手
    /// </summary>
    [ResponseBodyFor(CommandCodes.CRefreshEnemy)]
    public class RefreshEnemyResponse : ResponseBodyBase
    {
        public RefreshEnemyResponse()
        { 
            Players=new List<WarEnemyInfo>();
        }

        public List<WarEnemyInfo> Players { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // A one-byte count limits the list to 255 entries, and the byte cast in Pack depends
            // on that limit.
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // Each entry is appended to the list the constructor created.
                var p =new WarEnemyInfo();
                p.PlayerId = reader.ReadGuid();
                p.AvatarIconId = reader.ReadString();
                p.UploadAvatarTime =reader.ReadDateTime();
                p.Level = reader.ReadByte();
                p.Name = reader.ReadString();
                p.WarPoint = reader.ReadInt32();
                Players.Add(p);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)Players.Count);
            foreach (var item in Players)
	        {
                writer.Write(item.PlayerId );
                writer.Write(item.AvatarIconId );
                writer.Write(item.UploadAvatarTime );
                writer.Write(item.Level );
                writer.Write(item.Name);
                writer.Write(item.WarPoint);
	        }
        }
    }
}
