using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    /// <summary>
    /// Rules on one daldedor: its stats and skill slots, and what generating (breeding) needs.
    /// </summary>
    public class DaldedorOperator : OperatorBase
    {
        private readonly IDaldedorEntity _daldedorEntity;

        public DaldedorOperator(IDaldedorEntity daldedorEntity)
        {
            // Like PlayerOperator, only a client-side entity is accepted.
            if (!daldedorEntity.IsClientEntity) throw new InvalidOperationException("Cannot use shared entities in Client.");
            _daldedorEntity = daldedorEntity;
        }

        public IDaldedorEntity DaldedorEntity
        {
            get { return _daldedorEntity; }
        }

        private DaldedorTemplate Template
        {
            get { return TemplateManager.FindTemplateFromCache<DaldedorTemplate>(_daldedorEntity.TemplateId); }
        }

        public bool IsVariant()
        {
            return _daldedorEntity.Variant;
        }

        public bool IsMale()
        {
            return _daldedorEntity.IsMale;
        }

        /// <summary>
        /// Locked while it sits in a generate room, and for RestTimeInHours after it last generated.
        /// </summary>
        public bool IsLockByGenerate(DateTime serverNow)
        {
            return _daldedorEntity.IsLock || serverNow < _daldedorEntity.GenerateDaldedorTime.AddHours(CoreSetting.RestTimeInHours);
        }

        public bool HasEnoughGenerateCount()
        {
            return _daldedorEntity.GenerateDaldedorCount < _daldedorEntity.CanGenerateDaldedorCount;
        }

        /// <summary>
        /// The next generate count costs the ConsumeRealMoney of the GenerateCount row whose Id is
        /// the number of that purchase (the player's BuyGenerateCount + 1); with no such row nothing
        /// more can be bought.
        /// </summary>
        public GameErrorCode CanBuyGenerateCount(PlayerOperator playerOperator, out uint useRealMoney)
        {
            useRealMoney = 0;
            var template = TemplateManager.FindTemplateFromCache<GenerateCountTemplate>((playerOperator.PlayerEntity.BuyGenerateCount + 1).ToString());
            if (template == null)
                return GameErrorCode.NoGenerateCountCanBuy;
            if (playerOperator.Level < template.LevelLimited)
                return GameErrorCode.NotReachedTheLevelCondition;
            useRealMoney = template.ConsumeRealMoney;
            return playerOperator.HaveEnoughRealMoney(useRealMoney);
        }

        public void BuyGenerateCount(PlayerOperator playerOperator, uint useRealMoney)
        {
            playerOperator.UseRealMoney(useRealMoney, useRealMoney, RealMoneyChangeReasons.BuyGenerateCount);
            playerOperator.PlayerEntity.BuyGenerateCount += 1;
            _daldedorEntity.CanGenerateDaldedorCount += 1;
        }

        public GameErrorCode RearchGenerateLevel()
        {
            return _daldedorEntity.Level >= CoreSetting.GenerateLevelLimited ? GameErrorCode.Ok : GameErrorCode.NotReachTheGenerateLevel;
        }

        /// <summary>
        /// A male daldedor needs the MaleGenerateItem to generate.
        /// </summary>
        public bool NeedEquipment()
        {
            return _daldedorEntity.IsMale;
        }

        /// <summary>
        /// Each stat at the given level: the template's base value, its growth for every level past
        /// the first, its individual value and the daldedor's effort value. For example, Hp 50, GrowHp
        /// 4, IndividualHp 10 and effort 3 give 50 + 4 × 4 + 10 + 3 = 79 at level 5.
        /// </summary>
        public DaldedorAttribute CalculateDaldedorFightAttribute(byte level)
        {
            var template = Template;
            var effort = _daldedorEntity.EffortAttributes ?? new DaldedorAttribute();
            uint levelsGrown = level > 0 ? (uint)(level - 1) : 0;
            return new DaldedorAttribute
            {
                Hp = template.Hp + template.GrowHp * levelsGrown + template.IndividualHp + effort.Hp,
                Attack = template.Attack + template.GrowAttack * levelsGrown + template.IndividualAttack + effort.Attack,
                Defense = template.Defense + template.GrowDefense * levelsGrown + template.IndividualDefense + effort.Defense,
                SpAtk = template.SpAtk + template.GrowSpAtk * levelsGrown + template.IndividualSpAtk + effort.SpAtk,
                SpDef = template.SpDef + template.GrowSpDef * levelsGrown + template.IndividualSpDef + effort.SpDef,
                Speed = template.Speed + template.GrowSpeed * levelsGrown + template.IndividualSpeed + effort.Speed
            };
        }

        /// <summary>
        /// The number of skill slots is the species' SkillCount.
        /// </summary>
        public byte GetSkillSlotCount()
        {
            return Template.SkillCount;
        }
    }
}
