/*
 * Carries stage win and loss counts as two 32-bit integers, wins first. Pack and unpack must keep
 * that order, since nothing in the stream marks which integer is which.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewStageStatus)]
    public class ViewStageStatusResponse : ResponseBodyBase
    {
        public ViewStageStatusResponse()
            : base()
        {

        }

        public int StageWinCount { get; set; }

        public int StageLossCount { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            StageWinCount = reader.ReadInt32();
            StageLossCount = reader.ReadInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(StageWinCount);
            writer.Write(StageLossCount);
        }
    }
}
