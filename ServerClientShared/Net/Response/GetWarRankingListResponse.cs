/*
 * Answers CGetWarRankingList and CGetWarZoneRankingList with the caller's rank and points and a
 * byte-counted list of top players. Each player entry carries an id, name, avatar icon id, upload
 * time, level, war points, rank and force, read back in the same order in which they are written.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetWarRankingList,
    CommandCodes.CGetWarZoneRankingList)]
    public class GetWarRankingListResponse : ResponseBodyBase
    {
        public GetWarRankingListResponse()
        {
            TopPlayers = new List<WarRankInfo>();
        }

        public int MyRank { get; set; }

        /// <summary>
        /// Player points are 32-bit, unlike the 64-bit guild points in
        /// GetWarGuildRankingListResponse.
        /// </summary>
        public int MyPoint { get; set; }

        public List<WarRankInfo> TopPlayers { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            MyRank = reader.ReadInt32();
            MyPoint = reader.ReadInt32();
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // A fresh WarRankInfo for each entry, appended to TopPlayers, which also keeps
                // anything already in it.
                var rank = new WarRankInfo();
                rank.PlayerId = reader.ReadGuid();
                rank.PlayerName = reader.ReadString();
                rank.AvatarIconId = reader.ReadString();
                rank.UploadAvatarTime = reader.ReadDateTime();
                // Level is read as a single byte and WarPoint as a 32-bit int, so the writer must
                // emit values of the same widths at these positions.
                rank.Level = reader.ReadByte();
                rank.WarPoint = reader.ReadInt32();
                rank.Rank = reader.ReadInt32();
                // The force is read back from one byte and cast to ForceType.
                rank.ForceType = (ForceType)reader.ReadByte();
			    
                TopPlayers.Add(rank);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(MyRank);
            writer.Write(MyPoint);
            // The single-byte count limits a round-tripping list to 255 players.
            writer.Write((byte)TopPlayers.Count);
            foreach(var item in TopPlayers)
            {
                writer.Write(item.PlayerId);
                writer.Write(item.PlayerName);
                writer.Write(item.AvatarIconId);
                writer.Write(item.UploadAvatarTime);
                writer.Write(item.Level);
                writer.Write(item.WarPoint);
                writer.Write(item.Rank);
                writer.Write(item.ForceType);
            }
        }
    }
}
