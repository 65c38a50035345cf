/*
 * One equipment stat: which fight attribute type it affects and its unsigned value.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class EquipmentAttribute
    {
        public FightAttributeTypes Type { get; set; }

        public UInt32 FightAttributeValue { get; set; }
    }
}
