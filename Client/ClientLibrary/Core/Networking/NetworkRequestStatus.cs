namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// How a request ended on the transport side. Only Ok carries a reply body; the game's own
    /// result is the body's Result.
    /// </summary>
    public enum NetworkRequestStatus
    {
        Ok,

        /// <summary>
        /// The server could not be reached, or the connection broke.
        /// </summary>
        NetworkError,

        /// <summary>
        /// No reply came within NetworkManager.RequestTimeout.
        /// </summary>
        Timeout,

        /// <summary>
        /// The reply's header reports a protocol error.
        /// </summary>
        ServerError,

        /// <summary>
        /// The reply has no body of the expected type (in test mode: no fake body).
        /// </summary>
        InvalidResponse
    }
}
