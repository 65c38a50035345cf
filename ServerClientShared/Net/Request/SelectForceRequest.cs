/*
 * Body for CSelectForce: the chosen force as a single byte.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    [RequestBodyFor(CommandCodes.CSelectForce)]
    public class SelectForceRequest : PacketBodyBase
    {
        public SelectForceRequest()
        {
        }

        public ForceType SelectedForce { get; set; }

        /// <summary>
        /// ForceType is a byte enum.
        /// </summary>
        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.SelectedForce = (ForceType)reader.ReadByte();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            // Goes through the writer's ForceType overload, while UnpackBody reads one byte back,
            // so the two widths must match.
            writer.Write(this.SelectedForce);
        }
    }
}
