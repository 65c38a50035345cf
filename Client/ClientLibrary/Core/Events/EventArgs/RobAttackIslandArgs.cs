/*
 * Event data whose only public member is Win, which reads the private win field; the other private
 * fields hold rob counts, end times, defending islands and rob awards that the class does not
 * expose.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;
    using System.Collections.Generic;
    using ServerClientShared.Entities.Entity;

    public class RobAttackIslandArgs : EventArgs
    {
        public bool Win
        {
            get
            {
                return win;
            }
        }
        private byte remainPk;
        private byte remainRob;
        private DateTime robEndTime;
        private DateTime attackUsefullEndTime;
        private bool win;
        private List<GlobalIslandEntity> defendIslands;
        private Dictionary<Guid, DaldedorEntity> robAwards;
    }

}
