/*
 * Maps one "RareGachaPartOne" entry: an item id with int Weight and WeightPosition values and an
 * IsShow flag. Internal setters mean only this assembly changes them.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion

    [TemplateMappingOptions("RareGachaPartOne")]
    public class RareGachaPartOneTemplate : ITemplate
    {
        public string Id { get; internal set; }
        public string ItemId { get; internal set; }
        public int Weight { get; internal set; }
        public int WeightPosition { get; internal set; }

        public bool IsShow { get; internal set; }
    }
}
