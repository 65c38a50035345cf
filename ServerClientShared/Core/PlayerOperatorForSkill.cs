/*
 * Learning and levelling up player skills, paid in game money. Each Can method validates the
 * request against the player's skills and templates and returns the cost through an out parameter;
 * the matching action method deducts that cost, and UseGameMoney sets the balance to 0 rather than
 * below it.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public partial class PlayerOperator : OperatorBase
    {
        public GameErrorCode CanLearnPlayerSkill(string skillId, out ulong consumeGameMoney)
        {
            consumeGameMoney = 0;
            if (_playerEntity.PlayerSkills.ContainsKey(skillId))
            {
                return GameErrorCode.PlayerHasLearnThisSkill;
            }
            else
            {
                // A skill is learnable only if LevelLimitOfSkill lists it; its price is then read
                // from ConsumeGameMoneyOfSkill with the same key.
                if (!_playerTemplate.LevelLimitOfSkill.ContainsKey(skillId))
                {
                    return GameErrorCode.PlayerCannotLearnThisSkill;
                }

                if (_playerTemplate.LevelLimitOfSkill[skillId] > _playerEntity.Level)
                {
                    return GameErrorCode.PlayerNotRearchTheLimiteLevelOfSkill;
                }

                consumeGameMoney = _playerTemplate.ConsumeGameMoneyOfSkill[skillId];
                return HaveEnoughGameMoney(consumeGameMoney);
            }
        }

        public void LearnPlayerSkill(string skillId, ulong consumeGameMoney)
        {
            // The same amount is passed as both real and raw change for the log.
            UseGameMoney(consumeGameMoney, consumeGameMoney, GameMoneyChangeReasons.LearnPlayerSkill);
            _playerEntity.AddOrUpdateSkill(skillId);
            // Recalculates fight point so the new skill counts toward it at once.
            PlayerSkillChange();
        }

        #region LevelUpPlayerSkill

        public GameErrorCode CanLevelUpPlayerSkill(string skillId, out ulong consumeGameMoney)
        {
            consumeGameMoney = 0;

            if (!_playerEntity.PlayerSkills.ContainsKey(skillId))
            {
                return GameErrorCode.PlayerHasNotLearnThisSkill;
            }
            else
            {
                if (!_playerTemplate.LevelLimitOfSkill.ContainsKey(skillId))
                {
                    return GameErrorCode.PlayerCannotLearnThisSkill;
                }

                DaldedorSkillTemplate daldedorSkillTemplate = TemplateManager.FindTemplateFromCache<DaldedorSkillTemplate>(skillId);
                if (daldedorSkillTemplate == null)
                {
                    return GameErrorCode.SkillNotFound;
                }

                byte skillLevel = _playerEntity.PlayerSkills[skillId];
                // The skill level can never exceed the player level, and that check comes before
                // the template's MaxLevel check.
                if (skillLevel >= _playerEntity.Level)
                {
                    return GameErrorCode.SkillLevelRearchPlayerLevel;
                }
                else if (skillLevel >= daldedorSkillTemplate.MaxLevel)
                {
                    return GameErrorCode.SkillLevelGetMax;
                }

                // The cost is the template parameter times the current skill level, e.g. a
                // parameter of 100 at level 4 costs 400.
                consumeGameMoney = (ulong)daldedorSkillTemplate.PlayerLevelUpParameter * skillLevel;
                return HaveEnoughGameMoney(consumeGameMoney);
            }
        }

        /// <summary>
        /// Only deducts money; the skill itself is updated separately by
        /// LevelUpPlayerSkillOnSuccess.
        /// </summary>
        public void LevelUpPlayerSkill(ulong consumeGameMoney)
        {
            UseGameMoney(consumeGameMoney, consumeGameMoney, GameMoneyChangeReasons.LevelUpPlayerSkill);
        }

        /// <summary>
        /// Unlike LearnPlayerSkill, this does not call PlayerSkillChange, so fight point is not
        /// recalculated here.
        /// </summary>
        public void LevelUpPlayerSkillOnSuccess(string skillId)
        {
            _playerEntity.AddOrUpdateSkill(skillId);
        }

        public void PlayerSkillChange()
        {
            // The computed value is discarded; only the call's effect on the player is kept.
            CalculateFightPoint(out _);
        }

        #endregion
    }
}
