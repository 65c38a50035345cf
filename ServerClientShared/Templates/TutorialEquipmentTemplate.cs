/*
 * Holds a tutorial equipment entry: the player equipment id, how many random attributes to roll,
 * and a DaldedorAttribute of attribute values. RandomAttributeDictionary turns that attribute
 * object into a lookup keyed by FightAttributeTypes. The lookup is built on first read and then
 * cached in the private field.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    public class TutorialEquipmentTemplate : ITemplate
    {
        /// <summary>
        /// Cache behind RandomAttributeDictionary. It is null until the getter first runs.
        /// </summary>
        private Dictionary<FightAttributeTypes, UInt16> _randomAttributeDictionary;
        public String Id { get; internal set; }

        public string PlayerEquipmentId { get; internal set; }

        public Byte RandomAttributeCount { get; internal set; }

        public DaldedorAttribute RandomAttributes { get; internal set; }

        [NoXmlMapping]
        public Dictionary<FightAttributeTypes, UInt16> RandomAttributeDictionary
        {
            get
            {
                // Built only once. After the first read, later changes to RandomAttributes do not
                // show up, because the cached dictionary is returned as it is.
                if (_randomAttributeDictionary == null)
                {
                    _randomAttributeDictionary = new Dictionary<FightAttributeTypes, UInt16>();
                    // This adds six entries, one per attribute. Each value goes through an
                    // explicit UInt16 cast, so only values in 0 to 65535 survive it intact.
                    _randomAttributeDictionary.Add(FightAttributeTypes.Attack, (UInt16)RandomAttributes.Attack);
                    _randomAttributeDictionary.Add(FightAttributeTypes.Defense, (UInt16)RandomAttributes.Defense);
                    _randomAttributeDictionary.Add(FightAttributeTypes.Hp, (UInt16)RandomAttributes.Hp);
                    _randomAttributeDictionary.Add(FightAttributeTypes.SpAtk, (UInt16)RandomAttributes.SpAtk);
                    _randomAttributeDictionary.Add(FightAttributeTypes.SpDef, (UInt16)RandomAttributes.SpDef);
                    _randomAttributeDictionary.Add(FightAttributeTypes.Speed, (UInt16)RandomAttributes.Speed);
                }
                return _randomAttributeDictionary;
            }
        }
    }
}
