/*
 * Holds one float change for each of seven fight stats, from Speed through Critical; no unit or
 * scale is set here.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class FightAttributeChanges
    {
        public float Speed { get; set; }
        public float Attack { get; set; }
        public float Defense { get; set; }
        public float SpAtk { get; set; }
        public float SpDef { get; set; }
        public float Accuracy { get; set; }
        public float Critical { get; set; }
    }
}
