/*
 * The login body: six strings, then the SDK type byte and two flags. PackBody writes them and
 * UnpackBody reads them back in the same order, so a new field has to go in at the same position
 * in both methods.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Logs in, or registers when Create is set (a guest account when IsCreateGuest is set too).
    /// </summary>
    [RequestBodyFor(CommandCodes.CLogin)]
    public class LoginRequest : PacketBodyBase
    {
        public LoginRequest()
        {
        }

        public string DeviceId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Imei { get; set; }
        public string ClientProvidedIp { get; set; }
        public string PromotionUdid { get; set; }
        public LoginSdkTypes SdkType { get; set; }
        public bool IsCreateGuest { get; set; }
        public bool Create { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            // The six strings are read in exactly this order; a string out of place would shift
            // every later field.
            this.DeviceId = reader.ReadString();
            this.UserName = reader.ReadString();
            this.Password = reader.ReadString();
            this.Imei = reader.ReadString();
            this.ClientProvidedIp = reader.ReadString();
            this.PromotionUdid = reader.ReadString();
            // LoginSdkTypes is a byte enum.
            this.SdkType = (LoginSdkTypes)reader.ReadByte();
            // The two flags follow the SDK byte, IsCreateGuest first, matching PackBody.
            this.IsCreateGuest = reader.ReadBoolean();
            this.Create = reader.ReadBoolean();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.DeviceId);
            writer.Write(this.UserName);
            writer.Write(this.Password);
            writer.Write(this.Imei);
            writer.Write(this.ClientProvidedIp);
            writer.Write(this.PromotionUdid);
            // Goes through the writer's overload for LoginSdkTypes, while UnpackBody reads a
            // single byte back, so that overload must write exactly one byte.
            writer.Write(this.SdkType);
            writer.Write(this.IsCreateGuest);
            writer.Write(this.Create);
        }
    }
}
