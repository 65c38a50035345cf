/*
 * Wears, removes and swaps player equipment. Each Can method only reads state and returns an error
 * code, and the matching action method does not repeat those checks, so callers run the check
 * first. An action method moves items between the inventory and the player's part slots and sets
 * IsEquipped. It then applies the item's total attribute as a signed delta through
 * ChangePlayerAttribute, which rewrites all eight stats and recalculates fight point. Last,
 * EquimentChangeAfter adds or subtracts the item's relic values, based on the IsEquipped flag set
 * just before.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public partial class PlayerOperator : OperatorBase
    {
        /// <summary>
        /// The full-inventory check runs first, so when the inventory is full and the part is also
        /// empty, the full-inventory error is returned.
        /// </summary>
        public GameErrorCode CanRemoveEquipment<T>(IPlayerEquipmentInventoryEntity<T> equipmentInventory, PlayerEquipmentPart part) where T : IPlayerEquipmentEntity
        {
            // Room for one item is needed, because the removed item goes back into the inventory.
            if (equipmentInventory.IsFull(1))
                return GameErrorCode.PlayerEquipmentInventoryIsFull;

            if (!_playerEntity.ContainsPlayerEquipment(part))
                return GameErrorCode.ThisPartDonotHaveEquiment;

            return GameErrorCode.Ok;
        }

        /// <summary>
        /// Nothing here checks that removeEquipment is the item that was worn at part. Stats drop
        /// by that item's full total, so an item with Hp 50 lowers player Hp by 50.
        /// </summary>
        public void RemoveEquipment<T>(IPlayerEquipmentInventoryEntity<T> equipmentInventory, PlayerEquipmentPart part, T removeEquipment, out int detaFightPoint) where T : IPlayerEquipmentEntity
        {
            // 移除了装备
            _playerEntity.DeletePlayerEquipments(part);
            // The item goes back into the inventory under its own Id.
            equipmentInventory.AddEquipment(removeEquipment.Id, removeEquipment, PlayerEquipmentChangeReason.RemoveEquipment);
            // The flag must be cleared before EquimentChangeAfter, which uses it to decide whether
            // to subtract the relic values.
            removeEquipment.IsEquipped = false;

            // 移除了属性加成
            DaldedorAttribute playerEquipmentAttribute = PlayerEquipmentUtility.GetPlayerEquipmentTotalAttribute(removeEquipment);
            // Every total is negated, so detaFightPoint, taken from the recalculation, is usually
            // zero or negative.
            ChangePlayerAttribute(-(int)playerEquipmentAttribute.Hp, -(int)playerEquipmentAttribute.Attack, -(int)playerEquipmentAttribute.Defense,
                -(int)playerEquipmentAttribute.SpAtk, -(int)playerEquipmentAttribute.SpDef, -(int)playerEquipmentAttribute.Speed,
                -(int)playerEquipmentAttribute.Critical, -(int)playerEquipmentAttribute.AvoidCritical, out detaFightPoint);

            // 文物变化
            EquimentChangeAfter(removeEquipment);
        }

        /// <summary>
        /// Only the slot and the template's part are checked. Whether the item is in the inventory
        /// or already worn is not checked here.
        /// </summary>
        public GameErrorCode CanAddEquipment<T>(T playerEquipment, PlayerEquipmentPart part) where T : IPlayerEquipmentEntity
        {
            // The allowed part comes from the item's template, not from the item entity itself.
            PlayerEquipmentTemplate template = TemplateManager.FindTemplateFromCache<PlayerEquipmentTemplate>(playerEquipment.TemplateId);
            if (!_playerEntity.ContainsPlayerEquipment(part))
            {
                // The part must be empty, and the item's template part must match it.
                return template.Part == part ? GameErrorCode.Ok : GameErrorCode.PlayerEquipmentPartNotMatch;
            }
            else
            {
                // An occupied part is refused here. Replacing what it holds goes through
                // CanChangeEquipment and ChangeEquipment.
                return GameErrorCode.HasEquipmentInThisPart;
            }
        }

        /// <summary>
        /// The slot is written before the item is deleted from the inventory. The attribute gain
        /// uses the item's full total.
        /// </summary>
        public void AddEquipment<T>(IPlayerEquipmentInventoryEntity<T> equipmentInventory, T playerEquipment, PlayerEquipmentPart part, out int detaFightPoint) where T : IPlayerEquipmentEntity
        {
            // 改变装备
            _playerEntity.AddOrUpdatePlayerEquipments(part, playerEquipment);
            // Set before EquimentChangeAfter so its relic values are added rather than subtracted.
            playerEquipment.IsEquipped = true;

            // 添加了属性加成
            DaldedorAttribute playerEquipmentAttribute = PlayerEquipmentUtility.GetPlayerEquipmentTotalAttribute(playerEquipment);
            // Positive totals raise the stats. detaFightPoint is the difference between the
            // recalculated fight point and the old one.
            ChangePlayerAttribute((int)playerEquipmentAttribute.Hp, (int)playerEquipmentAttribute.Attack, (int)playerEquipmentAttribute.Defense,
                (int)playerEquipmentAttribute.SpAtk, (int)playerEquipmentAttribute.SpDef, (int)playerEquipmentAttribute.Speed,
                (int)playerEquipmentAttribute.Critical, (int)playerEquipmentAttribute.AvoidCritical, out detaFightPoint);

            // 移除装备
            equipmentInventory.DeleteEquipment(playerEquipment.Id, PlayerEquipmentChangeReason.AddEquipment);

            // 文物变化
            EquimentChangeAfter(playerEquipment);
        }

        /// <summary>
        /// The checks run in a fixed order: the part must be occupied, the template part must
        /// match, and the item must differ from the one worn. The first failure decides the code.
        /// </summary>
        public GameErrorCode CanChangeEquipment<T>(T playerEquipment, PlayerEquipmentPart part) where T : IPlayerEquipmentEntity
        {
            PlayerEquipmentTemplate template = TemplateManager.FindTemplateFromCache<PlayerEquipmentTemplate>(playerEquipment.TemplateId);
            if (_playerEntity.ContainsPlayerEquipment(part))
            {
                if (template.Part == part)
                {
                    // Swapping in the item already worn at this part is rejected.
                    return _playerEntity.GetPlayerEquiment(part) == playerEquipment.Id ? GameErrorCode.SameEquipment : GameErrorCode.Ok;
                }
                else
                {
                    return GameErrorCode.PlayerEquipmentPartNotMatch;
                }
            }
            else
            {
                return GameErrorCode.ThisPartDonotHaveEquiment;
            }
        }

        /// <summary>
        /// oldPlayerEquipment is taken on trust as the item worn at part. It is only returned to
        /// the inventory, never looked up from the slot.
        /// </summary>
        public void ChangeEquipment<T>(IPlayerEquipmentInventoryEntity<T> equipmentInventory, T newPlayerEquipment, T oldPlayerEquipment, PlayerEquipmentPart part, out int detaFightPoint) where T : IPlayerEquipmentEntity
        {
            // The new item leaves the inventory before the old one returns, so a full inventory
            // still has room for the swap.
            equipmentInventory.DeleteEquipment(newPlayerEquipment.Id, PlayerEquipmentChangeReason.ChangeEquipment);
            _playerEntity.AddOrUpdatePlayerEquipments(part, newPlayerEquipment);
            equipmentInventory.AddEquipment(oldPlayerEquipment.Id, oldPlayerEquipment, PlayerEquipmentChangeReason.ChangeEquipment);
            // Both flags are set before EquimentChangeAfter runs, so the old item's relics are
            // subtracted and the new item's relics are added.
            oldPlayerEquipment.IsEquipped = false;
            newPlayerEquipment.IsEquipped = true;

            // The totals are read from the two items themselves, so the order relative to the slot
            // update does not change them.
            DaldedorAttribute oldPlayerEquipmentAttribute = PlayerEquipmentUtility.GetPlayerEquipmentTotalAttribute(oldPlayerEquipment);
            DaldedorAttribute newPlayerEquipmentAttribute = PlayerEquipmentUtility.GetPlayerEquipmentTotalAttribute(newPlayerEquipment);
            // Only the difference between the two items is applied, so stats never drop by the old
            // item's full amount at any point.
            ChangePlayerAttribute((int)(newPlayerEquipmentAttribute.Hp - oldPlayerEquipmentAttribute.Hp), (int)(newPlayerEquipmentAttribute.Attack - oldPlayerEquipmentAttribute.Attack),
                (int)(newPlayerEquipmentAttribute.Defense - oldPlayerEquipmentAttribute.Defense), (int)(newPlayerEquipmentAttribute.SpAtk - oldPlayerEquipmentAttribute.SpAtk),
                (int)(newPlayerEquipmentAttribute.SpDef - oldPlayerEquipmentAttribute.SpDef), (int)(newPlayerEquipmentAttribute.Speed - oldPlayerEquipmentAttribute.Speed),
                (int)(newPlayerEquipmentAttribute.Critical - oldPlayerEquipmentAttribute.Critical), (int)(newPlayerEquipmentAttribute.AvoidCritical - oldPlayerEquipmentAttribute.AvoidCritical),
                out detaFightPoint);

            // 文物变化
            EquimentChangeAfter(oldPlayerEquipment);
            // The old item is handled before the new one. For a relic type worth 5 on the old item
            // and 8 on the new, the net change is +3.
            EquimentChangeAfter(newPlayerEquipment);
        }

        /// <summary>
        /// Every relic entry on the item is applied with a sign taken from IsEquipped at call time.
        /// A second call without flipping the flag would apply the same values again.
        /// </summary>
        private void EquimentChangeAfter<T>(T playerEquipment) where T : IPlayerEquipmentEntity
        {
            var relicAttributes = playerEquipment.RelicAttributes.Values;
            foreach (var relicAttribute in relicAttributes)
            {
                // Relic values are stored per entry, while the relic type that ChangeRelics
                // receives comes from the entry's template.
                var relicAttributeTemplate = TemplateManager.FindTemplateFromCache<RelicAttributeTemplate>(relicAttribute.TemplateId);
                if (playerEquipment.IsEquipped)
                {
                    // The value is narrowed to short, so relic values outside the short range
                    // wrap.
                    ChangeEquipmentRelicsState(relicAttributeTemplate.Type, (short)relicAttribute.AttributeValue);
                }
                else
                {
                    ChangeEquipmentRelicsState(relicAttributeTemplate.Type, (short)-relicAttribute.AttributeValue);
                }
            }
        }

        /// <summary>
        /// Stats are written in one SetPlayerAttribute call and then fight point is recalculated.
        /// Callers such as level-up pass zero for Critical and AvoidCritical to leave those two
        /// unchanged.
        /// </summary>
        public void ChangePlayerAttribute(int detaHp, int detaAttack, int detaDefense, int detaSpAtk, int detaSpDef, int detaSpeed, int detaCritical, int detaAvoidCritical, out int changeFightPoint)
        {
            // Each stat gets the int delta added and is then cast to uint, so a negative result
            // wraps to a large value.
            _playerEntity.SetPlayerAttribute((uint)(_playerEntity.PlayerAttribute.Hp + detaHp), (uint)(_playerEntity.PlayerAttribute.Attack + detaAttack),
                (uint)(_playerEntity.PlayerAttribute.Defense + detaDefense), (uint)(_playerEntity.PlayerAttribute.SpAtk + detaSpAtk),
                (uint)(_playerEntity.PlayerAttribute.SpDef + detaSpDef), (uint)(_playerEntity.PlayerAttribute.Speed + detaSpeed),
                (uint)(_playerEntity.PlayerAttribute.Critical + detaCritical), (uint)(_playerEntity.PlayerAttribute.AvoidCritical + detaAvoidCritical));

            CalculateFightPoint(out changeFightPoint);
        }

        /// <summary>
        /// Same arithmetic and recalculation as the overload above, with the eight deltas read from
        /// a changes object.
        /// </summary>
        public void ChangePlayerAttribute(DaldedorAttributeChanges changes, out int changeFightPoint)
        {
            _playerEntity.SetPlayerAttribute((uint)(_playerEntity.PlayerAttribute.Hp + changes.Hp), (uint)(_playerEntity.PlayerAttribute.Attack + changes.Attack),
                (uint)(_playerEntity.PlayerAttribute.Defense + changes.Defense), (uint)(_playerEntity.PlayerAttribute.SpAtk + changes.SpAtk),
                (uint)(_playerEntity.PlayerAttribute.SpDef + changes.SpDef), (uint)(_playerEntity.PlayerAttribute.Speed + changes.Speed),
                (uint)(_playerEntity.PlayerAttribute.Critical + changes.Critical), (uint)(_playerEntity.PlayerAttribute.AvoidCritical + changes.AvoidCritical));
            CalculateFightPoint(out changeFightPoint);
        }

        /// <summary>
        /// Relic totals are kept on the entity by type. Nothing here recalculates fight point.
        /// </summary>
        public void ChangeEquipmentRelicsState(RelicAttributeType type, short detaValue)
        {
            _playerEntity.ChangeRelics(type, detaValue);
        }

        /// <summary>
        /// Equipment, level-up and skill changes all end here, so the stored PlayerFightPoint
        /// always follows the current stats and skills after those calls.
        /// </summary>
        private void CalculateFightPoint(out int changeFightPoint)
        {
            uint oldFightPoint = _playerEntity.PlayerFightPoint;
            // Fight point is fully recomputed from stats and skills, and the change is reported as
            // the difference from the old value.
            _playerEntity.PlayerFightPoint = FightPointUtility.CalculatePlayerFightPoint(_playerEntity.PlayerAttribute, _playerEntity.PlayerSkills);
            // The unsigned difference is cast to int, so in an unchecked context a fall from 100
            // to 90 comes out as -10.
            changeFightPoint = (int)(_playerEntity.PlayerFightPoint - oldFightPoint);
        }
    }
}
