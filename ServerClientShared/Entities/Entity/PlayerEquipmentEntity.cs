/*
 * Models one piece of player equipment: fixed, random and relic attribute maps, a fight point
 * split into base and enhance parts, and jewel slots keyed by position. The private constructor
 * creates all four dictionaries empty, so CreateForNet is how outside code gets an instance. Jewel
 * slots move through Drill, then InlayJewel, then DigoutJewel. Each returns a GameErrorCode
 * instead of throwing when the slot is in the wrong state.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class PlayerEquipmentEntity:IEntity,IPlayerEquipmentEntity
    {
        private PlayerEquipmentEntity()
        {
            RandomAttributes = new Dictionary<FightAttributeTypes, PlayerEquipmentAttribute>();
            FixedAttributes = new Dictionary<FightAttributeTypes, PlayerEquipmentAttribute>();
            RelicAttributes = new Dictionary<string, RelicAttribute>();
            JewelList = new Dictionary<byte, PlayerEquipmentJewelInfo>();
        }
        public bool IsClientEntity { get { return false; } }

        public Guid Id { get; set; }

        public string TemplateId { get; set; }
        /// <summary>
        /// 强化等级
        /// </summary>
        public byte EnhanceLevel { get; set; }
        /// <summary>
        /// 是否被装备
        /// </summary>
        public bool IsEquipped { get; set; }
        /// <summary>
        /// 遗物经验
        /// </summary>
        public uint RelicExp { get; set; }
        /// <summary>
        /// 该装备提供的遗物经验值
        /// </summary>
        public uint ProvideRelicExp { get; set; }
        /// <summary>
        /// 基础战力，非强化战力
        /// </summary>
        public uint BaseFightPoint { get; set; }
        /// <summary>
        /// 强化战力
        /// </summary>
        public uint EnhanceFightPoint { get; set; }

        /// <summary>
        /// Computed on every read and never stored, so changing either part changes the total.
        /// </summary>
        public uint TotalFightPoint { get { return BaseFightPoint + EnhanceFightPoint; } }
        /// <summary>
        /// 随机上阵属性
        /// </summary>
        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> RandomAttributes { get; set; }
        /// <summary>
        /// 固定属性
        /// </summary>
        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> FixedAttributes { get; set; }

        /// <summary>
        /// 添加固定属性，该类型已存在时返回false。
        /// </summary>
        public bool AddFixedAttribute(FightAttributeTypes type, ushort baseAttributeValue, ushort enhanceAttributeValue)
        {
            if (FixedAttributes.ContainsKey(type))
            {
                return false;
            }
            FixedAttributes.Add(type, new PlayerEquipmentAttribute
            {
                Type = type,
                BaseAttributeValue = baseAttributeValue,
                EnhanceAttributeValue = enhanceAttributeValue
            });
            return true;
        }

        /// <summary>
        /// Changes the stored attribute object in place; the assignments compile only because
        /// PlayerEquipmentAttribute is a reference type. When the type is absent it returns false
        /// without adding anything, the mirror of AddFixedAttribute.
        /// </summary>
        public bool UpdateFixedAttribute(FightAttributeTypes type, ushort baseAttributeValue, ushort enhanceAttributeValue)
        {
            if (!FixedAttributes.ContainsKey(type))
            {
                return false;
            }
            FixedAttributes[type].BaseAttributeValue = baseAttributeValue;
            FixedAttributes[type].EnhanceAttributeValue = enhanceAttributeValue;
            return true;
        }

        /// <summary>
        /// 遗物属性
        /// </summary>
        public Dictionary<string, RelicAttribute> RelicAttributes { get; set; }

        /// <summary>
        /// 添加遗物属性
        /// </summary>
        public void AddRelicAttribute(string templateId, byte level, ushort attributeValue)
        {
            // Dictionary.Add throws on a templateId that is already present, unlike
            // AddFixedAttribute, which returns false for a duplicate.
            RelicAttributes.Add(templateId, new RelicAttribute
            {
                TemplateId = templateId, 
                Level = level, 
                AttributeValue = attributeValue
            });
        }

        public void UpdateRelicAttribute(string templateId, byte level, ushort attributeValue)
        {
            // A missing templateId is ignored, and no result tells the caller.
            if (!RelicAttributes.ContainsKey(templateId))
            {
                return;
            }
            RelicAttributes[templateId].Level = level;
            RelicAttributes[templateId].AttributeValue = attributeValue;
        }

        public void ClearRelicAttributes()
        {
            RelicAttributes.Clear();
        }

        public Dictionary<byte, PlayerEquipmentJewelInfo> JewelList { get; set; }

        public GameErrorCode Drill(byte position)
        {
            // JewelList starts empty, so every jewel method returns JewelPositionError until slots
            // are added to it.
            if(!JewelList.ContainsKey(position))
                return GameErrorCode.JewelPositionError;
            if(JewelList[position].IsOpened)
                return GameErrorCode.JewelPositionIsOpened;
            // Opening changes the stored PlayerEquipmentJewelInfo in place, which compiles only
            // because it is a reference type.
            JewelList[position].IsOpened = true;
            return GameErrorCode.Ok;
        }

        public GameErrorCode InlayJewel(byte position, string jewelId)
        {
            if(!JewelList.ContainsKey(position))
                return GameErrorCode.JewelPositionError;
            // Order matters: an unknown position is reported before a closed slot, and a closed
            // slot before an occupied one.
            if(!JewelList[position].IsOpened)
                return GameErrorCode.JewelPositionNotOpened;
            // A slot counts as empty when JewelItemId is null or "", the value DigoutJewel leaves
            // behind.
            if (!string.IsNullOrEmpty(JewelList[position].JewelItemId))
                return GameErrorCode.JewelPositionIsInlaid;
            JewelList[position].JewelItemId = jewelId;
            return GameErrorCode.Ok;
        }

        public GameErrorCode DigoutJewel(byte position)
        {
            if(!JewelList.ContainsKey(position))
                return GameErrorCode.JewelPositionError;
            if(string.IsNullOrEmpty(JewelList[position].JewelItemId))
                return GameErrorCode.JewelPositionIsNotInlaid;
            // Resetting to "" still passes InlayJewel's IsNullOrEmpty test, so the slot can take a
            // new jewel.
            JewelList[position].JewelItemId = "";
            return GameErrorCode.Ok;
        }

        public static PlayerEquipmentEntity CreateForNet()
        {
            return new PlayerEquipmentEntity();
        }
    }
}
