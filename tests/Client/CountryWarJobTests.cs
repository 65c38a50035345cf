/*
 * Tests the country war in two ways. The first test is a whole play-through: two guests on the
 * running server, one moved to the blue side as the enemy, and a red role that buys strength,
 * votes in a vote period, then fights the enemy and a monster and reads the rankings, chronicle
 * and spoils. The theories skip the server: ServerTimeNow restarts the game with fixed period
 * lengths and a fixed server time, Response builds a war from the zone templates, and
 * GetWarInfoCallback loads it into CountryWarLogic before its answers are checked. That order
 * matters, since Response reads the templates through Logic. Reads and writes of the server's
 * state are always done under its lock.
 */
using System;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.Server;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The country war from the main menu: the side, the guide, the map in its periods, votes,
    /// enemies, monsters, rankings, the chronicle and the spoils; and the rules of CountryWarLogic
    /// they rest on.
    /// </summary>
    [Collection("OperatorBase")]
    public class CountryWarJobTests
    {
        private const string Root = GameDriver.Root;
        private const string War = Root + "UI_CountryWar/";
        private const string Map = War + "TfmDistrictRoot/";
        private const string Side = Root + "UI_CountryWarSelectForce/";
        private const string Info = Root + "UI_DistrictInfo/";
        private const string Pvp = Root + "UI_PVP/";
        private const string Monster = Root + "UI_Monster/";
        private const string Ranks = Root + "UI_GlobalRankList/";
        private const string Senki = Root + "UI_SenkiConquest/";
        private const string Box = Root + "MessageBox/";
        private const string Tip = Root + "TipBox/Label";
        private const string Menu = Root + "UI_MainMenu/";

        /// <summary>
        /// Read from GameManager on every use and never stored, so it is the logic of whatever game
        /// is current.
        /// </summary>
        private static CountryWarOperations Logic
        {
            get { return GameManager.Instance.CountryWarLogic; }
        }

        [Fact]
        public void ANewRolePicksASideVotesThenFightsAnEnemyAndAMonster()
        {
            var game = GameDriver.Start();
            var state = game.Server.State;
            var setting = state.CoreSetting;
            // The old lengths are kept so the finally block can put them back for later tests that
            // share the server.
            var periods = new[] { setting.VoteSeconds, setting.WarFightSeconds, setting.CalculatingFightSeconds };
            // The war's periods run on the server's clock; short ones let the test see them come round.
            lock (state)
            {
                // Short periods, 6 s to vote, 15 s to fight and 1 s to calculate, let the run
                // below see a vote period and then a fight period within seconds.
                setting.VoteSeconds = 6;
                setting.WarFightSeconds = 15;
                setting.CalculatingFightSeconds = 1;
            }
            try
            {
                // The first guest's role is moved to the blue side on the server, making it the
                // opponent a red role can find.
                var enemy = EnterAsGuest(game);
                lock (state) enemy.Warrior.ForceType = ForceType.BlueArmy;

                // A second start enters a second guest, the role the rest of the test plays; the
                // first role stays on the server.
                game = GameDriver.Start();
                var me = EnterAsGuest(game);
                game.Click(Menu + "ButtonCountryWar");
                // With no side chosen yet, the menu button opens the side selection and not the
                // war screen.
                Assert.False(game.Exists(Root + "UI_CountryWar"));
                game.Click(Side + "TglTeamR");
                game.Click(Side + "BtnEnsure");
                Assert.Equal(ForceType.RedArmy, me.Force);
                game.Click(Menu + "ButtonCountryWar");
                game.Click(Root + "UI_CountryWarGuidance/BtnNext");
                game.Click(Root + "UI_CountryWarGuidance/BtnExit");
                Assert.True(me.Tutorial.HasFlag(CountryWarOperations.TutorialNine));
                Assert.False(game.Exists(Root + "UI_CountryWarGuidance"));
                Assert.Equal("火箭队", game.Label(War + "LblForceName"));

                game.Click(War + "BtnStrength");
                game.Click(Box + "BtnConfirm");
                Assert.Equal("6/10", game.Label(War + "BtnStrength/lblStrength"));
                Assert.Equal(900ul, me.Entity.GameMoney);
                // Set on the client only, so the next buy is refused on the client: a tip appears,
                // no confirmation box opens, and the server's count stays at 6.
                Logic.MyWarriorInfo.RemainFightWithEnemyCount = 10;
                game.Click(War + "BtnStrength");
                Assert.True(Tipped(game, "体力已满，不可购买"));
                Assert.False(game.Exists(Box + "Title"));
                Assert.Equal(6, me.Warrior.RemainFightWithEnemyCount);

                // A vote period of a war the red side attacks, from its start.
                Assert.True(game.Host.RunUntil(() => Period(state, WarStateType.Voting, ForceType.RedArmy), 45));
                Reopen(game);
                Assert.Equal("第1日", game.Label(War + "LblDayNum"));
                // District 3 is refused until the two border districts have votes, as the tip
                // says.
                game.Click(Map + "District03");
                Assert.True(Tipped(game, "请先对两个边界战区投票"));
                game.Click(Map + "District04");
                Assert.Equal("确定要攻打第4区吗？", game.Label(Box + "Content"));
                game.Click(Box + "BtnConfirm");
                Assert.True(Tipped(game, "已投票"));
                game.Click(Map + "District05");
                game.Click(Box + "BtnConfirm");
                // Both votes reach the server in the order cast, and the second district shows the
                // vote marker.
                Assert.Equal(new[] { 4, 5 }, me.Warrior.VoteHistory);
                Assert.True(game.Exists(Map + "District05/PfbSprVote(Clone)"));

                // The fight period follows the 6 s vote period, so 10 s is enough.
                Assert.True(game.Host.RunUntil(() => Period(state, WarStateType.Fighting, ForceType.RedArmy), 10));
                Reopen(game);
                game.Click(Map + "District04");
                Assert.Equal("区域名称   Zone 4", game.Label(Info + "Overview/Info/LblDistrictName"));
                Assert.Equal("我方胜利点数   0点", game.Label(Info + "Overview/BattleSituation/LblVictoryPoint"));
                game.Click(Info + "TglDetails");
                Assert.Equal("取得条件    战斗次数达到3次(0/3)", game.Label(Info + "Details/Info/LblGoCondition"));
                game.Click(Info + "TglRank");
                Assert.Equal(me.Entity.Name, game.Label(Info + "Rank/MyDistrictRangeEntry/LblName"));

                // Attacking the enemy costs one strength (6 to 5), brings 45 war points and turns
                // up a monster, all checked below.
                game.Click(Info + "BtnAttack");
                Assert.Equal("姓名    " + enemy.Entity.Name + "\n军衔    Rank 1\n等级    1", game.Label(Pvp + "GrdPlayers/Item0/LblInfo"));
                game.Click(Pvp + "GrdPlayers/Item0/BtnAttack");
                Assert.True(game.Exists(Root + "UI_FightWindow"));
                Assert.True(Tipped(game, "发现神兽"));
                Assert.Equal("5/10", game.Label(War + "BtnStrength/lblStrength"));
                Assert.Equal(45, Logic.MyWarriorInfo.WarPoint);

                game.Click(Map + "District04");
                game.Click(Info + "BtnMonster");
                // The monster starts at 2000 HP; two attacks bring it to 666, so 667 a blow. The
                // strong attack kills it, and the stone label drops from 3/10 to 0/10 across it.
                Assert.StartsWith("2000/2000\n" + me.Entity.Name + "发现", game.Label(Monster + "MonsterList/WcieMonsterList/Item0/LblInfo"));
                game.Click(Monster + "MonsterList/WcieMonsterList/Item0");
                game.Click(Monster + "Buttons/BtnAttack");
                game.Click(Monster + "Buttons/BtnAttack");
                Assert.Equal("HP              666/2000", game.Label(Monster + "MonsterInfo/LblHp"));
                Assert.Equal("3/10", game.Label(Monster + "BtnFlatStone/Label"));
                game.Click(Monster + "Buttons/BtnTeamReinforcement");
                Assert.True(Tipped(game, "已求援"));
                game.Click(Monster + "Buttons/BtnCountryReinforcement");
                Assert.True(Logic.MonserList[0].HasAskGuildForHelp && Logic.MonserList[0].HasAskForceForHelp);
                game.Click(Monster + "Buttons/BtnStrongAttack");
                Assert.True(Tipped(game, "神兽被杀"));
                Assert.Equal("0/10", game.Label(Monster + "BtnFlatStone/Label"));
                // Buying a stone with the confirm box takes the label from 0/10 to 1/10, and the
                // role's real money then reads 90.
                game.Click(Monster + "BtnFlatStone");
                game.Click(Box + "BtnConfirm");
                Assert.Equal("1/10", game.Label(Monster + "BtnFlatStone/Label"));
                Assert.Equal(90u, me.Entity.RealMoney);
                // The monster is dead: the server refuses and no stone goes.
                game.Click(Monster + "Buttons/BtnAttack");
                Assert.True(Tipped(game, GameManager.Instance.GetGameErrorCodeString(GameErrorCode.WarMonsterIsDead)));
                Assert.Equal("1/10", game.Label(Monster + "BtnFlatStone/Label"));
                game.Click(Monster + "BtnExit");

                // The role that just fought tops the ranking, and its points give the title Rank
                // 2.
                game.Click(War + "BtnRank");
                Assert.Equal(me.Entity.Name, game.Label(Ranks + "WciePlayerList/Item0/LblName"));
                Assert.Equal("Rank 2", game.Label(Ranks + "WciePlayerList/Item0/LblMilitaryRank"));
                game.Click(Ranks + "BtnRankSwitch");
                Assert.Equal("公会排名", game.Label(Ranks + "BtnRankSwitch/Label"));
                game.Click(Ranks + "BtnExit");
                game.Click(War + "LblDayNum");
                // The chronicle's order is not fixed, so both lines are looked for among the first
                // two entries.
                var chronicle = new[] { game.Label(Senki + "Senki/WcieInfoList/Item0"), game.Label(Senki + "Senki/WcieInfoList/Item1") };
                Assert.Contains("第1日 火箭队开始攻击第4区", chronicle);
                Assert.Contains("第1日 火箭队开始攻击第5区", chronicle);
                game.Click(Senki + "BtnExit");
                game.Click(War + "BtnConquest");
                Assert.Equal("完全胜利", game.Label(Senki + "Conquest/LblWinLoseTie"));
                Assert.Equal("Item 1×4 Item 2×1 ", game.Label(Senki + "Conquest/GrdAward/Item0/LblAward"));
                // BtnRight moves to the next award entry, which reads one fewer of Item 1.
                game.Click(Senki + "Conquest/BtnRight");
                Assert.Equal("Item 1×3 Item 2×1 ", game.Label(Senki + "Conquest/GrdAward/Item0/LblAward"));
            }
            finally
            {
                // Put back under the lock even if an assertion failed, since the server and its
                // settings outlive this test.
                lock (state)
                {
                    setting.VoteSeconds = periods[0];
                    setting.WarFightSeconds = periods[1];
                    setting.CalculatingFightSeconds = periods[2];
                }
            }
        }

        /// <summary>
        /// A tip box (there may be several at once) shows the text.
        /// </summary>
        private static bool Tipped(GameDriver game, string text)
        {
            // Matches a line as Host.Screen writes it: the path, two spaces, and the text quoted
            // with newlines escaped. Any of several tip boxes with that path makes it true.
            return game.Screen().Contains(Tip + "  \"" + text.Replace("\n", "\\n") + "\"\n");
        }

        /// <summary>
        /// Enters as a new guest and returns that role's state on the server, looked up under the
        /// lock by the client's current player id.
        /// </summary>
        private static PlayerState EnterAsGuest(GameDriver game)
        {
            game.Click(Root + "UI_Login/FastLogin/btnEnterGame");
            game.Click(Box + "BtnCancel");
            lock (game.Server.State)
                return game.Server.State.Players[ClientApplication.Instance.CurrentPlayer.Id];
        }

        /// <summary>
        /// The server's war is in the period given, begun less than a second ago.
        /// </summary>
        private static bool Period(ServerState state, WarStateType period, ForceType attacker)
        {
            lock (state)
            {
                // Voting is timed from StartVoteTime and every other period from StartFightTime.
                // The check is true only within the first second after that start, so it matches
                // once per period.
                var war = state.GetWar(DateTime.Now);
                var start = period == WarStateType.Voting ? war.StartVoteTime : war.StartFightTime;
                return war.WarStateType == period && war.AttackerType == attacker && (DateTime.Now - start).TotalSeconds < 1;
            }
        }

        private static void Reopen(GameDriver game)
        {
            game.Click(Menu + "ButtonMainPage");
            game.Click(Menu + "ButtonCountryWar");
        }

        /// <summary>
        /// Lengths are 600, 1200 and 300 s. A vote begun 100 s ago ends in 600 - 100 = 500 s. One
        /// begun 700 s ago ended 100 s ago, so the end is a whole period from now, 600 s. Fighting
        /// gives 1100 and 1200 the same way, and calculating gives 200 and 300.
        /// </summary>
        [Theory]
        [InlineData(WarStateType.Voting, 100, 500)]
        [InlineData(WarStateType.Voting, 700, 600)]
        [InlineData(WarStateType.Fighting, 100, 1100)]
        [InlineData(WarStateType.Fighting, 1300, 1200)]
        [InlineData(WarStateType.Calculating, 100, 200)]
        [InlineData(WarStateType.Calculating, 400, 300)]
        public void APeriodEndsOnTimeOrAWholePeriodFromNowOnceItsEndHasPassed(WarStateType period, int begunSecondsAgo, int endsInSeconds)
        {
            var now = ServerTimeNow();
            // Every period began begunSecondsAgo; the one asked for is read.
            var begun = now.AddSeconds(-begunSecondsAgo);
            // The response stays in the fight period in every case; the start time the getter
            // reads is all that changes the result.
            var response = Response(WarStateType.Fighting, ForceType.RedArmy, ForceType.RedArmy);
            response.WarEntity.StartVoteTime = begun;
            response.WarEntity.StartFightTime = begun;
            response.WarEntity.StartCalculateFightTime = begun;
            Logic.GetWarInfoCallback(response);

            var end = period == WarStateType.Voting ? Logic.GetDistrictVotingEndTime()
                : period == WarStateType.Fighting ? Logic.GetDistrictFightEndTime() : Logic.GetDistrictCalculateEndTime();
            Assert.Equal(now.AddSeconds(endsInSeconds), end);
        }

        /// <summary>
        /// With red attacking and no votes, districts 4 and 5 are open; with blue attacking,
        /// district 3 is. One vote for 4 leaves 5 open. Votes for 4 and 6 close the vote and show
        /// both as voted, and IsVotedTwoDistrict holds once two votes are in.
        /// </summary>
        [Theory]
        [InlineData(ForceType.RedArmy, new int[0], new[] { 4, 5 }, new int[0])]
        [InlineData(ForceType.BlueArmy, new int[0], new[] { 3 }, new int[0])]
        [InlineData(ForceType.RedArmy, new[] { 4 }, new[] { 5 }, new[] { 4 })]
        [InlineData(ForceType.RedArmy, new[] { 4, 6 }, new int[0], new[] { 4, 6 })]
        public void TheEnemysDistrictsOnTheAttackersBorderAreVotedOnUntilTwoVotesAreCast(ForceType attacker, int[] votes, int[] open, int[] voted)
        {
            ServerTimeNow();
            var response = Response(WarStateType.Voting, attacker, ForceType.RedArmy);
            response.WarriorEntity.VoteHistory.AddRange(votes);
            Logic.GetWarInfoCallback(response);

            Assert.Equal(open, Districts(DistrictInfo.VoteState.Voting));
            Assert.Equal(voted, Districts(DistrictInfo.VoteState.Voted));
            Assert.Equal(votes.Length >= 2, Logic.IsVotedTwoDistrict());
        }

        /// <summary>
        /// Red and blue are each other's enemy, and no side gives no enemy. 120 points is Rank 2 on
        /// either side, and no side gives the title 未知.
        /// </summary>
        [Theory]
        [InlineData(ForceType.RedArmy, ForceType.BlueArmy, "Rank 2")]
        [InlineData(ForceType.BlueArmy, ForceType.RedArmy, "Rank 2")]
        [InlineData(ForceType.None, ForceType.None, "未知")]
        public void TheEnemyIsTheOtherSideAndARankTitleIsASidesTitle(ForceType mine, ForceType enemy, string title)
        {
            ServerTimeNow();
            Logic.GetWarInfoCallback(Response(WarStateType.Fighting, ForceType.RedArmy, mine));

            Assert.Equal(enemy, Logic.GetEnemyForceType());
            Assert.Equal(title, Logic.GetWarMilitaryRankTitle(120, mine));
        }

        private static int[] Districts(DistrictInfo.VoteState voteState)
        {
            // Sorted ids, so the order matches the expected arrays whatever the dictionary's
            // order.
            return Logic.DistrictInfoDictionary.Values.Where(x => x.EnmVoteState == voteState)
                .Select(x => x.DistrictId).OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// The game at its login screen with the war's settings, and the server time it holds.
        /// </summary>
        private static DateTime ServerTimeNow()
        {
            // The settings go straight to OperatorBase, which the client's logic reads, and the
            // server time is fixed, so the end times in the tests above come out exact.
            GameDriver.Start();
            OperatorBase.CoreSetting = new CoreSettingEntity { VoteSeconds = 600, WarFightSeconds = 1200, CalculatingFightSeconds = 300 };
            var now = new DateTime(2026, 1, 10, 12, 0, 0);
            GameManager.Instance.ServerTimerLogic.SetServerTime(now);
            return now;
        }

        /// <summary>
        /// The war as the server tells it: the data's zones with their first owners, and a role of
        /// the side given.
        /// </summary>
        private static GetWarInfoResponse Response(WarStateType period, ForceType attacker, ForceType mine)
        {
            var war = WarEntity.CreateForNet();
            war.WarStateType = period;
            war.AttackerType = attacker;
            war.WarNumber = 1;
            // Each side's zones are those whose template names it as the first owner, as at the
            // start of a war.
            war.WarZoneDictionary[ForceType.RedArmy] = Logic.WarZoneTemplateDict.Values
                .Where(x => x.InitialForce == ForceType.RedArmy).Select(x => x.SerialNumber).ToList();
            war.WarZoneDictionary[ForceType.BlueArmy] = Logic.WarZoneTemplateDict.Values
                .Where(x => x.InitialForce == ForceType.BlueArmy).Select(x => x.SerialNumber).ToList();
            var warrior = WarriorEntity.CreateForNet();
            warrior.ForceType = mine;
            return new GetWarInfoResponse { WarEntity = war, WarriorEntity = warrior };
        }
    }
}
