/*
 * Unit tests for the client's screen logic classes, each reached through the GameManager singleton
 * after ClientGame.NewPlayer sets up a fresh player, in some tests with a CoreSettingEntity that
 * carries the limits under test. Most tests then change that player (VIP level, guild,
 * inventories) or feed a server time or a SelectPlayerResponse into a logic class, and assert the
 * bool, error code, time or list it returns. The class shares the OperatorBase collection with the
 * other client tests, so xUnit runs them one after another and never in parallel against the same
 * singleton state. Two private helpers build daldedors and equipment from net entities and file
 * them in the player's inventories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Xunit;
using ClientDaldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The rules the logic classes of the screens hold, each with the way it refuses.
    /// </summary>
    [Collection("OperatorBase")]
    public class LogicRulesTests
    {
        /// <summary>
        /// Shorthand for the GameManager singleton; every logic class under test hangs off it, so
        /// the state a test sets up is read back through the same instance.
        /// </summary>
        private static GameManager Game
        {
            get { return GameManager.Instance; }
        }

        /// <summary>
        /// Level 9 is one under every limit of 10 and level 10 meets them, so each gate opens at
        /// the limit itself, not above it.
        /// </summary>
        [Theory]
        [InlineData(9, false)]
        [InlineData(10, true)]
        public void FeaturesOpenAtTheirLevels(byte level, bool open)
        {
            // All seven limits share one value so a single level decides every assertion below.
            ClientGame.NewPlayer(level, new CoreSettingEntity
            {
                ArenaOpenConditionLevel = 10, GachaLevelLimited = 10, OpenShopLevelLimited = 10,
                ActiveFriendSystemLevel = 10, JoinGuildLevelLimited = 10, WonderTradeLevelLimited = 10,
                GroupCompetitionLevelLimited = 10
            });

            Assert.Equal(open, Game.ArenaLogic.CanAccessArenaUI());
            Assert.Equal(open, Game.GachaLogic.CanAccessGachaUI());
            Assert.Equal(open, Game.ShopLogic.CanAccessShopUI());
            Assert.Equal(open, Game.FriendLogic.CanAccessFriendUI());
            Assert.Equal(open, Game.GuildLogic.CanAccessGuildUI());
            Assert.Equal(open, Game.DepotLogic.CanAccessTradeUI());
            Assert.Equal(open, Game.MagnificentMatchLogic.IsReachMagnificentMatchLevelLimit());
        }

        /// <summary>
        /// The first three rows each break one condition while the others hold, so each refusal
        /// code is isolated: an unknown id, a box already in BuyVipBoxList, and VIP 2 under the
        /// level 3 the box asks for; the last row shows 150 RealMoney is enough for vipbox003.
        /// </summary>
        [Theory]
        [InlineData("vipbox404", 3, 1000u, false, GameErrorCode.ArgumentInvalid)]
        [InlineData("vipbox003", 3, 1000u, true, GameErrorCode.AwardHasReceived)]
        [InlineData("vipbox003", 2, 1000u, false, GameErrorCode.NotReachedTheVipLevelCondition)]
        [InlineData("vipbox003", 3, 150u, false, GameErrorCode.Ok)]
        public void AVipBoxIsBoughtOnceAtItsVipLevelForItsDiamonds(string vipBoxId, byte vipLevel, uint realMoney, bool bought, GameErrorCode expected)
        {
            var player = ClientGame.NewPlayer(1);
            player.VipLevel = vipLevel;
            player.RealMoney = realMoney;
            // The box is marked bought straight on the recharge data, and CheckBuyVipBox answers
            // AwardHasReceived from that alone.
            if (bought) player.RechargeDataEntity.BuyVipBoxList.Add(vipBoxId);

            Assert.Equal(expected, Game.RechargeLogic.CheckBuyVipBox(vipBoxId));
        }

        [Fact]
        public void MoreVipBoxesAreReadyWhileOneOfTheVipLevelIsNotBought()
        {
            // Both boxes up to VIP 1 are in the bought list, so nothing is ready at VIP 1; at VIP
            // 2 a box of the new level is not bought yet, which turns the check true.
            var player = ClientGame.NewPlayer(1);
            player.VipLevel = 1;
            player.RechargeDataEntity.BuyVipBoxList.Add("vipbox000");
            player.RechargeDataEntity.BuyVipBoxList.Add("vipbox001");
            Assert.False(Game.RechargeLogic.IsMoreVipBoxsReady());

            player.VipLevel = 2;
            Assert.True(Game.RechargeLogic.IsMoreVipBoxsReady());
        }

        [Fact]
        public void WonderTradeAutoFilterCountsOnlyFreeDaldedors()
        {
            // AutoFilter needs WonderTradeConsumeDaldedorCount free daldedors, here 2.
            var player = ClientGame.NewPlayer(20, new CoreSettingEntity { WonderTradeConsumeDaldedorCount = 2 });
            var inTeam = AddDaldedor(player, 10);
            player.FightDaldedors.Add(inTeam.Id);
            AddDaldedor(player, 10).GlobalIslandId = Guid.NewGuid();
            AddDaldedor(player, 10).ForbiddenWonder = true;
            AddDaldedor(player, 10);
            // Of the four added, one is in FightDaldedors, one sits on an island through
            // GlobalIslandId and one is ForbiddenWonder, so only one counts and 1 of the 2
            // required is not enough.
            Assert.False(Game.DepotLogic.AutoFilter());

            // A second free daldedor reaches the count of 2; the first depot entry is the one at
            // fight point 30, ahead of the free one at 10.
            AddDaldedor(player, 30);
            Assert.True(Game.DepotLogic.AutoFilter());
            Assert.Equal(30u, Game.DepotLogic.GetDepotDataForIslandDaldedors().First().DaldedorFightPoint);
        }

        [Theory]
        [InlineData(10, 0)]
        [InlineData(22, 1)]
        public void ArenaRewardsComeAtTheNextSettlingHour(int hour, int days)
        {
            // The settling clock is an hour of the day: at 10 the next settlement is 21 the same
            // day, at 22 it has passed and moves to 21 the next day.
            ClientGame.NewPlayer(1, new CoreSettingEntity { ArenaRankSettlingClock = 21 });
            var today = new DateTime(2015, 6, 1);
            // GetRewardsAtRank takes no time of its own and is measured from this server time.
            Game.ServerTimerLogic.SetServerTime(today.AddHours(hour));

            Assert.Equal(today.AddDays(days).AddHours(21), Game.ArenaLogic.GetRewardsAtRank());
        }

        /// <summary>
        /// Without a guild the refusal comes first, even with a check-in only an hour old; in a
        /// guild, a check-in earlier the same day is refused and one a day before passes.
        /// </summary>
        [Theory]
        [InlineData(false, 0, GameErrorCode.PlayerNotHaveGuild)]
        [InlineData(true, 0, GameErrorCode.PlayerHasGuildCheckIn)]
        [InlineData(true, 1, GameErrorCode.Ok)]
        public void GuildCheckInNeedsAGuildAndADayWithoutOne(bool inGuild, int daysSinceCheckIn, GameErrorCode expected)
        {
            var player = ClientGame.NewPlayer(20);
            var now = new DateTime(2015, 6, 1, 12, 0, 0);
            Game.ServerTimerLogic.SetServerTime(now);
            if (inGuild) player.GuildId = Guid.NewGuid();
            // With now at 12:00, 0 days puts the last check-in at 11:00 the same day and 1 day at
            // 11:00 the day before, one hour past a full day.
            player.LastGuildCheckInTime = now.AddDays(-daysSinceCheckIn).AddHours(-1);

            GameErrorCode error;
            // The bool and the out code are checked together: in every row the method returns true
            // just when the code is Ok.
            Assert.Equal(expected == GameErrorCode.Ok, Game.GuildLogic.CheckCheckInConditions(out error));
            Assert.Equal(expected, error);
        }

        /// <summary>
        /// An unknown id gives GuildShopNotFound; 99 contribution fails and 100 passes, so
        /// guildshop001 costs 100 and the exact price is enough.
        /// </summary>
        [Theory]
        [InlineData("guildshop404", 1000ul, GameErrorCode.GuildShopNotFound)]
        [InlineData("guildshop001", 99ul, GameErrorCode.GuildContributionNotEnough)]
        [InlineData("guildshop001", 100ul, GameErrorCode.Ok)]
        public void GuildShopGoodsCostContribution(string guildShopId, ulong contribution, GameErrorCode expected)
        {
            ClientGame.NewPlayer(20).GuildContribution = contribution;

            Assert.Equal(expected, Game.GuildLogic.CanBuy(guildShopId));
        }

        [Fact]
        public void GuildShopLeavesOutGoodsThatNeedABoss()
        {
            ClientGame.NewPlayer(20);

            // Sorting the ids makes the check independent of the order GetShopItems returns them
            // in.
            Assert.Equal(new[] { "guildshop001", "guildshop002" }, Game.GuildLogic.GetShopItems().Select(x => x.Id).OrderBy(x => x));
        }

        [Theory]
        [InlineData(9, 0, 0, false)]
        [InlineData(11, 1, 0, true)]
        [InlineData(13, 1, 1, false)]
        public void MagnificentMatchRunsFromStartToEndTimeEachDay(int hour, int daysToStart, int daysToEnd, bool inBattle)
        {
            // StartTime and EndTime are minutes after midnight: 600 is 10:00 and 720 is 12:00. At
            // 9 both times are today and no match runs; at 11 the match runs, so the next start is
            // tomorrow while the end is today; at 13 both are tomorrow.
            ClientGame.NewPlayer(1, new CoreSettingEntity { StartTime = 600, EndTime = 720 });
            var today = new DateTime(2015, 6, 1);
            var now = today.AddHours(hour);
            Game.ServerTimerLogic.SetServerTime(now);

            Assert.Equal(today.AddDays(daysToStart).AddHours(10), Game.MagnificentMatchLogic.GetNextMatchStartTime(now));
            Assert.Equal(today.AddDays(daysToEnd).AddHours(12), Game.MagnificentMatchLogic.GetNextMatchEndTime(now));
            // IsInBattle takes no time, so it relies on the server time set above.
            Assert.Equal(inBattle, Game.MagnificentMatchLogic.IsInBattle());
        }

        [Theory]
        [InlineData(5, 0, false)]
        [InlineData(10, 0, true)]
        [InlineData(10, 1, false)]
        public void TowerSweepTipShowsFromTheLayerLimitUntilSwept(byte layer, byte sweepCount, bool shown)
        {
            // Level 20 meets OpenDestinyTowerLevel 10; the tip shows from layer 10, the sweep
            // layer limit, while no sweep is used: layer 5 is under it, and one sweep hides it at
            // layer 10.
            ClientGame.NewPlayer(20, new CoreSettingEntity { OpenDestinyTowerLevel = 10, SweepDestinyTowerLayerLimit = 10 });
            // The tower state is fed through the SelectPlayerCallback response, not set on the
            // player.
            Game.DestinyTowerLogic.SelectPlayerCallback(new SelectPlayerResponse { DestinyTowerLayer = layer, DestinyTowerSweepCount = sweepCount });

            Assert.Equal(shown, Game.DestinyTowerLogic.GetSweepTowerRedTipState());
        }

        [Fact]
        public void GiftsOfferedAreThoseNotAwardedYet()
        {
            ClientGame.NewPlayer(1);
            // Countdown gift 1 is awarded, so countdown002 is offered; no login gift is awarded,
            // and logingift002 is the second-day gift offered.
            var response = new SelectPlayerResponse { CountdownGiftInfo = new CountdownGiftInfo() };
            response.CountdownGiftInfo.HasAwardedActivityList.Add(1);
            Game.ActivityLogic.SelectPlayerCallback(response);
            Assert.Equal("countdown002", Game.ActivityLogic.GetCountdownGiftTemplate().Id);
            Assert.Equal("logingift002", Game.ActivityLogic.GetSecondDayGiftTemplate().Id);

            // The callback is not called again: the awards go into the same response already
            // handed over, and with countdown gifts 1 and 2 and login gift 2 all awarded both
            // getters return null.
            response.CountdownGiftInfo.HasAwardedActivityList.Add(2);
            response.AwardedLoginDaldedorActivityNumbers.Add(2);
            Assert.Null(Game.ActivityLogic.GetCountdownGiftTemplate());
            Assert.Null(Game.ActivityLogic.GetSecondDayGiftTemplate());
        }

        [Fact]
        public void AutoDressPutsTheStrongestPieceOnEachPartThatGainsByIt()
        {
            var player = ClientGame.NewPlayer(20);
            var worn = AddEquipment(player, "equip001", 10);
            // The worn head piece gets an opened jewel in slot 0, which is what the jewel checks
            // below turn on.
            worn.JewelList[0] = new PlayerEquipmentJewelInfo { Position = 0, IsOpened = true, JewelItemId = "jewel001" };
            int detaFightPoint;
            // Puts the piece on the head part through the logic; the fight point change it reports
            // is not needed here.
            Game.PlayerEquipmentLogic.AddPlayerEquipment(player.PlayerEquipmentInventory, worn, PlayerEquipmentPart.Head, out detaFightPoint);
            AddEquipment(player, "equip001", 15);
            var bestHead = AddEquipment(player, "equip001", 20);
            var hand = AddEquipment(player, "equip002", 5);

            // The head gets the piece at 20 over the one at 15 and over the worn one at 10, and
            // the equip002 piece fills an empty part, so the one at 15 has no entry.
            var list = Game.AutoDressLogic.GetAutoDressList();

            Assert.Equal(2, list.Count);
            var head = list.Single(x => x.NewPlayerEquipment == bestHead);
            Assert.Same(worn, head.OldPlayerEquipment);
            // IsSwapJewel is set because the piece being replaced carries an opened jewel.
            Assert.True(head.IsSwapJewel);
            Assert.Null(list.Single(x => x.NewPlayerEquipment == hand).OldPlayerEquipment);
            Assert.True(Game.AutoDressLogic.CheckNeedAutoDressWithJewel(list));
            Assert.Equal(GameErrorCode.Ok, Game.AutoDressLogic.CheckCanChangeEquipment(list));

            // A hand-built entry for bestHead that names no old piece is refused, as the head is
            // already taken by the worn piece.
            Assert.Equal(GameErrorCode.HasEquipmentInThisPart,
                Game.AutoDressLogic.CheckCanChangeEquipment(new List<FastChangePlayerEquipmentInfo<PlayerEquipment>>
                {
                    new FastChangePlayerEquipmentInfo<PlayerEquipment>(bestHead, false)
                }));
        }

        [Fact]
        public void EquipmentDiffListsTheStatsThatChange()
        {
            var player = ClientGame.NewPlayer(20);
            var oldPiece = AddEquipment(player, "equip001", 10);
            // The two numbers given to AddFixedAttribute add up: the old Hp is 10 + 0 and the new
            // 12 + 3.
            oldPiece.AddFixedAttribute(FightAttributeTypes.Hp, 10, 0);
            oldPiece.AddFixedAttribute(FightAttributeTypes.Attack, 5, 0);
            var newPiece = AddEquipment(player, "equip001", 20);
            newPiece.AddFixedAttribute(FightAttributeTypes.Hp, 12, 3);
            newPiece.AddFixedAttribute(FightAttributeTypes.Attack, 5, 0);

            var diff = Game.PlayerEquipmentLogic.GetEquipmentDiffAttributes(new List<PlayerEquipment> { oldPiece }, new List<PlayerEquipment> { newPiece });

            // Hp gains 15 - 10 = 5 and shows under its stat label; Attack is 5 on both pieces and
            // is left out.
            Assert.Equal(new Dictionary<string, long> { { "生命", 5 } }, diff);
        }

        /// <summary>
        /// Builds a daldedor with only id, template and fight point set, converts it with
        /// ClientDaldedor.FromServer and files it in the player's inventory under its id.
        /// </summary>
        private static ClientDaldedor AddDaldedor(Player player, uint fightPoint)
        {
            var entity = DaldedorEntity.CreateForNet();
            entity.Id = Guid.NewGuid();
            entity.TemplateId = "daldedor001";
            entity.DaldedorFightPoint = fightPoint;
            var daldedor = ClientDaldedor.FromServer(entity);
            player.DaldedorInventory.AddDaldedor(daldedor.Id, daldedor);
            return daldedor;
        }

        /// <summary>
        /// Same pattern for equipment: base fight point alone decides which piece is stronger in
        /// the auto-dress test, and the piece enters the inventory as fight loot, unworn.
        /// </summary>
        private static PlayerEquipment AddEquipment(Player player, string templateId, uint baseFightPoint)
        {
            var entity = PlayerEquipmentEntity.CreateForNet();
            entity.Id = Guid.NewGuid();
            entity.TemplateId = templateId;
            entity.BaseFightPoint = baseFightPoint;
            var equipment = PlayerEquipment.FromServer(entity);
            player.PlayerEquipmentInventory.AddEquipment(equipment.Id, equipment, PlayerEquipmentChangeReason.FightLoot);
            return equipment;
        }
    }
}
