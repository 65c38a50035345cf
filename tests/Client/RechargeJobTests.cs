/*
 * Two tests drive the recharge screen through GameDriver for a freshly created player. The first
 * gives the player a month card on the server, buys a pack, and checks that the client raises
 * RechargeRequested and writes a platform pay call to standard error, while the diamond balance
 * stays untouched. The theory sets the client and server diamond balances independently and buys
 * the VIP box priced 20. It expects either a refusal message box or a tip, and both sides record
 * the purchase only on success.
 */
using System;
using System.IO;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The recharge and VIP screen from the main menu: packs paid on the platform, which never
    /// answers here, and the VIP boxes bought with diamonds.
    /// </summary>
    [Collection("OperatorBase")]
    public class RechargeJobTests
    {
        private const string Menu = GameDriver.Root + "UI_MainMenu/";
        private const string Screen = GameDriver.Root + "UI_RechargeVip/";
        private const string Packs = Screen + "RechargePanel/UwciExt/";
        private const string Vip = Screen + "VipPanel/_uiVip/";
        private const string Box = GameDriver.Root + "MessageBox/";

        [Fact]
        public void APackBoughtGoesToThePlatformAndEndsUnpaid()
        {
            var game = EnterAsNewPlayer();
            // 4.5 days of card time left is shown on Item0 as 5 days, so the remaining days are
            // rounded up.
            lock (game.Server.State)
                game.Server.State.Players[ClientApplication.Instance.CurrentPlayer.Id].CardValidUntil["recharge001"] = DateTime.Now.AddDays(4.5);
            game.Click(Menu + "DiamondUILabel");
            Assert.Equal("生效中\n5天", game.Label(Packs + "Item0/MonthDayLeftUILabel"));
            Assert.Equal("10", game.Label(Packs + "Item1/FixCostUILabel"));
            Assert.Equal("再充值 100 钻石获得 VIP1 及专属礼包", game.Label(Screen + "VipTipUILabel"));

            PayParams requested = null;
            // The pay parameters are captured from the event, and standard error is redirected
            // into a StringWriter so the pay call's log line can be read afterwards.
            Action<PayParams> onRequested = x => requested = x;
            var device = new StringWriter();
            var error = Console.Error;
            EventCenter.LogicEvents.RechargeRequested += onRequested;
            // TextWriter.Synchronized serializes writes from any thread into the StringWriter.
            Console.SetError(TextWriter.Synchronized(device));
            try
            {
                game.Click(Packs + "Item1");
                game.Wait(2);
            }
            finally
            {
                // Standard error and the event subscription are restored even if the click throws,
                // so later tests in the collection see neither.
                Console.SetError(error);
                EventCenter.LogicEvents.RechargeRequested -= onRequested;
            }

            Assert.Equal("recharge002", requested.ProductId);
            // Item1's cost label reads 10 while Amount is 1000: the amount sent to the platform is
            // 100 times the shown figure.
            Assert.Equal(1000, requested.Amount);
            Assert.StartsWith("recharge002_", requested.OrderId);
            // The order id starts with the product id and an underscore, and the same id appears
            // in the logged pay call.
            Assert.Contains("UnityThirdPartySdk.Pay(1000, " + requested.OrderId + ",", device.ToString());
            // No answer comes from the platform, and the code says nothing of its own then.
            Assert.False(game.Exists(GameDriver.Root + "TipBox/Label"));
            Assert.False(game.Exists(Box + "Content"));
            Assert.True(game.Exists(Packs + "Item1"));
            // With no answer from the platform, client and server both keep the new player's 100
            // diamonds.
            Assert.Equal("100", game.Label(Menu + "DiamondUILabel"));
            lock (game.Server.State)
                Assert.Equal(100u, game.Server.State.Players[ClientApplication.Instance.CurrentPlayer.Id].Entity.RealMoney);
        }

        /// <summary>
        /// The first two cases leave one side below the 20-diamond price, and either one makes the
        /// purchase fail with RealMoneyIsNotEnough; the third has enough on both sides.
        /// </summary>
        [Theory]
        [InlineData(10u, 100u, "RealMoneyIsNotEnough")]
        [InlineData(100u, 10u, "RealMoneyIsNotEnough")]
        [InlineData(100u, 100u, null)]
        public void AVipBoxIsRefusedWithTheReasonOrSentAndShown(uint clientMoney, uint serverMoney, string refusal)
        {
            var game = EnterAsNewPlayer();
            var player = ClientApplication.Instance.CurrentPlayer;
            player.RealMoney = clientMoney;
            lock (game.Server.State)
                game.Server.State.Players[player.Id].Entity.RealMoney = serverMoney;
            game.Click(Menu + "DiamondUILabel");
            game.Click(Screen + "BtnViewVip");
            Assert.Equal("20", game.Label(Vip + "BtnBuyBoxGameObject/BtnBuyBoxUIButton/BtnBuyMoneyUILabel"));

            game.Click(Vip + "BtnBuyBoxGameObject/BtnBuyBoxUIButton");

            var bought = refusal == null;
            if (bought)
            {
                Assert.Equal("获得Vip 0礼包!", game.Label(GameDriver.Root + "TipBox/Label"));
                Assert.Contains("BtnBuyBoxUIButton  [button, disabled]", game.Screen());
            }
            else
            {
                Assert.Equal("购买失败", game.Label(Box + "Title"));
                Assert.Equal(refusal, game.Label(Box + "Content"));
            }
            Assert.Equal(bought, GameManager.Instance.RechargeLogic.InBuyVipBoxRecords("vipbox000"));
            // Each side subtracts 20 from its own starting value, e.g. 100 becomes 80; a refusal
            // leaves both unchanged.
            Assert.Equal(bought ? clientMoney - 20 : clientMoney, player.RealMoney);
            lock (game.Server.State)
            {
                var state = game.Server.State.Players[player.Id];
                Assert.Equal(bought, state.Recharge.BuyVipBoxList.Contains("vipbox000"));
                Assert.Equal(bought ? serverMoney - 20 : serverMoney, state.Entity.RealMoney);
            }
        }

        /// <summary>
        /// Logs in as a fresh player and dismisses the message box after login; both tests start
        /// from this state.
        /// </summary>
        private static GameDriver EnterAsNewPlayer()
        {
            var game = GameDriver.Start();
            game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            game.Click(Box + "BtnCancel");
            return game;
        }
    }
}
