/*
 * Three per-level equipment costs: experience to level up, and game money for relic inheritance
 * and for relic level-up.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    public class PlayerEquipmentLevelInfo
    {
        public PlayerEquipmentLevelInfo() { }

        public uint LevelUpConsumeExp { get; internal set; }
        public uint RelicInheritConsumeGameMoney { get; internal set; }
        public uint RelicLevelUpConsumeGameMoney { get; internal set; }
    }
}
