/*
 * Pairs one fight attribute type with ushort lower and upper bounds; unlike the templates, it has
 * public setters and no mapping attribute.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion

    public class RandomAttributeInfo
    {
        public FightAttributeTypes AttributeType { get; set; }
        public ushort LowerLimit { get; set; }
        public ushort UpperLimit { get; set; }
    }
}
