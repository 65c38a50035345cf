/*
 * Supplies the third-party SDK configuration through a lazily created shared instance, and defines
 * the callback name strings for SDK init, login, logout, pay, exit and user switch.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Assets.Scripts.Common;

namespace Assets.Scripts.ThirdPartySDK
{
    public static class SDKConfigHelper
    {
        public const string CallbackInitSDK = "InitSDK";
        public const string CallbackLogin = "Login";
        public const string CallbackLogout = "Logout";
        public const string CallbackPay = "Pay";
        public const string CallbackExitSDK = "ExitSDK";
        public const string CallbackSwitchUser = "SwitchUser";

        private static IThirdPartySDKConfig _config;
        /// <summary>
        /// The first call creates a GoogleSDKConfig and caches it in _config, and every later call
        /// returns that same object.
        /// </summary>
        public static IThirdPartySDKConfig GetConfig()
        {
            if (_config == null)
            {
                _config = new GoogleSDKConfig();
            }
            return _config;
        }
    }
}
