/*
 * Describes the effect of one action on one target: the action type, target id, value change,
 * several 64-bit hit point figures and an effect level, as plain data with no logic.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class Victim
    {
        public Victim()
        {
        }

        public   ActionType ActionType { get; set; }
        public   Guid TargetId { get; set; }
        public   Int64 ChangeValue { get; set; }
        public     Int64 DrainHp { get; set; }
        public     Int64 RecoilHp { get; set; } 
        public     Int64 SelfHp { get; set; }
        public    Int64 TargetHp { get; set; }  
        public    EffectLevels EffectLevel { get; set; }
    }
}
