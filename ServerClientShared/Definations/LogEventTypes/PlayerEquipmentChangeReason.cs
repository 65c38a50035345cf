/*
 * Names the causes of a player equipment change as int constants in declaration order, with None
 * at 0 through PlayerInit at 16.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes
{
    public enum PlayerEquipmentChangeReason
    {
        None,
        SellPlayerEquipments,
        LevelUpRelic,
        RemoveEquipment,
        AddEquipment,
        ChangeEquipment,
        FightLoot,
        GetAttachments,
        FusionPlayerEquipment,
        ForgePlayerEquipment,
        HonorForgePlayerEquipment,
        BuyShopItems,
        /// <summary>
        /// FristFightOnStage1 is 12 here, which differs from its number in the other reason enums.
        /// </summary>
        FristFightOnStage1,
        FristFightOnStage2,
        FristFightOnStage3,
        FirstQuickFight,
        PlayerInit
    }
}
