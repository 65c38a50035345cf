/*
 * Names the causes of an item change as int constants in declaration order, from None at 0 up to
 * WhenLoadGame at 55. Members added only at the end keep existing numbers stable, while an
 * insertion shifts every later value.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes
{
    public enum ItemChangeReason
    {
        /// <summary>
        /// None is first, so it is the value an unset ItemChangeReason holds.
        /// </summary>
        None,
        NormalGacha,
        RareGacha,
        Generate,
        SellItem,
        UseItems,
        OpenTreasureBox,
        LevelUpJewel,
        DisassembleJewel,
        LevelUpPlayerEquipment,
        DrillPlayerEquipment,
        InlayJewel,
        LevelUpEquippedJewel,
        LevelUpSkill,
        EvolveDaldedor,
        EatExperiencePotion,
        CancelGenerate,
        CancelRoom,
        ConsumeEquipment,
        DigoutJewel,
        /// <summary>
        /// Names shared with other reason enums carry different numbers: BuyArenaShopItems is 20
        /// here but 8 in DaldedorChangeReason, so map between the enums by name, not by casting the
        /// int.
        /// </summary>
        BuyArenaShopItems,
        DestinyTowerBossLoot,
        SweepDestinyTowerLoot,
        StageLoot,
        StageBossLoot,
        GatherBerry,
        StealBerry,
        ReleaseDaldedor,
        GetAttachments,
        BuyShopItems,
        FirstFight,
        FristFightOnStage1,
        FristFightOnStage2,
        FristFightOnStage3,
        FirstQuickFight,
        BuyVipBox,
        GroupCompetitionMonsterAward,
        OpenDaldedorEgg,
        RedEnvelope,
        FeedDaldedorAward,
        IslandTreasure,
        FightWithWarMonster,
        IslandMaster,
        GiveUpIsland,
        RobIsland,
        WarFightConditionAward,
        CollectionIsland,
        IslandSystemAdd,
        IslandSystemRemove,
        IslandAttack,
        IslandSystemNoFound,
        IslandBeAttack,
        IslandRealGiveUp,
        IslandRealCollection,
        CorrectWarAwards,
        WhenLoadGame
    }
}
