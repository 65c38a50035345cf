/*
 * Holds eight unsigned stats, including Critical and AvoidCritical, and combines two instances
 * field by field. The + and - operators each build a new instance and leave both operands
 * unchanged. ToString writes the eight values comma-separated in a fixed order. A null operand to
 * either operator throws a NullReferenceException as soon as its first property is read.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class DaldedorAttribute
    {
        public UInt32 Hp { get; set; }

        public UInt32 Attack { get; set; }

        public UInt32 Defense { get; set; }

        public UInt32 SpAtk { get; set; }

        public UInt32 SpDef { get; set; }

        public UInt32 Speed { get; set; }

        public UInt32 Critical { get; set; }

        public UInt32 AvoidCritical { get; set; }

        public override string ToString()
        {
            // Fixed order Hp, Attack, Defense, SpAtk, SpDef, Speed, Critical, AvoidCritical;
            // DaldedorAttributeChanges.ToString uses the same order.
            return String.Format("{0},{1},{2},{3},{4},{5},{6},{7}",Hp,Attack,Defense,SpAtk,SpDef,Speed,Critical,AvoidCritical);
        }

        /// <summary>
        /// Adds each of the eight fields on its own. A sum above 4294967295 wraps around in the
        /// default unchecked context, so 4294967295 + 1 gives 0 rather than throwing.
        /// </summary>
        public static DaldedorAttribute operator +(DaldedorAttribute lhs,DaldedorAttribute rhs)
        {
            var result = new DaldedorAttribute
                {
                    Hp = lhs.Hp + rhs.Hp,
                    Attack = lhs.Attack + rhs.Attack,
                    Defense = lhs.Defense + rhs.Defense,
                    SpAtk = lhs.SpAtk + rhs.SpAtk,
                    SpDef = lhs.SpDef + rhs.SpDef,
                    Speed = lhs.Speed + rhs.Speed,
                    Critical = lhs.Critical + rhs.Critical,
                    AvoidCritical = lhs.AvoidCritical + rhs.AvoidCritical
                };
            return result;
        }

        /// <summary>
        /// Unsigned subtraction: 5 - 7 wraps to 4294967294 rather than going negative. Use
        /// DaldedorAttributeChanges for signed deltas.
        /// </summary>
        public static DaldedorAttribute operator -(DaldedorAttribute lhs, DaldedorAttribute rhs)
        {
            // All eight fields are subtracted, Critical and AvoidCritical included, and the result
            // is a fresh object.
            var result = new DaldedorAttribute
            {
                Hp = lhs.Hp - rhs.Hp,
                Attack = lhs.Attack - rhs.Attack,
                Defense = lhs.Defense - rhs.Defense,
                SpAtk = lhs.SpAtk - rhs.SpAtk,
                SpDef = lhs.SpDef - rhs.SpDef,
                Speed = lhs.Speed - rhs.Speed,
                Critical = lhs.Critical - rhs.Critical,
                AvoidCritical = lhs.AvoidCritical - rhs.AvoidCritical
            };
            return result;
        }
    }
}
