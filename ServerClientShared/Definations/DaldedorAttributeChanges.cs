/*
 * Holds signed stat deltas, with the same eight fields as DaldedorAttribute. Deltas can be built
 * from an unsigned attribute, combined into new objects with + and -, or added in place with
 * AddChanges. Change reports whether any of the six base stats is nonzero.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// Signed stat deltas, the counterpart of DaldedorAttribute for changes that may be negative.
    /// </summary>
    [Serializable]
    public class DaldedorAttributeChanges
    {
        public DaldedorAttributeChanges() { }

        /// <summary>
        /// Copies each unsigned field with an Int32 cast. A value above 2147483647 turns negative
        /// in an unchecked context. For example, the wrapped result 4294967294 from
        /// DaldedorAttribute subtraction (5 - 7) becomes -2 here, which restores the signed
        /// difference.
        /// </summary>
        public DaldedorAttributeChanges(DaldedorAttribute attribute)
        {
            Hp = (Int32)attribute.Hp;
            Attack = (Int32)attribute.Attack;
            Defense = (Int32)attribute.Defense;
            SpAtk = (Int32)attribute.SpAtk;
            SpDef = (Int32)attribute.SpDef;
            Speed = (Int32)attribute.Speed;
            Critical = (Int32)attribute.Critical;
            AvoidCritical = (Int32)attribute.AvoidCritical;
        }

        public Int32 Hp { get; set; }

        public Int32 Attack { get; set; }

        public Int32 Defense { get; set; }

        public Int32 SpAtk { get; set; }

        public Int32 SpDef { get; set; }

        public Int32 Speed { get; set; }

        public Int32 Critical { get; set; }

        public Int32 AvoidCritical { get; set; }

        /// <summary>
        /// Returns true when at least one of Hp, Attack, Defense, SpAtk, SpDef or Speed is nonzero.
        /// Critical and AvoidCritical are not checked, so a delta with only Critical = 3 returns
        /// false.
        /// </summary>
        public Boolean Change()
        {
            if(!(Hp==0&& Attack==0&& SpAtk==0&& SpDef==0&&Speed==0&&Defense==0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new object from both operands and changes neither of them. Field sums follow
        /// Int32 overflow rules.
        /// </summary>
        public static DaldedorAttributeChanges operator +(DaldedorAttributeChanges lhs, DaldedorAttributeChanges rhs)
        {
            var result = new DaldedorAttributeChanges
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
        /// Each field is lhs minus rhs, so (Hp 5) - (Hp 7) gives Hp -2 without any wrap.
        /// </summary>
        public static DaldedorAttributeChanges operator -(DaldedorAttributeChanges lhs, DaldedorAttributeChanges rhs)
        {
            var result = new DaldedorAttributeChanges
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

        /// <summary>
        /// Changes this instance in place, unlike the + operator, which allocates a new object.
        /// Passing null throws on the first field read.
        /// </summary>
        public void AddChanges(DaldedorAttributeChanges changes)
        {
            Hp += changes.Hp;
            Attack += changes.Attack;
            Defense += changes.Defense;
            SpAtk += changes.SpAtk;
            SpDef += changes.SpDef;
            Speed += changes.Speed;
            Critical += changes.Critical;
            AvoidCritical += changes.AvoidCritical;
        }

        /// <summary>
        /// Uses the same field order as DaldedorAttribute.ToString, so output from both types lines
        /// up column by column.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0},{1},{2},{3},{4},{5},{6},{7}",Hp,Attack,Defense,SpAtk,SpDef,Speed,Critical,AvoidCritical);
        }
    }
}
