/*
 * Pairs a player id with an unsigned count for one rank entry; both properties store values
 * unchecked, and the count cannot be negative.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class RedEnvelopeRankInfo
    {
        private Guid _playerId;
        private uint _count;

        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        public uint Count
        {
            get { return _count; }
            set { _count = value; }
        }
    }
}
