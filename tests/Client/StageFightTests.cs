/*
 * One long scenario on the fight screen. It raises the player's server-side VIP level, logs in
 * again, wins the boss fight and claims its reward. It then uses up the quick fights, sweeps the
 * previous stage and toggles equipment selling. Each step clicks through GameDriver and checks
 * labels or tips. The order matters because each step depends on the stage, diamonds and counts
 * left by the one before.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The stage fights as a player makes them on the fight screen (UI_Fight) the main menu opens.
    /// </summary>
    [Collection("OperatorBase")]
    public class StageFightTests
    {
        private const string Menu = GameDriver.Root + "UI_MainMenu/";
        private const string Fight = GameDriver.Root + "UI_Fight/";
        private const string Award = GameDriver.Root + "UI_FirstBlood/";
        private const string Box = GameDriver.Root + "MessageBox/";
        private const string Tip = GameDriver.Root + "TipBox/Label";

        [Fact]
        public void TheBossIsBeatenItsRewardTakenAndTheStagesSweptAndQuickFought()
        {
            var game = GameDriver.Start();
            game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            game.Click(Box + "BtnCancel");
            // VIP 1: two quick fights a day, the second for diamonds.
            lock (game.Server.State)
                game.Server.State.Players[ClientApplication.Instance.CurrentPlayer.Id].Entity.VipLevel = 1;
            // The level was edited on the server under its lock; this second start and login bring
            // it to the client.
            game = GameDriver.Start(true);
            game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            game.Click(Box + "BtnCancel");

            game.Click(Menu + "ButtonCircle");
            // RunUntil waits for the automatic fight record to end with the experience line; ??
            // keeps EndsWith from running on a null label before the record appears.
            Assert.True(game.RunUntil(() => (game.Label(Fight + "LblFightRecord") ?? string.Empty).EndsWith("战斗经验：10")));
            game.Click(Fight + "BtnNextStage");
            // The next stage stays locked until the stage 1 boss is beaten, and the tip shows the
            // error code's name.
            Assert.Equal("TheStageIsLocked", game.Label(Tip));

            game.Click(Fight + "BtnBoss");
            Assert.True(game.RunUntil(() => game.Exists(Award + "LblStageAward")));
            Assert.Equal("战斗胜利，获得以下奖励", game.Label(Award + "LblStageAward"));
            game.Click(Award + "BtnGetJump");
            Assert.Equal("Stage 2", game.Label(Fight + "LblStage"));
            Assert.Equal("Stage 2", game.Label(Menu + "BottomArea/Bottom1/ButtonCircle/Label"));
            game.Click(Menu + "BossAwardBtn");
            game.Click(Award + "BtnGetJump");
            Assert.Equal("恭喜获得10钻石\n恭喜获得100金币\n恭喜获得Daldedor 1，已放入精灵仓库", game.Label(Tip));

            // The first quick fight is free, the second asks to confirm 20 diamonds, and the third
            // is refused for lack of count, matching VIP 1's two a day.
            game.Click(Fight + "BtnQuickFight");
            Assert.StartsWith("快速战斗", game.Label(Tip));
            game.Click(Fight + "BtnQuickFight");
            Assert.Equal("确认花费20钻石进行快速战斗吗？", game.Label(Box + "Content"));
            game.Click(Box + "BtnConfirm");
            Assert.StartsWith("快速战斗", game.Label(Tip));
            game.Click(Fight + "BtnQuickFight");
            Assert.Equal("RefreshFastFightCountNotEnought", game.Label(Tip));

            // Sweeping the stage before the current one costs 0 diamonds here, and its experience
            // brings the player to level 3.
            game.Click(Fight + "BtnPrevStage");
            Assert.Equal("扫荡花费0钻石，可购买2次", game.Label(Fight + "LblSweep"));
            game.Click(Fight + "BtnSweep");
            Assert.StartsWith("扫荡成功", game.Label(Tip));
            Assert.Equal("等级: 3", game.Label(Menu + "LevelUILabel"));

            game.Click(Fight + "TglSellEquipment");
            // The toggle sets OnlineFightSellEquipmentSettings to 1 on the client's current
            // player.
            Assert.Equal(1, ClientApplication.Instance.CurrentPlayer.OnlineFightSellEquipmentSettings);

            // Nothing left to take: the reward screen's 战斗 opens the fights on the highest stage.
            game.Click(Menu + "BossAwardBtn");
            Assert.Equal("通过Stage 2，可获得以下奖励", game.Label(Award + "LblStageAward"));
            game.Click(Award + "BtnGetJump");
            Assert.Equal("Stage 2", game.Label(Fight + "LblStage"));
        }
    }
}
