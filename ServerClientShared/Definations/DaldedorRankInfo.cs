/*
 * Serializable pairing of a daldedor Guid with its unsigned FightPoint value.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class DaldedorRankInfo
    {
        public Guid DaldedorId { get; set; }

        public UInt32 FightPoint { get; set; }
    }
}
