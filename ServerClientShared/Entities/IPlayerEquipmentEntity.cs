/*
 * Contract for one equipment instance, identified by a Guid and a template id, carrying enhance
 * level, equipped state, relic experience and fight points. It holds three attribute sets: random
 * and fixed ones keyed by FightAttributeTypes, and relic ones keyed by template id. Fixed and
 * relic attributes have their own add and update methods. Jewel sockets live in JewelList, keyed
 * by byte position, and are changed through Drill, InlayJewel and DigoutJewel, each of which
 * returns a GameErrorCode.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IPlayerEquipmentEntity : IEntity
    {
        Guid Id { get; set; }
        string TemplateId { get; set; }
        byte EnhanceLevel { get; set; }
        bool IsEquipped { get; set; }
        uint RelicExp { get; set; }
        uint ProvideRelicExp { get; set; }
        uint BaseFightPoint { get; set; }

        uint EnhanceFightPoint { get; set; }

        /// <summary>
        /// Has no setter, unlike BaseFightPoint and EnhanceFightPoint, so callers cannot assign the
        /// total directly.
        /// </summary>
        uint TotalFightPoint { get; }

        Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> RandomAttributes { get; set; }

        Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> FixedAttributes { get; set; }

        bool AddFixedAttribute(FightAttributeTypes type, ushort baseAttributeValue, ushort enhanceAttributeValue);

        bool UpdateFixedAttribute(FightAttributeTypes type, ushort baseAttributeValue, ushort enhanceAttributeValue);

        Dictionary<string, RelicAttribute> RelicAttributes { get; set; }

        void AddRelicAttribute(string templateId, byte level, ushort attributeValue);

        void UpdateRelicAttribute(string templateId, byte level, ushort attributeValue);

        void ClearRelicAttributes();

        Dictionary<byte, PlayerEquipmentJewelInfo> JewelList { get; set; }

        /// <summary>
        /// Each jewel method takes a byte position, the same type as the JewelList key.
        /// </summary>
        GameErrorCode Drill(byte position);

        GameErrorCode InlayJewel(byte position, string jewelId);

        GameErrorCode DigoutJewel(byte position);
    }
}
