/*
 * A shared one-number body for the war zone queries and CFinishTutorial; the value is a signed
 * 4-byte int whatever the command.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// One 4-byte signed number: a zone id or a tutorial serial number.
    /// </summary>
    [RequestBodyFor(CommandCodes.CGetWarZoneInfo, CommandCodes.CGetWarMonsterList, CommandCodes.CGetWarZoneRankingList,
        CommandCodes.CGetWarZoneGuildRankingList)]
    [RequestBodyFor(CommandCodes.CFinishTutorial)]
    public class SimpleInt32Request : PacketBodyBase
    {
        public SimpleInt32Request()
        {
        }

        /// <summary>
        /// For the war zone commands this holds the zone id despite its name; negative values are
        /// packed and unpacked unchanged.
        /// </summary>
        public int SerialNumber { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.SerialNumber = reader.ReadInt32();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.SerialNumber);
        }
    }
}
