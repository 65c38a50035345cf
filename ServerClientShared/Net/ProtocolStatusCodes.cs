/*
 * Status values for a packet header's StatusCode, backed by int; Ok is 0 rather than 200, while
 * the others reuse familiar HTTP numbers such as 404 and 503.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    public enum ProtocolStatusCodes : int
    {
        Ok = 0,
        Accepted = 202,
        NoContent = 204,
        NotModified = 304,
        BadRequest = 400,
        NotAuthorized = 401,
        PaymentRequired = 402,
        Forbidden = 403,
        NotFound = 404,
        CommandNotAllowed = 405,
        RequestTimemout = 408,
        RangeError = 416,
        TooManyRequests = 429,
        ServerError = 500,
        UnknownCommand = 501,
        ServiceDown = 503,
        VersionError = 505
    }
}
