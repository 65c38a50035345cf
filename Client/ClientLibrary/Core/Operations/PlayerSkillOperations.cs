/*
 * Drives learning and levelling of the current player's skills. Init caches every skill template
 * for lookups. The Can methods ask the shared player operator whether an action is allowed and
 * store its cost in ConsumeGameMoney. The coroutines send the request through Network and wait for
 * it to finish. Only on an Ok reply do they apply the change locally, charging whatever
 * ConsumeGameMoney the most recent Can call stored. Any other code is logged, and the coroutine's
 * last yielded value is the result.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Models;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class PlayerSkillOperations : OperationsBase
    {
        private List<DaldedorSkillTemplate> _playerSkillTemplateList;
        /// <summary>
        /// Written through the out argument of both check methods and read by the local learn and
        /// level-up steps. One field serves both kinds of action, so it always holds the cost from
        /// the latest check.
        /// </summary>
        public ulong ConsumeGameMoney;

        /// <summary>
        /// Invoked after a learned skill has been applied locally. If it is null, nothing is
        /// notified.
        /// </summary>
        public Action LearnPlayerSkillAction;

        internal override void Init()
        {
            base.Init();
            // Takes a list snapshot of the cached templates. GetPlayerSkillTemplateBySkillId
            // searches only this list, so it finds nothing before Init has run.
            _playerSkillTemplateList =
                TemplateManager.Instance.FindTemplateFromCache<DaldedorSkillTemplate>().ToList();
        }

        public GameErrorCode CanLevelUpPlayerSkill(string templateId)
        {
            return
                GameManager.Instance.PlayerLogic.SharedPlayerOperator.CanLevelUpPlayerSkill(templateId,
                    out ConsumeGameMoney);
        }

        private void LevelUpPlayerSkill()
        {
            GameManager.Instance.PlayerLogic.SharedPlayerOperator.LevelUpPlayerSkill(ConsumeGameMoney);
        }

        private void LevelUpPlayerSkillOnSuccess(string templateId)
        {
            GameManager.Instance.PlayerLogic.SharedPlayerOperator.LevelUpPlayerSkillOnSuccess(templateId);
        }

        private void PlayerSkillChange()
        {
            GameManager.Instance.PlayerLogic.SharedPlayerOperator.PlayerSkillChange();
        }

        /// <summary>
        ///     升级技能 到 指定的等级
        /// </summary>
        public IEnumerator CoLevelUpPlayerSkill(string templateId, byte reachLevel)
        {
            // Runs the network request as a child coroutine. Yielding its ActualCoroutine suspends
            // this one until the reply is in ReturnValue.
            var rst = StartCoroutine<GameErrorCode>(Network.PlayerSkill.CoLevelUpPlayerSkill(templateId, reachLevel));
            yield return rst.ActualCoroutine;
            if (rst.ReturnValue == GameErrorCode.Ok)
            {
                // The local level is read before any local update. The loop then applies one level
                // per pass: with a current level of 3 and reachLevel 5 it runs 2 times. If
                // reachLevel is not above the current level, it runs zero times.
                byte currentLevel = this.Client.CurrentPlayer.PlayerSkills[templateId];
                for (int i = 0; i < (reachLevel - currentLevel); i++)
                {
                    // Each pass charges the same stored ConsumeGameMoney.
                    LevelUpPlayerSkill();
                    LevelUpPlayerSkillOnSuccess(templateId);
                }
                // A single change notification is sent after all levels have been applied.
                PlayerSkillChange();
            }
            else
            {
                DebugLog.LogDebug("[DEBUG] {0}", rst.ReturnValue);
            }
            yield return rst.ReturnValue;
        }

        public GameErrorCode CanLearnPlayerSkill(string templateId)
        {
            return
                GameManager.Instance.PlayerLogic.SharedPlayerOperator.CanLearnPlayerSkill(templateId,
                    out ConsumeGameMoney);
        }

        private void LearnPlayerSkill(string templateId)
        {
            GameManager.Instance.PlayerLogic.SharedPlayerOperator.LearnPlayerSkill(templateId, ConsumeGameMoney);
            if (LearnPlayerSkillAction != null)
                LearnPlayerSkillAction();
        }

        /// <summary>
        ///     学习技能
        /// </summary>
        /// <param name="templateId">Template identifier.</param>
        public IEnumerator CoLearnPlayerSkill(string templateId)
        {
            var rst = StartCoroutine<GameErrorCode>(Network.PlayerSkill.CoLearnPlayerSkill(templateId));
            yield return rst.ActualCoroutine;
            if (rst.ReturnValue == GameErrorCode.Ok)
            {
                LearnPlayerSkill(templateId);
            }
            else
            {
                DebugLog.LogDebug("[DEBUG] {0}", rst.ReturnValue);
            }
            yield return rst.ReturnValue;
        }


        public PlayerTemplate GetCurrentPlayerTemplate()
        {
            return TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(this.Client.CurrentPlayer.TemplateId);
        }

        /// <summary>
        /// Linear search that returns the first template whose Id equals skillId, or null if none
        /// matches.
        /// </summary>
        public DaldedorSkillTemplate GetPlayerSkillTemplateBySkillId(string skillId)
        {
            foreach (var daldedorSkillTemplate in _playerSkillTemplateList)
            {
                if (daldedorSkillTemplate.Id == skillId)
                {
                    return daldedorSkillTemplate;
                }
            }
            return null;
        }
    }
}
