/*
 * Holds one "DaldedorWonderTradePlus" entry keyed by Id, with three byte limits, each from 0 to
 * 255: a total upper limit and a lower and upper pair.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion
    /// <summary>
    /// Template mapped from "DaldedorWonderTradePlus" configuration data.
    /// </summary>
    [TemplateMappingOptions("DaldedorWonderTradePlus")]
    public class DaldedorWonderTradePlusTemplate : ITemplate
    {
        public string Id { get;internal set; }
        public byte TotalUpperLimit { get;internal set; }

        public byte LowerLimit { get;internal set; }
        public byte UpperLimit { get;internal set; }
    }
}
