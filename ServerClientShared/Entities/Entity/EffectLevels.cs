namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    // property of item or skill.
    public enum EffectLevels : byte
    {
        /// <summary>
        /// Stored as a byte; None is 0 and is the default.
        /// </summary>
        None,

        Normal, // normal effect

        Good, // positive effect.

        Bad // negative effect
    }
}
