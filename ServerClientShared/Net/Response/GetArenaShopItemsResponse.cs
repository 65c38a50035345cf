/*
 * Carries one arena shop entity for both the open-shop and auto-refresh commands, encoded entirely
 * by PacketUnity.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.COpenArenaShop, CommandCodes.CAutoRefreshArenaShopItems)]
    public class GetArenaShopItemsResponse : ResponseBodyBase
    {
        public GetArenaShopItemsResponse()
        {
            // Starting from CreateForNet gives Pack a value even when the producer never assigns
            // one. Unpack replaces it wholesale.
            ShopEntity = ArenaShopEntity.CreateForNet();
        }
        public ArenaShopEntity ShopEntity { get; set; }
      
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            ShopEntity = PacketUnity.ReadArenaShopEntity(reader);

        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, ShopEntity);
        }
    }
}
