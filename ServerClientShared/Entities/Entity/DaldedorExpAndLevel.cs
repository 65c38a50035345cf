/*
 * Reports one Daldedor's experience and level, each beside an added amount, plus a signed
 * DetaFightPoint and an unsigned FightPoint.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class DaldedorExpAndLevel
    {
        public DaldedorExpAndLevel()
        {
        }
        public uint Exp { get; set; }
        public uint AddExp { get; set; }
        public byte Level { get; set; }
        public uint AddLevel { get; set; }
        public int DetaFightPoint { get; set; }
        public uint FightPoint { get; set; }
    }
}
