/*
 * Triggers numbered by position, from Self 0 to RechargeGuild2000 21; each guild member is 9 above
 * its plain twin.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum RedEnvelopeTriggers
    {
        Self,
        Random,
        Timer,
        Got6StarDaldedor,
        /// <summary>
        /// Values follow declaration order, not the name suffix: Recharge10 is 6, after Recharge68
        /// at 5.
        /// </summary>
        Recharge30,
        Recharge68,
        Recharge10,
        Recharge50,
        Recharge100,
        Recharge300,
        Recharge500,
        Recharge1000,
        Recharge2000,
        RechargeGuild30,
        RechargeGuild68,
        RechargeGuild10,
        RechargeGuild50,
        RechargeGuild100,
        RechargeGuild300,
        RechargeGuild500,
        RechargeGuild1000,
        RechargeGuild2000
        
    }
}
