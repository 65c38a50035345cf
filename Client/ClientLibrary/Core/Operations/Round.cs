/*
 * Holds one round of an operation: how long it took and its attack records, both set by the
 * constructor and replaceable later through plain properties.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class Round
    {
        private TimeSpan duringTime;

        public TimeSpan DuringTime
        {
            get { return duringTime; }
            set { duringTime = value; }
        }
        private List<AttackInfo> attackInfos;

        public List<AttackInfo> AttackInfos
        {
            get { return attackInfos; }
            set { attackInfos = value; }
        }

        /// <summary>
        /// The list is stored by reference, not copied, so later changes through the caller's list
        /// show up here.
        /// </summary>
        public Round(TimeSpan duringTime, List<AttackInfo> attackInfos)
        {
            this.DuringTime = duringTime;
            this.AttackInfos = attackInfos;
        }
    }
}
