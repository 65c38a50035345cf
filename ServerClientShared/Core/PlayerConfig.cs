using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    /// <summary>
    /// The player level table. The highest level is CoreSetting.MaxLevel.
    /// </summary>
    public static class PlayerConfig
    {
        static readonly Dictionary<byte, PlayerLevelUpTemplate> PlayerLevelUpTemplates = new Dictionary<byte, PlayerLevelUpTemplate>();

        /// <summary>
        /// Returns null when the level is not loaded.
        /// </summary>
        public static PlayerLevelUpTemplate GetPlayerLevelUpTemplate(byte level)
        {
            PlayerLevelUpTemplate template;
            return PlayerLevelUpTemplates.TryGetValue(level, out template) ? template : null;
        }

        /// <summary>
        /// Entries are merged by Level, as GroupCompetitionConfig does.
        /// </summary>
        public static void SetPlayerLevelUpTemplates(IEnumerable<PlayerLevelUpTemplate> templates)
        {
            foreach (PlayerLevelUpTemplate template in templates)
            {
                PlayerLevelUpTemplates[template.Level] = template;
            }
        }

        public static bool RearchMaxLevel(byte level)
        {
            return level >= OperatorBase.CoreSetting.MaxLevel;
        }

        /// <summary>
        /// True at the highest level once its experience is full, when no more can be gained.
        /// </summary>
        public static bool RearchMaxLevelAndExperince(byte level, uint exp)
        {
            return RearchMaxLevel(level) && exp >= GetPlayerLevelUpTemplate(level).CurrentLevelMaxExp;
        }
    }
}
