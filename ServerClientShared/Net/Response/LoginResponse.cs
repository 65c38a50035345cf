using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// The logged-in (or newly registered) user.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CLogin)]
    public class LoginResponse : ResponseBodyBase
    {
        public LoginResponse()
        {
        }

        public UserEntity User { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            User = PacketUnity.ReadUserEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // The reader always reads a user block, so an empty one is written when unset.
            User = User ?? UserEntity.CreateUserEntityForNet();
            PacketUnity.Write(writer, User);
        }
    }
}
