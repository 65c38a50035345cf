/*
 * Internal attribute that tags request body classes with their command codes and forwards them to
 * PacketBodyForAttribute.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
	internal sealed class RequestBodyForAttribute : PacketBodyForAttribute
	{
		public RequestBodyForAttribute(params CommandCodes[] codes)
			: base(codes)
		{
		}
	}
}
