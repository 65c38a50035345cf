namespace Dalnolio.Daldedor.ClientLibrary.Core.Resource
{
    /// <summary>
    /// The update of resources and templates from the update server.
    /// </summary>
    public static class ResourceUpdater
    {
        /// <summary>
        /// Why an update stopped.
        /// </summary>
        public enum UpdateErrors
        {
            None,
            NetworkError
        }
    }
}
