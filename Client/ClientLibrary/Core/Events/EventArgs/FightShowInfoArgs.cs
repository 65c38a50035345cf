/*
 * Event data pairing an ActionShowInfo with the fight Record it belongs to, so a handler can
 * display one fight action against its record; both are set in the constructor and read-only
 * afterwards.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    public class FightShowInfoArgs : EventArgs
    {
        public FightShowInfoArgs(ActionShowInfo action, Record recordInfo)
        {
            this.FightShowInfo = action;
            this.RrcordInfo = recordInfo;           
        }

        public ActionShowInfo FightShowInfo { get; private set; }

        public Record RrcordInfo { get; private set; }        
    }
}
