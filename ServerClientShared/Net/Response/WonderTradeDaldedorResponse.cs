/*
 * Carries the single Daldedor entity returned for the wonder-trade command, written and read
 * through the shared PacketUnity entity routines.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CWonderTradeDaldedor)]
    public class WonderTradeDaldedorResponse : ResponseBodyBase
    {
        public WonderTradeDaldedorResponse()
            : base()
        {
        }

        public DaldedorEntity Daldedor { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // No count or presence flag comes before the entity, so exactly one entity is read
            // from the stream.
            this.Daldedor = PacketUnity.ReadDaldedorEntity(reader);
        }



        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Unpack always reads exactly one entity, so a null Daldedor is written as the entity
            // DaldedorEntity.CreateForNet returns.
            this.Daldedor = this.Daldedor ?? DaldedorEntity.CreateForNet();
            PacketUnity.Write(writer, this.Daldedor);
        }
    }
}
