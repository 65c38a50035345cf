/*
 * Maps one "RareGacha" entry: item id, int Weight and WeightPosition, and the IsShow flag. It also
 * carries an IsFirstGacha flag, which neither part template has.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion

    [TemplateMappingOptions("RareGacha")]
    public class RareGachaTemplate : ITemplate
    {
        public string Id { get; internal set; }
        public string ItemId { get; internal set; }
        public int Weight { get; internal set; }
        public int WeightPosition { get; internal set; }
        public bool IsShow { get; internal set; }
        public bool IsFirstGacha { get; internal set; }
    }
}
