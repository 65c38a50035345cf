/*
 * Serializable pair linking a player Guid to a daldedor Guid.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class PlayerIdWithDaldedorId
    {
        public Guid PlayerId { get; set; }

        public Guid DaldedorId { get; set; }
    }
}
