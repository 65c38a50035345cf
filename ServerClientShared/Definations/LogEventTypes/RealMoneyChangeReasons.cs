/*
 * Names the causes of a real money change as int constants numbered from zero in declaration
 * order, with Charge at 0 through CorrectWarAwards at 52.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes
{
    [DoNotRenameMember]
    public enum RealMoneyChangeReasons
    {
        Charge,
        DelayedCheckIn,
        UseItem,
        BuyItem,
        SellItem,
        DeveloperCreateRole,
        ShopRefresh,
        TransformFashion,
        ExpandEquipmentBag,
        ExpandDaldedorBag,
        RefreshEffort,
        BuyGenerateCount,
        NormalGacha,
        BuyFightWithPlayerCount,
        RefreshShopItems,
        RefreshArenaShopItems,
        BuyGameMoney,
        BuySweepCount,
        QuickFightInStage,
        BuyFightWithBossCount,
        ExchangeGift,
        MailAttachment,
        CdKeyGift,
        RefreshPlayerEquipment,
        DisassembleJewel,
        RefreshForgePlayerEquipmentTemplate,
        ExpandPlayerEquipmentBag,
        CreateGuild,
        GuildDonation,
        FristFightWithBossAward,
        FristFightOnStage1,
        FristFightOnStage2,
        FristFightOnStage3,
        /// <summary>
        /// None is 33, not zero, so default(RealMoneyChangeReasons) is Charge, and an unset value
        /// reads as a charge rather than as no reason.
        /// </summary>
        None,
        GroupBuyLifeConsume,
        GameMasterCommand,
        BuyVipBox,
        ResetPvpTime,
        RevengeInGroupCompetition,
        Recharge,
        OpenTreasureBox,
        MigrateBetaVersionRechargeData,
        DrillPlayerEquipment,
        RedEnvelope,
        FeedDaldedorAward,
        IslandTreasure,
        IslandMaster,
        BuyAttackMonsterCount,
        BuyIslandAction,
        RefreshGlobalIsland,
        RevengeIsland,
        CorrectRecharge,
        /// <summary>
        /// New reasons belong after this last member, because inserting one earlier renumbers
        /// everything from that point onward.
        /// </summary>
        CorrectWarAwards
    }

}
