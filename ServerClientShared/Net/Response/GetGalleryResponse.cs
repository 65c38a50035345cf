/*
 * Carries a single gallery entity as the reply to the gallery command.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using Dalnolio.Daldedor.ServerClientShared.Entities;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CGetGallery)]
    public class GetGalleryResponse : ResponseBodyBase
    {
        public GetGalleryResponse()
        {
        }

        public GalleryEntity Gallery { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.Gallery = PacketUnity.ReadGalleryEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // A null Gallery is replaced with an empty one and kept on the property, so the writer
            // always has an entity to encode and the property is non-null after packing.
            this.Gallery = this.Gallery ?? GalleryEntity.CreateEmptyGalleryEntity();
            PacketUnity.Write(writer, this.Gallery);
        }
    }
}
