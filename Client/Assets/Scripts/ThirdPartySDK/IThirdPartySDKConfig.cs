using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.ThirdPartySDK
{
    /// <summary>
    /// One channel's settings for its login and payment SDK: the ids and keys it was given, where
    /// its payments are reported, and how the SDK is started.
    /// </summary>
    public interface IThirdPartySDKConfig
    {
        string CpId { get; }

        string AppId { get; }

        string AppKey { get; }

        string PayNotifyUrl { get; }

        LoginSdkTypes SdkType { get; }

        string ServerId { get; }

        string ServerName { get; }

        string ClientSecret { get; }

        bool IsDebugMode { get; }

        /// <summary>
        /// The order number comes from the channel's server rather than from the game.
        /// </summary>
        bool NeedThirdPartyOrderId { get; }

        /// <summary>
        /// False when the channel takes no payment at all.
        /// </summary>
        bool Payable { get; }

        bool NeedPaySecret { get; }

        SdkLogLevel LogLevel { get; }

        SdkOrientation Orientation { get; }
    }
}
