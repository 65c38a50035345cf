using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using ClientDaldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The player's creatures: the team, what they may do next, and what fights gave them.
    /// </summary>
    public class DaldedorOperations : OperationsBase
    {
        public DaldedorOperations()
        {
            TeamSlotSkillTipDictionary = new Dictionary<string, int>();
        }

        /// <summary>
        /// The skill level last seen per "TeamSlotSkillTip_{id}_{slot}", so a level-up tip shows
        /// only for a level not seen yet.
        /// </summary>
        public Dictionary<string, int> TeamSlotSkillTipDictionary { get; private set; }

        /// <summary>
        /// Called by the team screen once it has stored the levels seen.
        /// </summary>
        public Action DaldedorSkillTipChanged;

        /// <summary>
        /// Puts what a fight gave into the bag: the new creatures, and the experience and levels of
        /// those that fought.
        /// </summary>
        internal void ProcessAutoFightTrophy(List<DaldedorEntity> addDaldedors, Dictionary<Guid, DaldedorExpAndLevel> daldedorsExp)
        {
            var inventory = Client.CurrentPlayer.DaldedorInventory;
            foreach (var entity in addDaldedors)
            {
                var daldedor = ClientDaldedor.FromServer(entity);
                daldedor.IsNew = true;
                inventory.AddDaldedor(daldedor.Id, daldedor);
            }
            foreach (var pair in daldedorsExp)
            {
                ClientDaldedor daldedor;
                if (!inventory.Daldedors.TryGetValue(pair.Key, out daldedor))
                    continue;
                daldedor.Exp = pair.Value.Exp;
                daldedor.Level = pair.Value.Level;
                daldedor.DaldedorFightPoint = pair.Value.FightPoint;
            }
        }

        /// <summary>
        /// Whether the skill in slot can go up a level now: it exists, is below its top level, and
        /// the player has the money and items its next level costs.
        /// </summary>
        public GameErrorCode CanLevelUpSkill(ClientDaldedor daldedor, byte slot)
        {
            var skillId = daldedor.Temeplate.GetSkillByNum(slot);
            if (string.IsNullOrEmpty(skillId) || slot >= daldedor.SkillLevels.Count)
                return GameErrorCode.ThisSlotNotContainSkill;
            var skill = TemplateManager.Instance.FindTemplateFromCache<DaldedorSkillTemplate>(skillId);
            if (skill == null)
                return GameErrorCode.SkillNotFound;
            // A skill not levelled yet counts as level 1.
            var level = Math.Max((byte)1, daldedor.SkillLevels[slot]);
            SkillLevelUp next;
            if (level >= skill.MaxLevel || skill.SkillLevelUps == null || !skill.SkillLevelUps.TryGetValue((byte)(level + 1), out next))
                return GameErrorCode.SkillHasReachMax;
            if (Client.CurrentPlayer.GameMoney < next.ConsumeGameMoney)
                return GameErrorCode.GameMoneyIsNotEnough;
            if (!string.IsNullOrEmpty(next.ItemId) && next.ItemCount > 0)
                return Client.CurrentPlayer.ItemInventory.HasEnoughItem(next.ItemId, next.ItemCount);
            return GameErrorCode.Ok;
        }

        /// <summary>
        /// Whether the creature can evolve using consumeDaldedors: it has a next form, has the
        /// level, and the player has the creatures, money and items the evolution costs.
        /// </summary>
        public GameErrorCode CanEvolve(ClientDaldedor daldedor, List<ClientDaldedor> consumeDaldedors)
        {
            var template = daldedor.Temeplate;
            if (string.IsNullOrEmpty(template.EvolveId))
                return GameErrorCode.DaldedorLevelGetCurrentMax;
            if (!CanAccessEvolveDaldedorUI(daldedor))
                return GameErrorCode.NotRearchEvolveLimitedLevel;
            if (consumeDaldedors.Count < template.EvolveConsumeDaldedorCount)
                return GameErrorCode.EvovleCountNotEnough;
            if (Client.CurrentPlayer.GameMoney < template.EvolveGameMoney)
                return GameErrorCode.GameMoneyIsNotEnough;
            if (template.EvolveItems != null)
            {
                foreach (var item in template.EvolveItems)
                {
                    var result = Client.CurrentPlayer.ItemInventory.HasEnoughItem(item.TemplateId, item.Count);
                    if (result != GameErrorCode.Ok)
                        return result;
                }
            }
            return GameErrorCode.Ok;
        }

        public bool CanAccessTrainDaldedorUI(ClientDaldedor daldedor)
        {
            return daldedor.Level >= OperatorBase.CoreSetting.RefreshDaldedorEffectLevelLimited;
        }

        public bool CanAccessEvolveDaldedorUI(ClientDaldedor daldedor)
        {
            return daldedor.Level >= OperatorBase.CoreSetting.DaldedorEvolveLevelLimited;
        }

        public GameErrorCode CanAddDaldedorToTeam()
        {
            return Game.PlayerLogic.SharedPlayerOperator.CanAddDaldedorIntoAttackQueue();
        }

        /// <summary>
        /// Adds the creature to the team once the server has.
        /// </summary>
        public void AddDaldedorToTeam(ClientDaldedor daldedor)
        {
            int detaFightPoint;
            Game.PlayerLogic.SharedPlayerOperator.AddDaldedorsInCurrentAttackQueue(daldedor, out detaFightPoint);
        }

        /// <summary>
        /// Puts newDaldedor into slot of team (the team as it is now) once the server has.
        /// </summary>
        public void ReplaceDaldedor(byte slot, List<ClientDaldedor> team, ClientDaldedor newDaldedor)
        {
            int detaFightPoint;
            Game.PlayerLogic.SharedPlayerOperator.ChangeDaldedorInAttackQueueInSlot(slot, team.Cast<IDaldedorEntity>().ToList(), newDaldedor, out detaFightPoint);
        }

        public IEnumerator CoSendAddDaldedorToTeam(Guid daldedorId, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Daldedor.CoAddDaldedorIntoAttackQueue(daldedorId));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        public IEnumerator CoSendReplaceDaldedor(byte slot, Guid daldedorId, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Daldedor.CoChangeDaldedorInAttackQueue(slot, daldedorId));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        /// <summary>
        /// Keeps the creature out of the wonder trade.
        /// </summary>
        public IEnumerator CoSendLockForWonder(Guid daldedorId, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Daldedor.CoSetForbiddenWonder(daldedorId, true));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        public IEnumerator CoSendUnLockForWonder(Guid daldedorId, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Daldedor.CoSetForbiddenWonder(daldedorId, false));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        /// <summary>
        /// The creature's fight stats at its level.
        /// </summary>
        public DaldedorAttribute CalculateDaldedorFightAttribute(ClientDaldedor daldedor)
        {
            return new DaldedorOperator(daldedor).CalculateDaldedorFightAttribute(daldedor.Level);
        }

        /// <summary>
        /// The fight point of the creature with stats attribute and its skills' levels.
        /// </summary>
        public uint GetFightPoint(ClientDaldedor daldedor, DaldedorAttribute attribute)
        {
            var skills = new Dictionary<string, byte>();
            for (byte slot = 0; slot < daldedor.SkillLevels.Count; slot++)
            {
                var skillId = daldedor.Temeplate.GetSkillByNum(slot);
                if (!string.IsNullOrEmpty(skillId))
                    skills[skillId] = daldedor.SkillLevels[slot];
            }
            return FightPointUtility.CalculatePlayerFightPoint(attribute, skills);
        }
    }
}
