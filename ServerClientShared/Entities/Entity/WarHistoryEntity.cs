/*
 * Server-side list of a war's events; the private constructor makes CreateForNet the only way to
 * build one, and it starts with an empty event list.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class WarHistoryEntity : IWarHistoryEntity
    {
        private WarHistoryEntity()
        {
            WarEvents = new List<WarEventInfo>();
        }

        public List<WarEventInfo> WarEvents { get; set; }

        public bool IsClientEntity
        {
            get { return false; }
        }

        public static WarHistoryEntity CreateForNet()
        {
            return new WarHistoryEntity();
        }
    }
}
