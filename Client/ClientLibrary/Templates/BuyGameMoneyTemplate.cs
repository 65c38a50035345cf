/*
 * One row of the BuyGameMoney table: the RealMoney cost of a game-money purchase, and the weighted
 * critical entries whose multiplier may scale the game money received.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using System.Collections.Generic;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于BuyGameMoney表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("BuyGameMoney")]
    public class BuyGameMoneyTemplate : SharedTemplates
    {
        public string Id { get; internal set; }

        public byte BuyGameMoneyCount { get; internal set; }

        public uint RealMoneyCost { get; internal set; }

        /// <summary>
        /// Each entry is one multiplier band. Its Weight sets how likely the band is to be chosen.
        /// </summary>
        public List<BuyGameMoneyCriticalInfo> CriticalInfos { get; internal set; }
    }

    /// <summary>
    /// The chance (Weight) of a multiplier between the two limits when buying game money.
    /// </summary>
    public class BuyGameMoneyCriticalInfo
    {
        public byte Rarity { get; internal set; }

        public int Weight { get; internal set; }

        /// <summary>
        /// A multiplier is taken from MultiLowerLimit up to MultiUpperLimit.
        /// </summary>
        public byte MultiLowerLimit { get; internal set; }

        public byte MultiUpperLimit { get; internal set; }
    }
}
