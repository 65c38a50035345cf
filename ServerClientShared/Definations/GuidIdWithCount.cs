/*
 * Serializable pair of a Guid identifier and a signed 32-bit count.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class GuidIdWithCount
    {
        public Guid Id { get; set; }

        public Int32 Count { get; set; }
    }
}
