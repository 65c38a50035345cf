/*
 * Tests IslandUtility's island action points against a fixed start time. The constructor sets
 * CoreSetting.DefaultMaxTime to DateTime.MaxValue, which becomes the recovery time once the points
 * are full. The first test spends every point and checks the two-hour recovery; the second checks
 * that the VIP purchase count resets on a new day.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Xunit;

namespace Dalnolio.Daldedor.Tests.ServerClientShared
{
    [Collection("OperatorBase")]
    public class IslandUtilityTests
    {
        private static readonly DateTime Start = new DateTime(2015, 6, 1, 10, 0, 0);
        private readonly IIslandMap _map = ClientEntity.Of<IIslandMap>();

        public IslandUtilityTests()
        {
            // The core setting is static, so every test sets it afresh in the constructor.
            OperatorBase.CoreSetting = new CoreSettingEntity { DefaultMaxTime = DateTime.MaxValue };
        }

        [Fact]
        public void ActionPointsAreSpentAndRecoverOneEveryTwoHours()
        {
            // Starting full, the first use sets the recovery time to the moment of use.
            _map.ActionPoint = IslandUtility.ActioinUpperLimited;

            Assert.Equal(GameErrorCode.Ok, IslandUtility.UseAction(_map, Start));
            Assert.Equal(Start, _map.ActionRecoveryTime);
            // Five uses in all bring the points to 0, after which a use an hour later is refused.
            for (int i = 0; i < 4; i++)
                IslandUtility.UseAction(_map, Start);
            Assert.Equal(0, _map.ActionPoint);
            Assert.Equal(GameErrorCode.IslandActionNotEnough, IslandUtility.UseAction(_map, Start.AddHours(1)));

            // Five hours give two points; the odd hour carries over.
            Assert.True(IslandUtility.CanUseAction(_map, Start.AddHours(5)));
            // Counting from Start, five hours hold two whole two-hour steps, so the recovery time
            // moves only to Start + 4 and the fifth hour counts toward the next point.
            Assert.Equal(2, _map.ActionPoint);
            Assert.Equal(Start.AddHours(4), _map.ActionRecoveryTime);

            // Thirty hours refill the points to the limit, and once full the recovery time becomes
            // DefaultMaxTime.
            Assert.True(IslandUtility.CanUseAction(_map, Start.AddHours(30)));
            Assert.Equal(IslandUtility.ActioinUpperLimited, _map.ActionPoint);
            Assert.Equal(DateTime.MaxValue, _map.ActionRecoveryTime);
        }

        [Fact]
        public void TheVipPurchasesOfActionsStartAgainOnANewDay()
        {
            var vip = new VipTemplate { IslandAction = 1 };
            _map.ActionPoint = 3;
            _map.VipBuyActionPointCount = 1;
            // The last purchase was on Start's date; checking a day later resets
            // VipBuyActionPointCount to 0, so the one purchase VipTemplate allows is open again.
            _map.VipLastBuyTime = Start.Date;
            _map.ActionRecoveryTime = Start.AddDays(1);
            Assert.Equal(GameErrorCode.Ok, IslandUtility.CanBuyAction(_map, vip, Start.AddDays(1)));
            Assert.Equal(0, _map.VipBuyActionPointCount);
        }
    }
}
