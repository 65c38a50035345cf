using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class FightPointUtility
    {
        /// <summary>
        /// HP points per fight point; the other stats count one for one.
        /// </summary>
        public const uint HpPerFightPoint = 5;

        /// <summary>
        /// Fight points for each level of each learned skill.
        /// </summary>
        public const uint FightPointPerSkillLevel = 10;

        /// <summary>
        /// The player's own fight point from stats and skills. For example, Hp 100, Attack 20 and one
        /// skill at level 3 give 100 / 5 + 20 + 3 × 10 = 70.
        /// </summary>
        public static uint CalculatePlayerFightPoint(DaldedorAttribute attribute, Dictionary<string, byte> skills)
        {
            uint fightPoint = attribute.Hp / HpPerFightPoint + attribute.Attack + attribute.Defense + attribute.SpAtk
                + attribute.SpDef + attribute.Speed + attribute.Critical + attribute.AvoidCritical;
            if (skills != null)
            {
                foreach (var level in skills.Values)
                    fightPoint += level * FightPointPerSkillLevel;
            }
            return fightPoint;
        }
    }
}
