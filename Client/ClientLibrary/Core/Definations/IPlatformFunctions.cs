namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// What the device and the platform the game runs on provide.
    /// </summary>
    public interface IPlatformFunctions
    {
        string GetMacAddress();

        /// <summary>
        /// The platform's code in the server status list and recharge requests.
        /// </summary>
        string GetRechargePlatformCode();

        bool IsUsingThirdPartyUserSystem();
    }
}
