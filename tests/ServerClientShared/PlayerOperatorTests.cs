/*
 * Exercises PlayerOperator's checks and changes on one player: money, experience and levels,
 * attack-queue slots and team fight point, quick fights, stage boss sweeps, skills and equipment.
 * The constructor rebuilds the static OperatorBase settings, the template manager and the level-up
 * table before it creates the player, so each test starts from the same rules. Because those
 * settings are static, the class joins the "OperatorBase" collection, and xUnit does not run it in
 * parallel with other classes that set them. Most tests pair a Can... call, which returns a
 * GameErrorCode, with the action it guards, and then read the result off the player.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Xunit;

namespace Dalnolio.Daldedor.Tests.ServerClientShared
{
    /// <summary>
    /// OperatorBase's settings are static, so every class that sets them runs in this collection.
    /// </summary>
    [CollectionDefinition("OperatorBase")]
    public class OperatorBaseCollection
    {
    }

    [Collection("OperatorBase")]
    public class PlayerOperatorTests
    {
        /// <summary>
        /// A fixed "now" that the tests pass in, with Today.Date stored as the last-use day, so day
        /// rollover is tested with AddDays(1) and never depends on the real clock.
        /// </summary>
        private static readonly DateTime Today = new DateTime(2015, 6, 1, 10, 0, 0);
        private readonly IPlayerEntity _player;
        private readonly PlayerOperator _operator;

        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one and resets the
        /// statics and the player.
        /// </summary>
        public PlayerOperatorTests()
        {
            // The tests below rely on these values: level 3 is the top level, quick fight opens at
            // level 5, two boss fights a day are free, and each bought one costs 10.
            OperatorBase.CoreSetting = new CoreSettingEntity
            {
                MaxLevel = 3, QuickFightLevelLimited = 5, FreeFightWithBossCount = 2, RealMoneyForBuyFightWithBoss = 10
            };
            // Only s1 has a skill template, so s3 is known to the player template but gives
            // SkillNotFound. The tests expect s2 to need a level above 1 and expect learning s1 to
            // cost 100.
            OperatorBase.TemplateManager = new TestTemplateManager()
                .Add(new PlayerTemplate { Id = "p1", Skills = "1-s1,5-s2,1-s3", LearnSkillConsume = "s1-100,s2-200,s3-1" })
                .Add(new DaldedorSkillTemplate { Id = "s1", MaxLevel = 2, PlayerLevelUpParameter = 30 })
                .Add(new PlayerEquipmentTemplate { Id = "head", Part = PlayerEquipmentPart.Head });
            // The experience test expects Hp 20 and Attack 2 at level 3, which matches the sum of
            // the Hp and Attack in rows 1 and 2.
            PlayerConfig.SetPlayerLevelUpTemplates(new[]
            {
                new PlayerLevelUpTemplate { Level = 1, CurrentLevelMaxExp = 100, Hp = 10, Attack = 2 },
                new PlayerLevelUpTemplate { Level = 2, CurrentLevelMaxExp = 200, Hp = 10 },
                new PlayerLevelUpTemplate { Level = 3, CurrentLevelMaxExp = 300 }
            });
            // Fields are set on the shared entity and then wrapped, because the operator accepts
            // only client-side entities; the proxy forwards each later read and write to this
            // object.
            var entity = PlayerEntity.CreatePlayerEntityForNet();
            entity.TemplateId = "p1";
            entity.Level = 1;
            _player = ClientEntity.Of<IPlayerEntity>(entity);
            _operator = new PlayerOperator(_player);
        }

        [Fact]
        public void SharedEntityIsRefused()
        {
            // The raw shared entity, without the ClientEntity wrapper, is expected to be rejected
            // by the constructor.
            Assert.Throws<InvalidOperationException>(() => new PlayerOperator(PlayerEntity.CreatePlayerEntityForNet()));
        }

        [Fact]
        public void MoneyIsCheckedSpentAndClampedAtZero()
        {
            _player.RealMoney = 50;
            _player.GameMoney = 30;

            // The check is "at least": a balance of exactly 50 passes and 51 fails.
            Assert.Equal(GameErrorCode.Ok, _operator.HaveEnoughRealMoney(50));
            Assert.Equal(GameErrorCode.RealMoneyIsNotEnough, _operator.HaveEnoughRealMoney(51));
            Assert.Equal(GameErrorCode.GameMoneyIsNotEnough, _operator.HaveEnoughGameMoney(31));

            // Real money goes 50 - 20 + 5 = 35. Game money goes 30 - 40 and is expected to stop at
            // 0, not wrap around the unsigned value.
            _operator.UseRealMoney(20, 20, RealMoneyChangeReasons.None);
            _operator.IncreaseRealMoney(5, 5, RealMoneyChangeReasons.None);
            _operator.UseGameMoney(40, 40, GameMoneyChangeReasons.None);
            Assert.Equal(35u, _player.RealMoney);
            Assert.Equal(0ul, _player.GameMoney);
        }

        [Fact]
        public void ExperienceLevelsUpThroughTheTableAndStopsAtMaxLevel()
        {
            // Starting at 50 of level 1's 100, so the next grant crosses two levels.
            _player.Exp = 50;
            uint detaExp;
            byte detaLevel;
            int fightPoint;

            // 350 in all: 100 fills level 1, 200 fills level 2, 50 stays at level 3.
            _operator.IncreasePlayerExperince(300, out detaExp, out detaLevel, out fightPoint);
            Assert.Equal(3, _player.Level);
            Assert.Equal(50u, _player.Exp);
            // Both level-ups are reported, and all 300 granted points count as gained because none
            // were cut off.
            Assert.Equal(2, detaLevel);
            Assert.Equal(300u, detaExp);
            Assert.Equal(20u, _player.PlayerAttribute.Hp);
            Assert.Equal(2u, _player.PlayerAttribute.Attack);
            // The reported fight point change is expected to equal the player's fight point after
            // the level-ups.
            Assert.Equal((int)_player.PlayerFightPoint, fightPoint);

            // At the highest level the surplus past its cap is dropped.
            _operator.IncreasePlayerExperince(1000, out detaExp, out detaLevel, out fightPoint);
            // 50 + 1000 = 1050 is capped at level 3's 300, so only the 250 actually kept is
            // reported as gained.
            Assert.Equal(300u, _player.Exp);
            Assert.Equal(250u, detaExp);

            // With experience already at the cap and the level at MaxLevel, a further grant adds
            // nothing and the level stays 3.
            _operator.IncreasePlayerExperince(10, out detaExp, out detaLevel, out fightPoint);
            Assert.Equal(0u, detaExp);
            Assert.Equal(3, _player.Level);
        }

        /// <summary>
        /// Each case is a level and the number of daldedors already in the team. A slot opens at
        /// level 4 → 5 and another at 14 → 15, so the n-th extra slot needs level 5n. The seventh
        /// stays closed even at level 40.
        /// </summary>
        [Theory]
        [InlineData(4, 0, GameErrorCode.LevelNotEnoughToOpenThisSlot)]
        [InlineData(5, 0, GameErrorCode.Ok)]
        [InlineData(14, 2, GameErrorCode.LevelNotEnoughToOpenThisSlot)]
        [InlineData(15, 2, GameErrorCode.Ok)]
        [InlineData(40, 6, GameErrorCode.LevelNotEnoughToOpenThisSlot)]
        public void TeamSlotsOpenEveryFiveLevels(byte level, int inTeam, GameErrorCode expected)
        {
            _player.Level = level;
            // Only the count of queued ids matters to the check, so random ids are enough.
            for (int i = 0; i < inTeam; i++)
                _player.FightDaldedors.Add(Guid.NewGuid());

            Assert.Equal(expected, _operator.CanAddDaldedorIntoAttackQueue());
        }

        [Fact]
        public void TeamFightPointFollowsTheDaldedorInTheQueue()
        {
            var first = new DaldedorEntity { Id = Guid.NewGuid(), DaldedorFightPoint = 100 };
            var second = new DaldedorEntity { Id = Guid.NewGuid(), DaldedorFightPoint = 130 };
            int delta;

            // The team's fight point becomes 100. The delta here is overwritten by the swap below.
            _operator.AddDaldedorsInCurrentAttackQueue(first, out delta);
            // The list holds the daldedors that are in the queue now. Swapping slot 0 from 100 to
            // 130 gives a delta of 130 - 100 = 30.
            _operator.ChangeDaldedorInAttackQueueInSlot(0, new System.Collections.Generic.List<IDaldedorEntity> { first }, second, out delta);

            Assert.Equal(new[] { second.Id }, _player.FightDaldedors);
            Assert.Equal(30, delta);
            Assert.Equal(130u, _player.FightPoint);
        }

        [Fact]
        public void QuickFightNeedsTheLevelAVipCountLeftTodayAndItsPrice()
        {
            // The VIP template allows 2 paid quick fights a day.
            var vip = new VipTemplate { BuyFastFightCount = 2 };
            _player.Level = 4;
            Assert.Equal(GameErrorCode.NotRearchQuickFightLevelLimited, _operator.CanQuickFight(vip, Today));

            _player.Level = 5;
            // Two fights already used on the same day equals the VIP limit of 2, so the check
            // refuses.
            _player.UseQuickFightCount = 2;
            _player.LastUseQuickFightTime = Today.Date;
            Assert.Equal(GameErrorCode.RefreshFastFightCountNotEnought, _operator.CanQuickFight(vip, Today));

            // A new day resets the count, and the first fight of the day is free.
            Assert.Equal(GameErrorCode.Ok, _operator.CanQuickFight(vip, Today.AddDays(1)));
            // The check itself writes the reset count back to the player, so it changes state as
            // well as answering.
            Assert.Equal(0, _player.UseQuickFightCount);

            // One fight already used today means this one must be paid, and 19 real money falls
            // short of its price.
            _player.UseQuickFightCount = 1;
            _player.RealMoney = 19;
            Assert.Equal(GameErrorCode.RealMoneyIsNotEnough, _operator.CanQuickFight(vip, Today.AddDays(1)));
        }

        [Fact]
        public void StageBossFightsAreFreeThenBoughtUpToTheVipCount()
        {
            var vip = new VipTemplate { BuyFightWithBossCount = 1 };
            // Stage 5 is the highest stage reached, and a boss fight is already recorded for
            // today, so the daily counts are not reset.
            _player.MaxStageNum = 5;
            _player.FightWithStageBossTime = Today.Date;
            _player.RealMoney = 10;
            uint useRealMoney;
            int leftCount;

            // The highest stage reached can be fought but not swept; only a lower stage can be
            // swept. The stage above it is locked.
            Assert.Equal(GameErrorCode.CanNotSweepTheStage, _operator.CanSweepStageBoss(5, vip, out useRealMoney, Today, out leftCount));
            Assert.Equal(GameErrorCode.TheStageIsLocked, _operator.CanFightWithStageBoss(6));
            Assert.Equal(GameErrorCode.Ok, _operator.CanFightWithStageBoss(5));

            // A free fight is still left, so the sweep costs nothing.
            Assert.Equal(GameErrorCode.Ok, _operator.CanSweepStageBoss(4, vip, out useRealMoney, Today, out leftCount));
            Assert.Equal(0u, useRealMoney);

            // Two wins use up FreeFightWithBossCount = 2. The next sweep costs
            // RealMoneyForBuyFightWithBoss = 10, which the player has exactly, and reports the
            // VIP's one bought fight as left.
            _operator.SweepFightWinBoss();
            _operator.SweepFightWinBoss();
            Assert.Equal(0, _operator.LeftRefreeCount(Today));
            Assert.Equal(GameErrorCode.Ok, _operator.CanSweepStageBoss(4, vip, out useRealMoney, Today, out leftCount));
            Assert.Equal(10u, useRealMoney);
            Assert.Equal(1, leftCount);

            // A third win uses the only bought fight, so the VIP limit blocks the next sweep. On
            // the next day the free count is back to 2.
            _operator.SweepFightWinBoss();
            Assert.Equal(GameErrorCode.VipCanBuyCountNotEnough, _operator.CanSweepStageBoss(4, vip, out useRealMoney, Today, out leftCount));
            Assert.Equal(2, _operator.LeftRefreeCount(Today.AddDays(1)));
        }

        [Fact]
        public void LearningASkillNeedsItsLevelAndMoneyOnce()
        {
            _player.GameMoney = 150;
            ulong cost;

            // s2 needs a higher level than the player's 1; "other" is not in the player template's
            // skill list at all.
            Assert.Equal(GameErrorCode.PlayerNotRearchTheLimiteLevelOfSkill, _operator.CanLearnPlayerSkill("s2", out cost));
            Assert.Equal(GameErrorCode.PlayerCannotLearnThisSkill, _operator.CanLearnPlayerSkill("other", out cost));
            Assert.Equal(GameErrorCode.Ok, _operator.CanLearnPlayerSkill("s1", out cost));
            Assert.Equal(100ul, cost);

            // The given cost is spent: 150 - 100 = 50. The skill starts at level 1 and adds one
            // skill level's fight point.
            _operator.LearnPlayerSkill("s1", cost);
            Assert.Equal(50ul, _player.GameMoney);
            Assert.Equal(1, _player.PlayerSkills["s1"]);
            Assert.Equal(FightPointUtility.FightPointPerSkillLevel, _player.PlayerFightPoint);
            Assert.Equal(GameErrorCode.PlayerHasLearnThisSkill, _operator.CanLearnPlayerSkill("s1", out cost));
        }

        [Fact]
        public void SkillLevelIsCappedByPlayerLevelThenBySkill()
        {
            _player.PlayerSkills["s1"] = 1;
            _player.PlayerSkills["s3"] = 1;
            _player.GameMoney = 10;
            ulong cost;

            // s2 was never learned. s3 is learned but has no skill template. s1 at level 1 already
            // equals the player's level, which caps it.
            Assert.Equal(GameErrorCode.PlayerHasNotLearnThisSkill, _operator.CanLevelUpPlayerSkill("s2", out cost));
            Assert.Equal(GameErrorCode.SkillNotFound, _operator.CanLevelUpPlayerSkill("s3", out cost));
            Assert.Equal(GameErrorCode.SkillLevelRearchPlayerLevel, _operator.CanLevelUpPlayerSkill("s1", out cost));

            // At player level 3, s1 may rise to 2, but the step costs 30 and the player has 10.
            // The cost is still filled in when the check fails.
            _player.Level = 3;
            Assert.Equal(GameErrorCode.GameMoneyIsNotEnough, _operator.CanLevelUpPlayerSkill("s1", out cost));
            Assert.Equal(30ul, cost);

            // Skill level 2 is s1's own MaxLevel, so this cap now applies even though the player
            // level is higher.
            _player.PlayerSkills["s1"] = 2;
            Assert.Equal(GameErrorCode.SkillLevelGetMax, _operator.CanLevelUpPlayerSkill("s1", out cost));
        }

        [Fact]
        public void EquippingMovesTheItemAndItsStats()
        {
            var inventory = PlayerEquipmentInventoryEntity.CreateForNet();
            // A bag with one cell, holding only the helmet.
            inventory.EquipmentBagCellCount = 1;
            var helmet = NewEquipment();
            inventory.Equipments.Add(helmet.Id, helmet);
            int delta;

            // The equipment template's part is Head, so Hand is refused.
            Assert.Equal(GameErrorCode.PlayerEquipmentPartNotMatch, _operator.CanAddEquipment(helmet, PlayerEquipmentPart.Hand));
            Assert.Equal(GameErrorCode.Ok, _operator.CanAddEquipment(helmet, PlayerEquipmentPart.Head));
            // Equipping takes the item out of the bag, marks it equipped and adds its attributes:
            // at level 1 with no other gear the test expects Attack 8 and Hp 10.
            _operator.AddEquipment(inventory, helmet, PlayerEquipmentPart.Head, out delta);

            Assert.Empty(inventory.Equipments);
            Assert.True(helmet.IsEquipped);
            Assert.Equal(8u, _player.PlayerAttribute.Attack);
            Assert.Equal(10u, _player.PlayerAttribute.Hp);
            Assert.Equal((int)_player.PlayerFightPoint, delta);
            // Head is taken, equipping the same item again counts as no change, and Hand is empty.
            Assert.Equal(GameErrorCode.HasEquipmentInThisPart, _operator.CanAddEquipment(NewEquipment(), PlayerEquipmentPart.Head));
            Assert.Equal(GameErrorCode.SameEquipment, _operator.CanChangeEquipment(helmet, PlayerEquipmentPart.Head));
            Assert.Equal(GameErrorCode.ThisPartDonotHaveEquiment, _operator.CanRemoveEquipment(inventory, PlayerEquipmentPart.Hand));

            var spare = NewEquipment();
            // The spare fills the only bag cell, so the helmet has nowhere to go.
            inventory.Equipments.Add(spare.Id, spare);
            Assert.Equal(GameErrorCode.PlayerEquipmentInventoryIsFull, _operator.CanRemoveEquipment(inventory, PlayerEquipmentPart.Head));

            inventory.Equipments.Clear();
            // After the bag is emptied, removal puts the helmet back in it and clears the flag,
            // the attack and the fight point.
            _operator.RemoveEquipment(inventory, PlayerEquipmentPart.Head, helmet, out delta);
            Assert.Contains(helmet.Id, inventory.Equipments.Keys);
            Assert.False(helmet.IsEquipped);
            Assert.Equal(0u, _player.PlayerAttribute.Attack);
            Assert.Equal(0u, _player.PlayerFightPoint);
        }

        /// <summary>
        /// Each call gives a new id with the "head" template, a fixed attack attribute, and random
        /// attack 2 and Hp 10.
        /// </summary>
        private static PlayerEquipmentEntity NewEquipment()
        {
            var equipment = PlayerEquipmentEntity.CreateForNet();
            equipment.Id = Guid.NewGuid();
            equipment.TemplateId = "head";
            equipment.AddFixedAttribute(FightAttributeTypes.Attack, 5, 1);
            equipment.RandomAttributes.Add(FightAttributeTypes.Attack, new PlayerEquipmentAttribute { Type = FightAttributeTypes.Attack, BaseAttributeValue = 2 });
            equipment.RandomAttributes.Add(FightAttributeTypes.Hp, new PlayerEquipmentAttribute { Type = FightAttributeTypes.Hp, BaseAttributeValue = 10 });
            return equipment;
        }
    }
}
