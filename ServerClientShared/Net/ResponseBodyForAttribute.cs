/*
 * Tags response body classes with command codes, which go straight to the base attribute.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    sealed class ResponseBodyForAttribute:PacketBodyForAttribute
    {
        public ResponseBodyForAttribute(params CommandCodes[] codes)
            : base(codes)
        {

        }
    }


}
