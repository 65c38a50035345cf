namespace Assets.Scripts.UI.SeaWar
{
    /// <summary>
    /// The player's tutorial flags the sea war sets and reads (bits of Player.TutorialStatus).
    /// </summary>
    internal static class TutorialFlag
    {
        /// <summary>
        /// Set when the sea war tutorial is closed; the bit after the country war guide's 9.
        /// </summary>
        public const int TF_SeaWar = 10;
    }
}
