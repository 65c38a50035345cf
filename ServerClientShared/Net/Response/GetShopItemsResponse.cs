/*
 * Sends a ShopEntity as the reply to both COpenShop and CAutoRefreshShopItems, leaving its whole
 * wire layout to PacketUnity.ReadShopEntity and PacketUnity.Write.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.COpenShop, CommandCodes.CAutoRefreshShopItems)]
    public class GetShopItemsResponse : ResponseBodyBase
    {
        public GetShopItemsResponse()
        {
            // Starting value from CreateForNet; UnpackResponseBody replaces it with a newly read
            // entity rather than filling this one in.
            this.ShopEntity = ShopEntity.CreateForNet();
        }

        public ShopEntity ShopEntity { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
               this.ShopEntity = PacketUnity.ReadShopEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
               PacketUnity.Write(writer, this.ShopEntity);
        }
    }
}
