namespace Assets.Scripts.ThirdPartySDK
{
    /// <summary>
    /// How much the SDK logs; passed to it as an int when it starts.
    /// </summary>
    public enum SdkLogLevel
    {
        LogDebug
    }
}
