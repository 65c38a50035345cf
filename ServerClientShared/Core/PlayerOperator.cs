using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    /// <summary>
    /// PlayerOperator.
    /// </summary>
    public partial class PlayerOperator : OperatorBase
    {
        /// <summary>
        /// Every member reads and writes through this entity, so changes show up on the shared
        /// player object right away, not on a copy held here.
        /// </summary>
        private readonly IPlayerEntity _playerEntity;
        private readonly PlayerTemplate _playerTemplate;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerOperator"/> class.
        /// </summary>
        public PlayerOperator(IPlayerEntity playerEntity)
        {
            // The constructor throws unless the entity reports IsClientEntity, so it must be built
            // on a client-side entity.
            if (!playerEntity.IsClientEntity) throw new InvalidOperationException("Cannot use shared entities in Client.");
            _playerEntity = playerEntity;
            // Skill learning and level-up checks read skill level limits and costs from this
            // template.
            _playerTemplate = TemplateManager.FindTemplateFromCache<PlayerTemplate>(_playerEntity.TemplateId);
        }

        /// <summary>
        /// Gets the level.
        /// </summary>
        /// <value>The level.</value>
        public byte Level { get { return _playerEntity.Level; } }

        /// <summary>
        /// Gets the vip level.
        /// </summary>
        /// <value>The vip level.</value>
        public byte VipLevel { get { return _playerEntity.VipLevel; } }

        /// <summary>
        /// Gets the player entity.
        /// </summary>
        /// <value>The player entity.</value>
        public IPlayerEntity PlayerEntity
        {
            get { return _playerEntity; }
        }

        #region HaveEnoughMoney

        public GameErrorCode HaveEnoughRealMoney(uint realDelata)
        {
            // A zero cost always passes, so callers can run this check even when nothing is
            // charged.
            return _playerEntity.RealMoney >= realDelata ? GameErrorCode.Ok : GameErrorCode.RealMoneyIsNotEnough;
        }

        public void IncreaseRealMoney(uint realDelata, uint rawDelata, RealMoneyChangeReasons reason, string additionalData = "", string billId = "")
        {
            _playerEntity.RealMoney += realDelata;
            // The unsigned deltas are cast to int for the log, so amounts above int.MaxValue would
            // be logged as negative numbers.
            Logger.LogRealMoneyChange(_playerEntity.Id, _playerEntity, reason, (int)realDelata, (int)rawDelata, additionalData, billId);
        }

        public void UseRealMoney(uint realDelata, uint rawDelata, RealMoneyChangeReasons reason, string additionalData = "", string billId = "")
        {
            // Spending more than the balance clamps to zero and does not fail, so callers must run
            // HaveEnoughRealMoney first. The log and the event still carry the full requested
            // amount, not the amount actually taken.
            _playerEntity.RealMoney = _playerEntity.RealMoney > realDelata ? _playerEntity.RealMoney - realDelata : 0;
            Logger.LogRealMoneyChange(_playerEntity.Id, _playerEntity, reason, -(int)realDelata, -(int)rawDelata, additionalData, billId);

            // Fire comsume real money event.
            ActivityEventHolder.FireConsumeRealMoneyEvent(_playerEntity, -(int)realDelata);
        }

        public GameErrorCode HaveEnoughGameMoney(ulong realDelata)
        {
            // A shortfall returns the level-up error code for every caller, skill costs included.
            return _playerEntity.GameMoney >= realDelata ? GameErrorCode.Ok : GameErrorCode.GameMoneyIsNotEnough;
        }

        public void IncreaseGameMoney(ulong realDelata, ulong rawDelata, GameMoneyChangeReasons reason, string additionalData = "")
        {
            _playerEntity.GameMoney += realDelata;
            Logger.LogGameMoneyChange(_playerEntity.Id, _playerEntity, reason, (long)realDelata, (long)rawDelata, additionalData);
        }

        public void UseGameMoney(ulong realDelata, ulong rawDelata, GameMoneyChangeReasons reason, string additionalData = "")
        {
            // Clamps to zero the same way real money does. The event below narrows the ulong to
            // int, while the log narrows it to long.
            _playerEntity.GameMoney = _playerEntity.GameMoney > realDelata ? _playerEntity.GameMoney - realDelata : 0;
            Logger.LogGameMoneyChange(_playerEntity.Id, _playerEntity, reason, -(long)realDelata, -(long)rawDelata, additionalData);

            // Fire consume game money event.
            ActivityEventHolder.FireConsumeGameMoneyEvent(_playerEntity, -(int)realDelata);
        }

        #endregion

        /// <summary>
        /// Increases the player experince.
        /// </summary>
        /// <param name="addExperience">The add experience.</param>
        /// <param name="detaExp">The deta exp.</param>
        /// <param name="detaLevel">The deta level.</param>
        /// <param name="changeFightPoint">The change fight point.</param>
        public void IncreasePlayerExperince(uint addExperience, out uint detaExp, out byte detaLevel, out int changeFightPoint)
        {
            detaExp = 0;
            detaLevel = 0;
            changeFightPoint = 0;

            // has reached the max level.
            if (PlayerConfig.RearchMaxLevelAndExperince(_playerEntity.Level, _playerEntity.Exp))
                return;

            // Record add exp.
            uint recordAdd = addExperience;
            byte recordLevel = _playerEntity.Level;

            // Add exp..
            addExperience = addExperience + _playerEntity.Exp;
            // The summed exp is cast to int. A total above int.MaxValue wraps negative, and the
            // assert then stops the whole gain before any change is made.
            int localAddExp = (int)addExperience;
            if (!Logger.Assert(localAddExp >= 0, string.Format("Exp to add Error {0}/{1}.", recordAdd, _playerEntity.Exp))) return;

            // Level up..
            while (localAddExp > 0)
            {
                // Each pass reads the current level's cap, so a multi-level gain uses the table
                // entry for every level it passes through.
                PlayerLevelUpTemplate template = PlayerConfig.GetPlayerLevelUpTemplate(_playerEntity.Level);
                uint maxExp = template.CurrentLevelMaxExp;
                // If the exp exactly equals the cap, it is stored as is with no level-up. Only exp
                // strictly above the cap goes up a level.
                if (localAddExp <= maxExp)
                {
                    _playerEntity.Exp = (uint)localAddExp;
                    localAddExp = 0; // no enough exp level up..
                }
                else // local add is bigger than max exp.
                {
                    if (!Logger.Assert(localAddExp > 0, "Exp error.")) break;
                    int record = localAddExp;

                    // record to record local add exp.
                    localAddExp -= (int)maxExp;

                    if (!Logger.Assert(localAddExp >= 0, "Exp not bigger than level exp?"))
                    {
                        _playerEntity.Exp = (uint)record;
                        break;
                    }

                    // before level up, judge if has reach max level.
                    if (PlayerConfig.RearchMaxLevel(_playerEntity.Level))
                    {
                        // At max level the surplus is dropped and exp stays pinned at the cap, so
                        // detaExp below reports only what was kept.
                        _playerEntity.Exp = maxExp;
                        break;
                    }

                    // if not reach max or Exp is enough.
                    // level up...
                    _playerEntity.Exp = 0;
                    // The stat gains come from the template of the level just left. For example,
                    // going from 5 to 6 applies the level-5 template's Hp, Attack and the rest.
                    _playerEntity.Level += 1;

                    // Pokemom Attribute.
                    int changePointThisLevelUp;
                    ChangePlayerAttribute((int)template.Hp, (int)template.Attack, (int)template.Defense,
                        (int)template.SpAtk, (int)template.SpDef, (int)template.Speed, 0, 0, out changePointThisLevelUp);
                    changeFightPoint += changePointThisLevelUp;

                    // Fire level up player event.
                    ActivityEventHolder.FireLevelUpPlayerEvent(_playerEntity);
                }
            }

            if (localAddExp < 0) localAddExp = 0;
            // The leftover is only non-zero after a break, so this is the exp actually taken in.
            // For example, 100 added with 30 discarded at max level gives 70.
            detaExp = recordAdd - (uint)localAddExp;
            detaLevel = (byte)(_playerEntity.Level - recordLevel);
        }

        #region Slot

        /// <summary>
        /// Team slot unlocks: one slot for every 5 levels, capped at 6 from level 30.
        /// </summary>
        public byte GetSlotCountByLevel(byte level)
        {
            if (level >= 30) return 6;
            if (level >= 25) return 5;
            if (level >= 20) return 4;
            if (level >= 15) return 3;
            if (level >= 10) return 2;
            if (level >= 5) return 1;
            return 0;
        }

        /// <summary>
        /// This is the inverse of GetSlotCountByLevel: it returns the level that unlocks the next
        /// slot. For example, a count of 2 gives 15. Counts of 6 or more stay at 30, and 255 wraps
        /// to 0 and also falls to 30.
        /// </summary>
        public byte GetSlotCountLevelLimited(byte count)
        {
            count += 1;
            switch (count)
            {
                case 1:
                    return 5;
                case 2:
                    return 10;
                case 3:
                    return 15;
                case 4:
                    return 20;
                case 5:
                    return 25;
                case 6:
                    return 30;
                default:
                    return 30;
            }
        }

        public void ChangeDaldedorInAttackQueueInSlot(byte slot, List<IDaldedorEntity> daldedors, IDaldedorEntity newDaldedor, out int detaFightPoint)
        {
            // The slot must already be filled. The old daldedor is read from the caller's list, not
            // from the entity, so the list must match FightDaldedors.
            IDaldedorEntity oldDaldedor = daldedors[slot];
            _playerEntity.UpdateFightDaldedor(slot, newDaldedor.Id);
            // Only the difference is applied, which keeps FightPoint equal to the sum of the
            // team's fight points.
            ChangeFightPointOrDefensePoint((int)(newDaldedor.DaldedorFightPoint - oldDaldedor.DaldedorFightPoint), out detaFightPoint);
        }

        public void AddDaldedorsInCurrentAttackQueue(IDaldedorEntity daldedor, out int detaFightPoint)
        {
            _playerEntity.AddFightDaldedor(daldedor.Id);
            ChangeFightPointOrDefensePoint((int)daldedor.DaldedorFightPoint, out detaFightPoint);
        }

        public GameErrorCode CanAddDaldedorIntoAttackQueue()
        {
            // daldedor bag cannot have more daldedors
            if (_playerEntity.FightDaldedors.Count >= GetSlotCountByLevel(_playerEntity.Level))
                return GameErrorCode.LevelNotEnoughToOpenThisSlot;

            return GameErrorCode.Ok;
        }

        /// <summary>
        /// Changes the fight point if this daldedor is in the fight queue.
        /// </summary>
        /// <param name="daldedorId">The daldedor id.</param>
        /// <param name="fighpointChange">The fighpoint change.</param>
        /// <param name="detaPlayerFightPoint">The deta player fight point.</param>
        /// <param name="detaPlayerDefenseFightPoint">The deta player defense fight point.</param>
        public void ChangeFightPoint(Guid daldedorId, int fighpointChange, out int detaPlayerFightPoint, out int detaPlayerDefenseFightPoint)
        {
            detaPlayerFightPoint = 0;
            detaPlayerDefenseFightPoint = 0;
            // Daldedor not in the team leave player FightPoint unchanged. The defense delta is
            // always 0.
            if (_playerEntity.FightDaldedors.Contains(daldedorId))
            {
                detaPlayerFightPoint = fighpointChange;
                ChangeFightPoint(fighpointChange);
            }
        }

        private void ChangeFightPointOrDefensePoint(int fighpointChange, out int detaFightPoint)
        {
            detaFightPoint = fighpointChange;
            ChangeFightPoint(detaFightPoint);
        }

        private void ChangeFightPoint(int changeFightPoint)
        {
            // The int delta is added and cast back to uint, so a drop below zero wraps around
            // instead of clamping.
            _playerEntity.FightPoint = (uint)(changeFightPoint + _playerEntity.FightPoint);
        }

        #endregion

        #region Team

        /// <summary>
        /// A room id of 0 means no room. This check and CanCreateGenerateRoom are exact opposites.
        /// </summary>
        internal bool HasEnterOrCreateRoom()
        {
            return _playerEntity.GenerateRoomId == 0 ? false : true;
        }

        internal bool CanCreateGenerateRoom()
        {
            return _playerEntity.GenerateRoomId == 0;
        }

        internal bool HasEnterTheRoom(ulong roomId)
        {
            return _playerEntity.GenerateRoomId == roomId;
        }

        internal Guid GetPlayerId()
        {
            return _playerEntity.Id;
        }

        #endregion
    }
}
