/*
 * Carries one WarHistoryEntity as the CGetWarHistory reply, with its layout left entirely to
 * PacketUnity's ReadWarHistoryEntity and Write.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetWarHistory)]
    public class GetWarHistoryResponse : ResponseBodyBase
    {
        public GetWarHistoryResponse()
        {
        }

        /// <summary>
        /// Null until assigned or unpacked, since the constructor leaves it unset.
        /// </summary>
        public WarHistoryEntity HistoryEntity { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            HistoryEntity = PacketUnity.ReadWarHistoryEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, HistoryEntity);
        }
    }
}
