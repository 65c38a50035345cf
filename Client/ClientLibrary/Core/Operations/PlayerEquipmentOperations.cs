using System;
using System.Collections;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Dressing the player one piece at a time, and what a change of dress does to his stats.
    /// </summary>
    public class PlayerEquipmentOperations : OperationsBase
    {
        private readonly List<PlayerEquipment> _checkedEquipmentList = new List<PlayerEquipment>();

        /// <summary>
        /// Forgets the pieces checked on the melt page, so it opens with none checked.
        /// </summary>
        public void ClearCheckedEquipmentList()
        {
            _checkedEquipmentList.Clear();
        }

        public GameErrorCode CheckCanAddPlayerEquipment(PlayerEquipment equipment, PlayerEquipmentPart part)
        {
            return Game.PlayerLogic.SharedPlayerOperator.CanAddEquipment(equipment, part);
        }

        /// <summary>
        /// Puts the piece of the bag on the empty part; callback gets the request's error code, and
        /// the caller dresses the player locally (AddPlayerEquipment) once it is Ok.
        /// </summary>
        public IEnumerator CoSendAddPlayerEquipment(PlayerEquipmentPart part, Guid playerEquipmentId, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.PlayerEquipment.CoAddPlayerEquipment(part, playerEquipmentId));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        /// <summary>
        /// Moves the piece from the bag onto the part, as the server already has; detaFightPoint is
        /// the change of the player's fight point.
        /// </summary>
        public void AddPlayerEquipment(PlayerEquipmentInventory inventory, PlayerEquipment equipment, PlayerEquipmentPart part, out int detaFightPoint)
        {
            Game.PlayerLogic.SharedPlayerOperator.AddEquipment(inventory, equipment, part, out detaFightPoint);
        }

        /// <summary>
        /// The change of each stat when the old pieces are taken off and the new ones put on, by
        /// the stat's shown name; stats that do not change are left out.
        /// </summary>
        public Dictionary<string, long> GetEquipmentDiffAttributes(List<PlayerEquipment> equipmentOld, List<PlayerEquipment> equipmentNew)
        {
            var oldTotal = SumAttributes(equipmentOld);
            var newTotal = SumAttributes(equipmentNew);
            var result = new Dictionary<string, long>();
            AddDiff(result, _("生命"), oldTotal.Hp, newTotal.Hp);
            AddDiff(result, _("物攻"), oldTotal.Attack, newTotal.Attack);
            AddDiff(result, _("物防"), oldTotal.Defense, newTotal.Defense);
            AddDiff(result, _("速度"), oldTotal.Speed, newTotal.Speed);
            AddDiff(result, _("魔攻"), oldTotal.SpAtk, newTotal.SpAtk);
            AddDiff(result, _("魔防"), oldTotal.SpDef, newTotal.SpDef);
            AddDiff(result, _("暴击"), oldTotal.Critical, newTotal.Critical);
            AddDiff(result, _("抗暴"), oldTotal.AvoidCritical, newTotal.AvoidCritical);
            return result;
        }

        private static DaldedorAttribute SumAttributes(List<PlayerEquipment> equipments)
        {
            var total = new DaldedorAttribute();
            foreach (var equipment in equipments)
            {
                var attribute = PlayerEquipmentUtility.GetPlayerEquipmentTotalAttribute(equipment);
                total.Hp += attribute.Hp;
                total.Attack += attribute.Attack;
                total.Defense += attribute.Defense;
                total.SpAtk += attribute.SpAtk;
                total.SpDef += attribute.SpDef;
                total.Speed += attribute.Speed;
                total.Critical += attribute.Critical;
                total.AvoidCritical += attribute.AvoidCritical;
            }
            return total;
        }

        private static void AddDiff(Dictionary<string, long> result, string name, uint oldValue, uint newValue)
        {
            if (oldValue != newValue)
                result.Add(name, (long)newValue - oldValue);
        }
    }
}
