/*
 * Reports a guild check-in result: last check-in time, contribution gained and held, total
 * contribution gained and held, and level. These are packed as fixed fields with no counts.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGuildCheckIn)]
    public class GuildCheckInResponse : ResponseBodyBase
    {
        public GuildCheckInResponse()
        {
        }

        public System.DateTime LastCheckInTime { get; set; }

        /// <summary>
        /// Contribution amounts are unsigned 64-bit, so they cannot be negative, and they are read
        /// back with ReadUInt64.
        /// </summary>
        public UInt64 AddContribution { get; set; }

        public UInt64 Contribution { get; set; }

        public UInt64 AddTotalContribution { get; set; }

        public UInt64 TotalContribution { get; set; }

        /// <summary>
        /// Level is one byte, holding values from 0 to 255.
        /// </summary>
        public byte Level { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.LastCheckInTime = reader.ReadDateTime();
            this.AddContribution = reader.ReadUInt64();
            this.Contribution = reader.ReadUInt64();
            this.AddTotalContribution = reader.ReadUInt64();
            this.TotalContribution = reader.ReadUInt64();
            this.Level = reader.ReadByte();
        }

        /// <summary>
        /// The write order must match UnpackResponseBody field by field, because the reader takes
        /// each value purely by its position.
        /// </summary>
        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.LastCheckInTime);
            writer.Write(this.AddContribution);
            writer.Write(this.Contribution);
            writer.Write(this.AddTotalContribution);
            writer.Write(this.TotalContribution);
            writer.Write(this.Level);
        }
    }
}
