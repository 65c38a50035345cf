/*
 * Answers a game master login with the user's Guid followed by the user name string. The body has
 * no field tags, so Unpack must read the two fields in exactly this order.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGameMasterLogin)]
    public class GameMasterLoginResponse:ResponseBodyBase
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            UserId = reader.ReadGuid();
            UserName = reader.ReadString();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(UserId);
            writer.Write(UserName);
        }
    }
}
