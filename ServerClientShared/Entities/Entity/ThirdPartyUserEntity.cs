/*
 * Plain container for an external account's access and refresh tokens, a token lifetime value and
 * user id, with no behavior.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ThirdPartyUserEntity
    {
        public ThirdPartyUserEntity()
        {
        }


        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public int AccessTokenExpiresIn { get; set; }
        public string ThirdPartyUid { get; set; }
    }
}
