/*
 * Answers both CGetWarGuildRankingList and CGetWarZoneGuildRankingList with one layout: the
 * caller's guild rank and points, then a byte-counted list of top guilds. Each guild is written as
 * GuildId, GuildName, WarPoint, Rank and ForceType, and UnpackResponseBody reads the same
 * sequence, so a change to one method has to be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetWarGuildRankingList,
    CommandCodes.CGetWarZoneGuildRankingList)]
    public class GetWarGuildRankingListResponse : ResponseBodyBase
    {
        public GetWarGuildRankingListResponse()
        {
            TopGuilds = new List<WarGuildRankInfo>();
        }

        public int MyRank { get; set; }

        public long MyGuildPoint { get; set; }

        public List<WarGuildRankInfo> TopGuilds { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            MyRank = reader.ReadInt32();
            // Guild points here are 64-bit, read with ReadInt64 to match the long property.
            MyGuildPoint = reader.ReadInt64();
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // A fresh WarGuildRankInfo for each entry, appended to TopGuilds, which also keeps
                // anything already in it.
                var rank = new WarGuildRankInfo();
                rank.GuildId = reader.ReadGuid();
		rank.GuildName = reader.ReadString();
		rank.WarPoint = reader.ReadInt64();
                rank.Rank = reader.ReadInt32();
		// The force is read as one byte and cast back to ForceType.
		rank.ForceType = (ForceType)reader.ReadByte();
			    
                TopGuilds.Add(rank);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(MyRank);
            writer.Write(MyGuildPoint);
            // A single byte holds the count, so at most 255 guilds make a list that round-trips.
            writer.Write((byte)TopGuilds.Count);
            foreach(var rank in TopGuilds)
            {
                writer.Write(rank.GuildId);
                writer.Write(rank.GuildName);
		writer.Write(rank.WarPoint);
                writer.Write(rank.Rank);
		writer.Write(rank.ForceType);
            }
        }
    }
}
