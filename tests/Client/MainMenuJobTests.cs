/*
 * End-to-end tests of the main menu, each entering the game as a fresh player through GameDriver
 * and then clicking, typing and reading paths under UI_MainMenu. Effects on the server, such as
 * the finished award process or used gift codes, are read from game.Server.State under its lock,
 * while client values come from ClientApplication.Instance.CurrentPlayer. The tests cover the
 * welcome tutorial and announcement, the HUD level, experience bar and gold, the gift code popup
 * and its tips, and the mask shown behind child screens.
 */
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using UnityEngine;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The main menu after login: its HUD, the welcome of a new player, the announcement, gift
    /// codes, and the child screens with the mask behind them.
    /// </summary>
    [Collection("OperatorBase")]
    public class MainMenuJobTests
    {
        private const string Menu = GameDriver.Root + "UI_MainMenu/";
        private const string Welcome = Menu + "WelcomeNewPlayer/";
        private const string CdKey = Menu + "CdKeyPopup/";
        private const string Mask = Menu + "MaskBgUIPanel";
        /// <summary>
        /// The one tip label that shows both refusals and results.
        /// </summary>
        private const string Tip = GameDriver.Root + "TipBox/Label";

        [Fact]
        public void ANewPlayerIsWelcomedReadsTheAnnouncementAndOpensAndClosesAScreen()
        {
            var game = EnterAsNewPlayer();
            var player = ClientApplication.Instance.CurrentPlayer;
            // The HUD must match the server's own entity, read under the lock.
            lock (game.Server.State)
            {
                var entity = game.Server.State.Players[player.Id].Entity;
                Assert.Equal(entity.Name, game.Label(Menu + "NameUILabel"));
                Assert.Equal(entity.GameMoney.ToString(), game.Label(Menu + "GoldUILabel"));
            }

            // The eight welcome steps are clicked in order, with waits before steps 3 and 5.
            game.Click(Welcome + "tutorial_step_1/button");
            game.Click(Welcome + "tutorial_step_2/balls/left_ball");
            game.Wait(4);
            game.Click(Welcome + "tutorial_step_3/button");
            game.Click(Welcome + "tutorial_step_4/button");
            game.Wait(2);
            game.Click(Welcome + "tutorial_step_5/button");
            game.Click(Welcome + "tutorial_step_6/button");
            game.Click(Welcome + "tutorial_step_7/button");
            // The announcement stays hidden until the last welcome step.
            Assert.False(game.Exists(Menu + "AnnounceGameObject"));
            game.Click(Welcome + "tutorial_step_8/button");
            Assert.False(game.Exists(Menu + "WelcomeNewPlayer"));
            // Finishing the welcome is recorded on the server entity as FinishAwardProcess.
            lock (game.Server.State)
                Assert.True(game.Server.State.Players[player.Id].Entity.FinishAwardProcess);

            // The announcement shows its lines in order; the second names the gift code the
            // gift-code test redeems.
            Assert.Equal("新服开启", game.Label(Menu + "AnnounceGameObject/AnnounceTable/s0"));
            Assert.Equal("在礼包兑换中输入 welcome2015\n可领取新手礼包。", game.Label(Menu + "AnnounceGameObject/AnnounceTable/s1"));
            game.Click(Menu + "AnnounceGameObject/BtnAnnounceClose");
            Assert.False(game.Exists(Menu + "AnnounceGameObject"));
            // A role with no side yet is asked for one once the announcement is closed.
            Assert.True(game.Exists(GameDriver.Root + "UI_CountryWarSelectForce"));

            // A child screen brings the mask, and the main page button closes both while the menu
            // buttons stay.
            game.Click(Menu + "ButtonRank");
            Assert.True(game.Exists(GameDriver.Root + "UI_RankList"));
            Assert.True(game.Exists(Mask));
            game.Click(Menu + "ButtonMainPage");
            Assert.False(game.Exists(GameDriver.Root + "UI_RankList"));
            Assert.False(game.Exists(Mask));
            Assert.True(game.Exists(Menu + "ButtonRank"));
        }

        [Fact]
        public void TheHudFollowsTheLevelAndMoneyAndTheSeaWarOpensFromLevelThree()
        {
            var game = EnterAsNewPlayer();
            // Below level 3 the button only gives a tip and opens nothing.
            game.Click(Menu + "ButtonSeaWar");
            Assert.Equal("该功能3级开放", game.Label(Tip));
            Assert.False(game.Exists(GameDriver.Root + "UI_SeaWar"));

            // What a won fight hands on: 350 experience takes a new player past levels 1 and 2.
            GameManager.Instance.PlayerLogic.LevelUp(350);
            game.Host.Settle();
            var player = ClientApplication.Instance.CurrentPlayer;
            Assert.Equal(3, player.Level);
            Assert.Equal("等级: 3", game.Label(Menu + "LevelUILabel"));
            // The bar shows the experience left over at level 3 against 300.
            Assert.Equal(player.Exp / 300f, ExpBar().value);

            // Money the shared rules spend shows at once, as the diamonds do.
            GameManager.Instance.PlayerLogic.SharedPlayerOperator.UseGameMoney(40, 40, GameMoneyChangeReasons.BuyItem);
            // The label is compared with the player's new amount, not a fixed number.
            Assert.Equal(player.GameMoney.ToString(), game.Label(Menu + "GoldUILabel"));

            // At level 3 the same button opens the screen with the mask.
            game.Click(Menu + "ButtonSeaWar");
            Assert.True(game.Exists(GameDriver.Root + "UI_SeaWar"));
            Assert.True(game.Exists(Mask));
        }

        [Fact]
        public void ACdKeyIsSentAndItsResultShownButAnEmptyOneIsRefusedAtOnce()
        {
            var game = EnterAsNewPlayer();
            var player = ClientApplication.Instance.CurrentPlayer;

            game.Click(Menu + "ButtonGift");
            // A key of only spaces counts as empty: the tip appears and the popup stays open.
            game.Type(CdKey + "iptCDKey", "   ");
            game.Click(CdKey + "btnOK");
            Assert.Equal("请先输入兑换码", game.Label(Tip));
            Assert.True(game.Exists(CdKey + "btnOK"));
            // An unknown key is refused and nothing is added to UsedCdKeys.
            Redeem(game, "nokey", "WrongCdKey");
            lock (game.Server.State)
                Assert.Empty(game.Server.State.Players[player.Id].UsedCdKeys);

            // Sent trimmed and in lower case.
            Redeem(game, " WELCOME2015 ", "兑换成功，请检查邮件领取");
            lock (game.Server.State)
                Assert.Equal(new[] { "welcome2015" }, game.Server.State.Players[player.Id].UsedCdKeys.ToArray());
            // The same key a second time is refused as used.
            Redeem(game, "welcome2015", "CdKeyHasBeenUsed");
        }

        /// <summary>
        /// The mask lies behind the child screens while one that asks for it is open: a screen
        /// that does not ask, or that is not in the code, leaves the count as it was.
        /// </summary>
        [Fact]
        public void TheMaskFollowsTheOpenChildScreensThatAskForIt()
        {
            var game = EnterAsNewPlayer();
            Assert.False(game.Exists(Mask));

            game.Click(Menu + "ButtonRank");
            // Recharge opens over the rank list and is closed; the rank list still asks for the
            // mask, so it stays.
            game.Click(Menu + "BtnRecharge");
            Assert.True(game.Exists(GameDriver.Root + "UI_RechargeVip"));
            game.Click(GameDriver.Root + "UI_RechargeVip/BtnClose");
            Assert.True(game.Exists(Mask));

            // Each of these closes the one open before it.
            game.Click(Menu + "ButtonActivity");
            Assert.True(game.Exists(GameDriver.Root + "UIActivity"));
            Assert.False(game.Exists(GameDriver.Root + "UI_RankList"));
            Assert.True(game.Exists(Mask));
            // Mail closes the activity screen, yet no mail box appears and the mask goes with the
            // screen that asked for it.
            game.Click(Menu + "ButtonMail");
            Assert.False(game.Exists(GameDriver.Root + "UIActivity"));
            Assert.False(game.Exists(GameDriver.Root + "UI_MailBox"));
            Assert.False(game.Exists(Mask));

            game.Click(Menu + "ButtonRank");
            Assert.True(game.Exists(Mask));
            // Closing through the screen's own exit button also takes the mask away.
            game.Click(GameDriver.Root + "UI_RankList/BtnExit");
            Assert.False(game.Exists(Mask));
        }

        /// <summary>
        /// Enters with the default role straight from the login screen and cancels the message box
        /// shown at entry.
        /// </summary>
        private static GameDriver EnterAsNewPlayer()
        {
            var game = GameDriver.Start();
            game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            game.Click(GameDriver.Root + "MessageBox/BtnCancel");
            return game;
        }

        private static void Redeem(GameDriver game, string key, string result)
        {
            // The tips of an earlier try are gone first.
            game.Wait(2.1f);
            // After sending, the popup is gone whatever the result, so each try opens it again.
            game.Click(Menu + "ButtonGift");
            game.Type(CdKey + "iptCDKey", key);
            game.Click(CdKey + "btnOK");
            Assert.Equal(result, game.Label(Tip));
            Assert.False(game.Exists(CdKey + "btnOK"));
        }

        private static UIProgressBar ExpBar()
        {
            // More than one progress bar can sit under ExpBar; only the one on the object named
            // ExpBar is the experience bar.
            return GameObject.Find(Menu + "ExpBar").transform.GetComponentsInChildren<UIProgressBar>().Single(x => x.name == "ExpBar");
        }
    }
}
