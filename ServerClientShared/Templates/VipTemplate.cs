/*
 * Maps one VIP level. It holds the real money figure for that level, per-level counts for several
 * purchases and actions, on/off privileges as bools, the VipBox id and a description. Values are
 * only stored here; nothing checks them.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("Vip")]
    public class VipTemplate : ITemplate
    {
        public string Id { get; internal set; }

        public byte Level { get; internal set; }

        public uint RealMoney { get; internal set; }

        /// <summary>
        /// These counts are bytes, so each lies in 0 to 255.
        /// </summary>
        public byte BuyGameMoneyCount { get; internal set; }

        public byte BuyFastFightCount { get; internal set; }

        public byte BuyFightWithBossCount { get; internal set; }

        public byte ResetDestinyTowerCount { get; internal set; }

        public bool RealMoneyRefreshDaldedor { get; internal set; }

        public byte BuyArenaFightCount { get; internal set; }

        public bool CanSweepBoss { get; internal set; }

        public bool CanRefreshShop { get; internal set; }

        public bool CustomAvatar { get; internal set; }

        public byte ForgePlayerEquipmentCount { get; internal set; }

        public string VipBox { get; internal set; }

        public byte GuildDonationCount { get; internal set; }

        /// <summary>
        /// Unlike the byte counts, this is a signed int.
        /// </summary>
        public int IslandAction { get; internal set; }

        public string PrivilegeDescription { get; internal set; }
    }
}
