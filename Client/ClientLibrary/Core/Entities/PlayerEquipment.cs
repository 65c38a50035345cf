/*
 * Presents one server equipment record to client code through IPlayerEquipmentEntity and keeps no
 * state of its own beyond a reference to that record. Each property reads and writes the wrapped
 * PlayerEquipmentEntity, and each attribute, relic and jewel method passes its arguments to the
 * method of the same name there and returns its result unchanged. Instances come only from
 * FromServer because the constructor is private. Template is the one value worked out here, looked
 * up in the template cache by the current TemplateId.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// Client wrapper for one piece of the player's equipment; shared fields go to the wrapped
    /// server entity.
    /// </summary>
    public class PlayerEquipment : IPlayerEquipmentEntity
    {
        /// <summary>
        /// Every member except IsClientEntity goes through this reference, and Template goes
        /// through it via TemplateId. A wrapper built from a null record therefore throws
        /// NullReferenceException on its first such access.
        /// </summary>
        private PlayerEquipmentEntity _sharedEquipmentEntity;

        private PlayerEquipment() { }

        public static PlayerEquipment FromServer(PlayerEquipmentEntity serverEntity)
        {
            // The object initializer sets the record before the wrapper is returned, so no caller
            // ever holds a wrapper with it unset.
            return new PlayerEquipment { _sharedEquipmentEntity = serverEntity };
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public PlayerEquipmentTemplate Template
        {
            // The template is looked up on each read and not stored, so once TemplateId is set,
            // the next read already follows the new id.
            get { return TemplateManager.Instance.FindTemplateFromCache<PlayerEquipmentTemplate>(TemplateId); }
        }

        public Guid Id { get { return _sharedEquipmentEntity.Id; } set { _sharedEquipmentEntity.Id = value; } }

        public string TemplateId { get { return _sharedEquipmentEntity.TemplateId; } set { _sharedEquipmentEntity.TemplateId = value; } }

        public byte EnhanceLevel { get { return _sharedEquipmentEntity.EnhanceLevel; } set { _sharedEquipmentEntity.EnhanceLevel = value; } }

        public bool IsEquipped { get { return _sharedEquipmentEntity.IsEquipped; } set { _sharedEquipmentEntity.IsEquipped = value; } }

        public uint RelicExp { get { return _sharedEquipmentEntity.RelicExp; } set { _sharedEquipmentEntity.RelicExp = value; } }

        public uint ProvideRelicExp { get { return _sharedEquipmentEntity.ProvideRelicExp; } set { _sharedEquipmentEntity.ProvideRelicExp = value; } }

        public uint BaseFightPoint { get { return _sharedEquipmentEntity.BaseFightPoint; } set { _sharedEquipmentEntity.BaseFightPoint = value; } }

        public uint EnhanceFightPoint { get { return _sharedEquipmentEntity.EnhanceFightPoint; } set { _sharedEquipmentEntity.EnhanceFightPoint = value; } }

        /// <summary>
        /// Unlike BaseFightPoint and EnhanceFightPoint, this property has no setter here, so client
        /// code cannot assign the total through this type.
        /// </summary>
        public uint TotalFightPoint { get { return _sharedEquipmentEntity.TotalFightPoint; } }

        /// <summary>
        /// The wrapper makes no copy of its own. It returns whatever the record's getter returns,
        /// and a set replaces the record's dictionary.
        /// </summary>
        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> RandomAttributes { get { return _sharedEquipmentEntity.RandomAttributes; } set { _sharedEquipmentEntity.RandomAttributes = value; } }

        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> FixedAttributes { get { return _sharedEquipmentEntity.FixedAttributes; } set { _sharedEquipmentEntity.FixedAttributes = value; } }

        public bool AddFixedAttribute(FightAttributeTypes type, ushort baseAttributeValue, ushort enhanceAttributeValue)
        {
            // Success comes back as the record's bool. The wrapper adds no check of its own on the
            // type or the values.
            return _sharedEquipmentEntity.AddFixedAttribute(type, baseAttributeValue, enhanceAttributeValue);
        }

        public bool UpdateFixedAttribute(FightAttributeTypes type, ushort baseAttributeValue, ushort enhanceAttributeValue)
        {
            return _sharedEquipmentEntity.UpdateFixedAttribute(type, baseAttributeValue, enhanceAttributeValue);
        }

        public Dictionary<string, RelicAttribute> RelicAttributes { get { return _sharedEquipmentEntity.RelicAttributes; } set { _sharedEquipmentEntity.RelicAttributes = value; } }

        public void AddRelicAttribute(string templateId, byte level, ushort attributeValue)
        {
            _sharedEquipmentEntity.AddRelicAttribute(templateId, level, attributeValue);
        }

        public void UpdateRelicAttribute(string templateId, byte level, ushort attributeValue)
        {
            _sharedEquipmentEntity.UpdateRelicAttribute(templateId, level, attributeValue);
        }

        public void ClearRelicAttributes()
        {
            _sharedEquipmentEntity.ClearRelicAttributes();
        }

        public Dictionary<byte, PlayerEquipmentJewelInfo> JewelList { get { return _sharedEquipmentEntity.JewelList; } set { _sharedEquipmentEntity.JewelList = value; } }

        public GameErrorCode Drill(byte position)
        {
            // The jewel-slot actions return the record's GameErrorCode as is, so callers compare
            // it with GameErrorCode.Ok, as the inventory methods do.
            return _sharedEquipmentEntity.Drill(position);
        }

        public GameErrorCode InlayJewel(byte position, string jewelId)
        {
            return _sharedEquipmentEntity.InlayJewel(position, jewelId);
        }

        public GameErrorCode DigoutJewel(byte position)
        {
            return _sharedEquipmentEntity.DigoutJewel(position);
        }
    }
}
