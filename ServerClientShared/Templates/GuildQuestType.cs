/*
 * Enumerates guild quest kinds with explicit numeric values, so each name keeps its number even if
 * members are added or reordered.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [DoNotRenameMember]
    public enum GuildQuestType
    {
        Stage = 0,
        LevelUpSkill = 1,
        LevelUpEquipment = 2,
        WaterTree = 3,
        StealTree = 4,
        RarityUpEquipment=5,
        Arena = 6,
        RefreshDaldedor=7,
        GenerateDaldedor=8,
        DestinyTower=9
    }
}
