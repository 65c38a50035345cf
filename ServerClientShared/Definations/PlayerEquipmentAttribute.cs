/*
 * Serializable equipment stat of a given FightAttributeTypes type, with base and enhance parts and
 * their sum.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class PlayerEquipmentAttribute
    {
        public FightAttributeTypes Type { get; set; }

        public UInt16 BaseAttributeValue { get; set; }

        public UInt16 EnhanceAttributeValue { get; set; }

        /// <summary>
        /// The addition happens in int and is then cast to UInt16. In an unchecked context, 60000 +
        /// 10000 = 70000 therefore wraps to 4464.
        /// </summary>
        public UInt16 TotalAttributeValue { get { return (UInt16)(BaseAttributeValue + EnhanceAttributeValue); } }
    }
}
