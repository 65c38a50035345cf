namespace Assets.Scripts.ThirdPartySDK
{
    /// <summary>
    /// The stages of play reported to the channel's SDK (SubmitGameProcessInfo); passed as an int.
    /// No stage is reported yet.
    /// </summary>
    public enum GameProcessStages
    {
    }
}
