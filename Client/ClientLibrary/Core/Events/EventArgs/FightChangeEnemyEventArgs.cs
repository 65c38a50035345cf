/*
 * Event data for a fight whose opponent changes, carrying the fight record and the next opponent's
 * name.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    public class FightChangeEnemyEventArgs : EventArgs
    {
        /// <summary>
        /// The name defaults to an empty string when omitted and, unlike RecordInfo, stays publicly
        /// settable.
        /// </summary>
        public FightChangeEnemyEventArgs(Record record, string name = "")
        {
            this.RecordInfo = record;
            this.NextFightPlayerName = name;
        }

        public Record RecordInfo { get; private set; }

        public string NextFightPlayerName { get; set; }
    }
}
