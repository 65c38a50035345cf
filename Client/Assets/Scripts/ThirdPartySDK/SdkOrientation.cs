namespace Assets.Scripts.ThirdPartySDK
{
    /// <summary>
    /// The screen orientation the SDK draws its own windows in; passed to it as an int.
    /// </summary>
    public enum SdkOrientation
    {
        Portrait
    }
}
