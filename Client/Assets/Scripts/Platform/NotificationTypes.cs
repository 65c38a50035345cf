namespace Assets.Scripts.Platform
{
    /// <summary>
    /// The kinds of local notification the game schedules on the device; the value identifies the
    /// notification to the plugin, so it must not change once used. None is scheduled yet.
    /// </summary>
    public enum NotificationTypes
    {
    }
}
