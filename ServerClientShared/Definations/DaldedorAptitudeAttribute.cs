namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// Per-stat aptitude factors as doubles, without the critical stats that DaldedorAttribute has.
    /// </summary>
    public class DaldedorAptitudeAttribute
    {
        public double Hp { get; set; }

        public double Attack { get; set; }

        public double Defense { get; set; }

        public double SpAtk { get; set; }

        public double SpDef { get; set; }

        public double Speed { get; set; }
    }
}
