/*
 * Serializable pairing of a player with an unsigned count, with no behavior of its own.
 */
using System;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    [Serializable]
    public class RedEnvelopeEntity
    {
        public RedEnvelopeEntity()
        {
           
        }

        public BasePlayerEntity Player { get; set; }

        public uint Count { get; set; }
    }

}
