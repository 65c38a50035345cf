/*
 * Sums a piece of equipment's fixed and random attribute dictionaries into one new
 * DaldedorAttribute, with AddAttributes doing the per-entry work for each dictionary in turn.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class PlayerEquipmentUtility
    {
        /// <summary>
        /// The stats an item adds to its wearer: the total (base plus enhance) of each fixed and
        /// random attribute, added up per attribute type.
        /// </summary>
        public static DaldedorAttribute GetPlayerEquipmentTotalAttribute(IPlayerEquipmentEntity playerEquipment)
        {
            // The sum goes into a new DaldedorAttribute rather than into anything the entity
            // holds.
            var result = new DaldedorAttribute();
            AddAttributes(result, playerEquipment.FixedAttributes);
            // Both dictionaries add into the same fields: a fixed Attack total of 30 and a random
            // Attack total of 12 give Attack 42.
            AddAttributes(result, playerEquipment.RandomAttributes);
            return result;
        }

        private static void AddAttributes(DaldedorAttribute result, Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> attributes)
        {
            // A missing dictionary adds nothing instead of failing.
            if (attributes == null)
                return;
            foreach (var attribute in attributes)
            {
                uint value = attribute.Value.TotalAttributeValue;
                // A key outside these eight types matches no case, and its value is dropped.
                switch (attribute.Key)
                {
                    case FightAttributeTypes.Hp: result.Hp += value; break;
                    case FightAttributeTypes.Attack: result.Attack += value; break;
                    case FightAttributeTypes.Defense: result.Defense += value; break;
                    case FightAttributeTypes.SpAtk: result.SpAtk += value; break;
                    case FightAttributeTypes.SpDef: result.SpDef += value; break;
                    case FightAttributeTypes.Speed: result.Speed += value; break;
                    case FightAttributeTypes.Critical: result.Critical += value; break;
                    case FightAttributeTypes.AvoidCritical: result.AvoidCritical += value; break;
                }
            }
        }
    }
}
