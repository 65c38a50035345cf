/*
 * One row of the Attribute template, keyed by the attacking attribute. It holds five float
 * coefficients, one per defending attribute, plus the attributes the row names as its advantage
 * and disadvantage. The class only holds these values, and no code here applies them.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 属性相克: how much an attack of one attribute does to each attribute.
    /// </summary>
    [TemplateMappingOptions("Attribute")]
    public class AttributeTemplate : ITemplate
    {
        public string Id { get; internal set; }

        public DaldedorAttributes AttackAttribute { get; internal set; }

        public float FireCoefficient { get; internal set; }

        public float WaterCoefficient { get; internal set; }

        public float GrassCoefficient { get; internal set; }

        public float LightCoefficient { get; internal set; }

        public float DarknessCoefficient { get; internal set; }

        public DaldedorAttributes AdvantageAttribute { get; internal set; }

        public DaldedorAttributes DisadvantageAttribute { get; internal set; }
    }
}
