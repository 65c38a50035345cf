/*
 * Sends a user name and a password as two strings in a fixed order, and UnpackBody reads UserName
 * before Password.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Binds a user name and password to the logged-in (guest) account.
    /// </summary>
    [RequestBodyFor(CommandCodes.CBindUserName)]
    public class BindUserNameRequest : PacketBodyBase
    {
        public BindUserNameRequest()
        {
        }

        public string UserName { get; set; }
        public string Password { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.UserName = reader.ReadString();
            this.Password = reader.ReadString();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            // Neither string is checked here, so how a null or empty value goes out depends on
            // IByteStreamSerializer.
            writer.Write(this.UserName);
            writer.Write(this.Password);
        }
    }
}
