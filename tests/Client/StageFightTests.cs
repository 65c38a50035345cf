using System;
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The stage-fight calls of FightLogic, whose screen (UI_Fight) is not in the code, made the way
    /// examples/Parts makes them.
    /// </summary>
    [Collection("OperatorBase")]
    public class StageFightTests
    {
        private const string Menu = GameDriver.Root + "UI_MainMenu/";

        private static GameDriver _game;

        [Fact]
        public void StageFightsReachTheServerAndChangeThePlayer()
        {
            _game = GameDriver.Start();
            _game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            _game.Click(GameDriver.Root + "MessageBox/BtnCancel");
            var fight = GameManager.Instance.FightLogic;
            var player = ClientApplication.Instance.CurrentPlayer;
            var stored = _game.Server.State.Players[player.Id].Entity;

            Assert.Equal(GameErrorCode.TheStageIsLocked, fight.CheckCanFightWithStageBoss(2));
            Assert.Equal(GameErrorCode.Ok, Call(done => fight.FightWithStageBoss(1, false, done)));
            Assert.Equal(2, player.MaxStageNum);
            Assert.Equal(2, player.CurrentStageNum);
            // The main menu follows: the stage on its fight button, the boss's reward to take.
            Assert.Equal("Stage 2", _game.Label(Menu + "BottomArea/Bottom1/ButtonCircle/Label"));
            Assert.True(_game.Exists(Menu + "BossBtnBg2"));
            Assert.Equal(GroupTypes.Boss, player.FightResultInfos[0].FightRecord.EnemyFightDaldedorsInfos[0].GroupType);

            Assert.Equal(GameErrorCode.Ok, Call(done => fight.ChangeStage(1, done)));
            Assert.Equal(GameErrorCode.ArgumentInvalid, Call(done => fight.ChangeStage(4, done)));
            Assert.Equal(1, player.CurrentStageNum);
            Assert.Equal("Stage 1", _game.Label(Menu + "BottomArea/Bottom1/ButtonCircle/Label"));

            var money = player.GameMoney;
            Assert.Equal(GameErrorCode.Ok, Call(done => fight.GetOnlineStageFightRecord((hasRecord, err) => done(err))));
            Assert.Equal(2, player.FightResultInfos.Count);
            Assert.Equal(money + 20, player.GameMoney);
            Assert.Equal(GameErrorCode.Ok, Call(done => fight.StartCoroutine(fight.CoGetStageStatus(done))));
            Assert.Equal(2, fight.StageWinCount);

            uint price;
            int left;
            Assert.Equal(GameErrorCode.CanNotSweepTheStage, fight.CheckCanSweepStageBoss(2, out price, out left));
            Assert.Equal(GameErrorCode.Ok, fight.CheckCanSweepStageBoss(1, out price, out left));
            money = player.GameMoney;
            var bossFights = player.FightWithBossCount;
            ulong swept = 0;
            Assert.Equal(GameErrorCode.Ok, Call(done => fight.SweepStageBoss(1, false, (award, gameMoney, err) =>
            {
                swept = award.GameMoneyIncreasement;
                done(err);
            })));
            Assert.Equal(100ul, swept);
            Assert.Equal(money + 100, player.GameMoney);
            Assert.Equal(bossFights + 1, player.FightWithBossCount);

            Assert.Equal(GameErrorCode.Ok, fight.CheckCanQuickFightInStage());
            MutipleFightRecord fights = null;
            Assert.Equal(GameErrorCode.Ok, Call(done => fight.QuickFightInStage((record, award, err) =>
            {
                fights = record;
                done(err);
            })));
            Assert.Equal(10, fights.WinCount);
            Assert.Equal(GameErrorCode.RefreshFastFightCountNotEnought, fight.CheckCanQuickFightInStage());

            Assert.Equal(GameErrorCode.Ok, Call(done => fight.StartCoroutine(fight.CoSetOnlineFightSellEquipment(1, done))));
            Assert.Equal(1, player.OnlineFightSellEquipmentSettings);
            Assert.Equal(1, stored.OnlineFightSellEquipmentSettings);
        }

        private static GameErrorCode Call(Action<Action<GameErrorCode>> start)
        {
            GameErrorCode? result = null;
            start(err => result = err);
            Assert.True(_game.RunUntil(() => result.HasValue));
            return result.Value;
        }

        [Theory]
        [InlineData(0, 1, GameErrorCode.RefreshFastFightCountNotEnought)]
        [InlineData(1, 2, GameErrorCode.Ok)]
        public void SweepsAndQuickFightsLeftFollowThePlayersVipLevel(byte vipLevel, int sweepsLeft, GameErrorCode quickFight)
        {
            var player = ClientGame.NewPlayer(10, new CoreSettingEntity { FreeFightWithBossCount = 1, RealMoneyForBuyFightWithBoss = 10 });
            var now = new DateTime(2015, 6, 1, 12, 0, 0);
            GameManager.Instance.ServerTimerLogic.SetServerTime(now);
            player.VipLevel = vipLevel;
            player.RealMoney = 100;
            player.MaxStageNum = 2;
            player.FightWithBossCount = 1;
            player.FightWithStageBossTime = now;
            player.UseQuickFightCount = 1;
            player.LastUseQuickFightTime = now;

            uint price;
            int left;
            Assert.Equal(GameErrorCode.Ok, GameManager.Instance.FightLogic.CheckCanSweepStageBoss(1, out price, out left));
            Assert.Equal(10u, price);
            Assert.Equal(sweepsLeft, left);
            Assert.Equal(quickFight, GameManager.Instance.FightLogic.CheckCanQuickFightInStage());
        }
    }
}
