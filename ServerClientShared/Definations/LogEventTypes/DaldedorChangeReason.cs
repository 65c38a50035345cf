/*
 * Names the causes of a Daldedor change as int constants numbered from zero in declaration order.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes
{
    public enum DaldedorChangeReason
    {
        WonderConsume,
        FightLoot,
        AreanShop,
        WonderGet,
        CachaGet,
        GetFromAttachMent,
        GuildShop,
        DayGift,
        BuyArenaShopItems,
        FristFightOnStage1,
        FristFightOnStage2,
        FristFightOnStage3,
        /// <summary>
        /// None is 12, not zero, so an unset value defaults to WonderConsume rather than None.
        /// </summary>
        None,
        FirstQuickFight,
        FristFightWithBossAward,
        PlayerInit,
        OpenDaldedorEgg,
        FightWithWarMonster
    }
}
