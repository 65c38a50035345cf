/*
 * Serializable pair of a Guid identifier and a DateTime value.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class GuidWithDate
    {
        public Guid Id { get; set; }

        public DateTime Date { get; set; }
    }
}
