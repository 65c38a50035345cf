/*
 * Drives the sea war through its screens and checks the fight log's text rules. The screen tests
 * register a new role through the login screens, change that role in the in-process server's state
 * under a lock, and then restart the game with its prefs kept so the client logs in again and
 * reads the change. The record tests build a fight record by hand with NewRecord, Round, Cast and
 * Hit, then hand it straight to FightLogic. Shows checks one line of the host's screen dump.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.Server;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using UnityEngine;
using Xunit;
using ActionShowInfo = Dalnolio.Daldedor.ClientLibrary.Core.Operations.ActionShowInfo;
using Record = Dalnolio.Daldedor.ServerClientShared.Entities.Entity.Record;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The sea war from the main menu: the island map, an island taken in a fight that the fight
    /// window replays to the reward screen, and the rules it rests on (the action points as the
    /// screen spends and buys them, a fight record told as text).
    /// </summary>
    [Collection("OperatorBase")]
    public class SeaWarJobTests
    {
        /// <summary>
        /// Each prefix ends in a slash, so a child name appended to it gives the full path that
        /// Click, Type and Label need.
        /// </summary>
        private const string Login = GameDriver.Root + "UI_Login/";
        private const string Popup = Login + "LoginRegister/LoginWindow/Container/";
        private const string Fields = Popup + "LoginRegisterWindow/";
        private const string Menu = GameDriver.Root + "UI_MainMenu/";
        private const string SeaWar = GameDriver.Root + "UI_SeaWar/";
        private const string Islands = SeaWar + "IslandMap/Islands/";
        private const string Global = SeaWar + "IslandUI/GlobalUI/";
        private const string Pick = GameDriver.Root + "UI_IslandDaldedor/";
        private const string Fight = GameDriver.Root + "UI_FightWindow/";
        private const string Award = GameDriver.Root + "UI_FirstBlood/";
        private const string Box = GameDriver.Root + "MessageBox/";

        /// <summary>
        /// The sea war's bit of the tutorial flags (TutorialFlag.TF_SeaWar).
        /// </summary>
        private const int SeaWarTutorial = 10;

        /// <summary>
        /// The role starts with 5 of 5 action points and 100 diamonds. The fight spends one point,
        /// and buying it back costs the 50 diamonds that the dialog names.
        /// </summary>
        [Fact]
        public void AnIslandIsTakenInAFightReplayedRoundByRoundToItsReward()
        {
            PlayerState player;
            var game = EnterSeaWar(out player);

            Assert.Equal("5 / 5", game.Label(Global + "btn_power/num"));
            Assert.Equal("0", game.Label(Global + "earnings/num"));
            Assert.Equal("已占大岛个数：0 / 1", game.Label(Global + "btn_diamond/info"));
            // Island 1 carries the player's own mark, island 9 the NPC mark and island 7 the
            // master mark.
            Shows(game, Islands + "1/mark/icon", "sprite=smallisland_mark_own");
            Shows(game, Islands + "9/mark/sprite_head", "sprite=bigisland_mark_npc");
            Shows(game, Islands + "7/mark/bg", "sprite=bigisland_mark_master");
            Assert.Equal("可挖掘", game.Label(Islands + "islandtreasure001/label"));
            Assert.Equal("需要10级解锁!", game.Label(Islands + "Clouds/islandcloud001/label"));
            // After the four tutorial steps are clicked, the panel is gone and the server's player
            // state has the sea war's tutorial bit set.
            foreach (var step in new[] { "step1", "step2", "step3", "step4" })
                game.Click(SeaWar + "IslandUI/pb_tutorial/" + step + "/Button");
            Assert.False(game.Exists(SeaWar + "IslandUI/pb_tutorial"));
            Assert.True(player.Tutorial.HasFlag(SeaWarTutorial));

            game.Click(Islands + "9");
            Assert.Equal("当前驻守队伍等级:5", game.Label(SeaWar + "IslandUI/pb_diamondIsland_npc/label_info"));
            game.Click(SeaWar + "IslandUI/pb_diamondIsland_npc/btn_fight");
            // The first Daldedor in the pick list fills team slot 0, so the fight below has one
            // attacker.
            game.Click(Pick + "Uwci/Item0/Texture");
            Assert.Equal("Daldedor 1", game.Label(Pick + "Bg/TeamTitle/Bg0/Item0/Name"));
            game.Click(Pick + "BtnFinished");

            // One hit a second, each a third of the defender's HP.
            Assert.Equal("Daldedor 1LV.1", game.Label(Fight + "Daldedors/MyDaldedor/daldedor0/NameLevel"));
            // Each hit puts a new clone of the effect prefab at this path. Keeping the distinct
            // GameObject instances seen counts hits rather than frames, so the wait ends at the
            // second hit.
            var hit = Fight + "Daldedors/EnemyDaldedor/daldedor0/ChangeHP/ChangeHPEffectPrefab(Clone)";
            var hits = new List<GameObject>();
            Assert.True(game.RunUntil(() =>
            {
                var shown = GameObject.Find(hit);
                if (shown != null && !hits.Contains(shown)) hits.Add(shown);
                return hits.Count == 2;
            }));
            // The label read here is the latest hit's, one third of the defender's HP.
            Assert.Equal("-100", game.Label(hit));
            // Skipping the rest of the replay still ends on the win sprite.
            game.Click(Fight + "PassFightButton");
            Shows(game, Fight + "EffectSprite", "sprite=win");

            // When the reward screen opens, the fight window's win sprite is gone.
            Assert.True(game.RunUntil(() => game.Exists(Award + "BtnGetJump")));
            Assert.False(game.Exists(Fight + "EffectSprite"));
            Assert.Equal("战斗胜利，获得以下奖励", game.Label(Award + "LblStageAward"));
            Assert.Equal("×10", game.Label(Award + "GrdEntry/FirstBloodAwardPrefab(Clone)/LblNum"));
            game.Click(Award + "BtnGetJump");
            Assert.False(game.Exists(Award + "BtnGetJump"));
            // Taking the reward flips island 9 to the player's mark, raises the big-island count
            // to 1 of 1 and records the player as holder in the server state.
            Shows(game, Islands + "9/mark/sprite_head", "sprite=bigisland_mark_own");
            Assert.Equal("已占大岛个数：1 / 1", game.Label(Global + "btn_diamond/info"));
            Assert.Equal(player.Entity.Id, game.Server.State.GlobalIslands[9].PlayerId);

            // The point the fight took is bought back.
            Assert.Equal("4 / 5", game.Label(Global + "btn_power/num"));
            // The buy dialog offers one point for 50 diamonds. After confirming, the client's
            // diamonds must equal the server's, and both must be below the starting 100.
            game.Click(Global + "btn_power");
            Assert.Equal("是否花费50钻石购买1点行动力?", game.Label(Box + "Content"));
            game.Click(Box + "BtnConfirm");
            Assert.Equal("5 / 5", game.Label(Global + "btn_power/num"));
            Assert.Equal(5, player.Islands.ActionPoint);
            Assert.Equal(player.Entity.RealMoney, ClientApplication.Instance.CurrentPlayer.RealMoney);
            Assert.True(player.Entity.RealMoney < 100);
        }

        /// <summary>
        /// Another role robbed the player and holds island 8 (as the stand-in records a robbery):
        /// the report's row opens the revenge, whose fight goes to the reward screen; then the next
        /// area is unlocked and its islands show at once.
        /// </summary>
        [Fact]
        public void ARevengeFromABattleReportIsFoughtToItsRewardAndAnUnlockedAreaShowsAtOnce()
        {
            // The first role is used only for its id and name as the robber. Entering it also
            // makes the game restart once more inside the second Enter.
            PlayerState robber;
            EnterSeaWar(out robber);
            PlayerState player;
            // Level 10 is the level that the locked cloud's label asks for, so the unlock at the
            // end can happen.
            var game = Enter(out player, entity =>
            {
                entity.Level = 10;
                entity.GameMoney = 1000;
            });
            game.Click(Menu + "ButtonSeaWar");
            // ActionTime is now, so the row reads "0时0分前". Count 1 shows as one level-1 gem in the
            // revenge step.
            var report = new GlobalIslandHistory { Id = Guid.NewGuid(), Action = GlobalHistoryAction.Robbed, ActionTime = DateTime.Now, RobOrAttackPlayerId = robber.Entity.Id, Name = robber.Entity.Name, Count = 1 };
            var island = game.Server.State.GlobalIslands[8];
            // The report and the island are changed under the server state's lock, as Enter
            // changes the player entity.
            lock (game.Server.State)
            {
                player.Islands.Histories.Add(report);
                island.PlayerId = robber.Entity.Id;
                island.PlayerName = robber.Entity.Name;
            }
            // Leaving to the main page and opening the sea war again makes the screen show the
            // changed state.
            game.Click(Menu + "ButtonMainPage");
            game.Click(Menu + "ButtonSeaWar");

            game.Click(Global + "btn_grand");
            // Each report row is named by its history Id.
            var row = SeaWar + "IslandUI/pb_grand/grand_content/items/" + report.Id;
            Assert.Equal("0时0分前 掠夺者:" + robber.Entity.Name, game.Label(row + "/label_info"));
            game.Click(row);
            Assert.Equal("被掠夺:\n1级宝石x1", game.Label(SeaWar + "IslandUI/pb_revenge_step1/bg3/info"));
            game.Click(SeaWar + "IslandUI/pb_revenge_step1/btn_revenge");
            var step2 = SeaWar + "IslandUI/pb_revenge_step2/";
            Assert.Equal(robber.Entity.Name + "的海岛", game.Label(step2 + "title"));
            // The robber's islands in step 2 are named by island Id, so this picks island 8.
            game.Click(step2 + "bg3/" + island.Id);
            game.Click(step2 + "btn_revenge");
            game.Click(Pick + "Uwci/Item0/Texture");
            game.Click(Pick + "BtnFinished");
            Assert.True(game.RunUntil(() => game.Exists(Fight + "PassFightButton")));
            game.Click(Fight + "PassFightButton");
            Assert.True(game.RunUntil(() => game.Exists(Award + "BtnGetJump")));
            Assert.Equal("战斗胜利，获得以下奖励", game.Label(Award + "LblStageAward"));
            game.Click(Award + "BtnGetJump");
            // island is the server's own object, so this reads the server state directly. Taking
            // the reward gives the island to the player and sets the report's action to Invalid.
            Assert.Equal(player.Entity.Id, island.PlayerId);
            Assert.Equal(GlobalHistoryAction.Invalid, report.Action);

            // The cloud is unlocked in place, and the islands behind it show their sprites without
            // the sea war being opened again.
            game.Click(Islands + "Clouds/islandcloud001");
            Shows(game, Islands + "4/icon", "sprite=islandres004");
            Shows(game, Islands + "10/icon", "sprite=islandres010");
        }

        /// <summary>
        /// Row 1 has no point left to spend on a fight, and row 2 has a full count so nothing can
        /// be bought. Row 3 has used five buys today, and row 4 has 40 diamonds, short of the 50 a
        /// point costs.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 100, "pb_diamondIsland_npc/btn_fight", "IslandActionNotEnough")]
        [InlineData(5, 0, 100, "GlobalUI/btn_power", "IslandActionIsFull")]
        [InlineData(4, 5, 100, "GlobalUI/btn_power", "VipIslandActionCountNotEnough")]
        [InlineData(4, 0, 40, "GlobalUI/btn_power", "需要花费50钻石，你的钻石不够，请先充值。")]
        public void ActionPointsTheScreenCannotSpendOrBuyShowItsMessage(byte points, byte boughtToday, uint diamonds, string button, string message)
        {
            PlayerState player;
            var game = EnterSeaWar(out player, diamonds);
            lock (game.Server.State)
            {
                var map = player.Islands;
                map.ActionPoint = points;
                // A count below 5 gets a recovery time of now, and a full count gets the core
                // setting's DefaultMaxTime.
                map.ActionRecoveryTime = points < 5 ? DateTime.Now : game.Server.State.CoreSetting.DefaultMaxTime;
                map.VipBuyActionPointCount = boughtToday;
                // Dating the last buy now makes boughtToday count as today's buys.
                map.VipLastBuyTime = DateTime.Now;
            }
            game.Click(Menu + "ButtonMainPage");
            game.Click(Menu + "ButtonSeaWar");
            Assert.Equal(points + " / 5", game.Label(Global + "btn_power/num"));

            // Opening island 9 puts its fight button on screen; the power button is on screen
            // either way.
            game.Click(Islands + "9");
            game.Click(SeaWar + "IslandUI/" + button);

            // Each refusal shows only a tip. No pick window or message box opens, and the points
            // are unchanged on both sides.
            Assert.Equal(message, game.Label(GameDriver.Root + "TipBox/Label"));
            Assert.False(game.Exists(Pick + "BtnFinished"));
            Assert.False(game.Exists(Box + "Content"));
            Assert.Equal(points, player.Islands.ActionPoint);
            Assert.Equal(points + " / 5", game.Label(Global + "btn_power/num"));
        }

        /// <summary>
        /// A boss enemy opens with "战斗开始...", and a player enemy opens with a challenge naming
        /// Rival. An escape adds its own line before the loss line.
        /// </summary>
        [Theory]
        [InlineData(GroupTypes.IslandBoss, true, false, "战斗开始...", "\n战斗胜利！\n[0cd5ed]战斗经验：10[-]\n[0cd5ed]获得物品：1件[-]\n")]
        [InlineData(GroupTypes.Player, false, false, "正在准备向 Rival 发起挑战...", "\n战斗失败！\n")]
        [InlineData(GroupTypes.Player, false, true, "正在准备向 Rival 发起挑战...", "\n敌人逃跑了！\n战斗失败！\n")]
        public void AFightRecordIsToldCastByCastBetweenItsOpeningAndItsOutcome(GroupTypes enemyGroup, bool win, bool escaped, string opening, string outcome)
        {
            GameDriver.Start();
            var record = NewRecord(enemyGroup, win, escaped);
            var mine = record.PlayerFightDaldedorInfos[0];
            var enemy = record.EnemyFightDaldedorsInfos[0];
            // Two hits of -30 and -20 fold into one line: 2 attacks, 2 hits, 50 damage. The line's
            // ChangeValue is -50 and its TargetHp is 50, the last hit's.
            record.Rounds.Add(Round(Cast(mine, "skill001", Hit(enemy, -30, 70, 100), Hit(enemy, -20, 50, 100))));
            // A victim with ActionType.None counts as an attack that missed and did 0 damage.
            record.Rounds.Add(Round(Cast(enemy, "skill001", new Victim { TargetId = mine.Id, ActionType = ActionType.None, TargetHp = 100, SelfHp = 50 })));
            var award = new PlayerChangesAfterFight();
            // One item entry of quantity 2 shows in the outcome as "1件".
            award.PlayerAddExp.AddExp = win ? 10u : 0u;
            if (win) award.AddItems.Items["item001"] = 2;

            var text = GameManager.Instance.FightLogic.RecordToText(record, award);

            // The text has the opening, one entry for each of the two rounds, and the outcome.
            // Only the outcome is marked GameOver.
            Assert.Equal(4, text.Count);
            Assert.Equal(opening, text[0].Single().Message);
            var hit = text[1].Single();
            Assert.Equal("[00ca18]Mine[-] 使用 [8400ff]Skill 1[-] 攻击 [ff0000]Rival[-] 2次,命中2次,造成50点伤害", hit.Message);
            Assert.Equal(-50, hit.ChangeValue);
            Assert.Equal(50, hit.TargetHp);
            Assert.Equal(enemy.Id, hit.TargetId);
            Assert.Equal("[ff0000]Rival[-] 使用 [8400ff]Skill 1[-] 攻击 [00ca18]Mine[-] 1次,没有命中,造成0点伤害", text[2].Single().Message);
            var end = text[3].Single();
            Assert.Equal(outcome, end.Message);
            Assert.True(end.GameOver);
            Assert.Equal(win, end.IsWin);
            Assert.False(text.Take(3).SelectMany(x => x).Any(x => x.GameOver));
        }

        [Fact]
        public void AnAllEnemySkillThatCostsItsCasterItsLifeTellsOfTheFall()
        {
            GameDriver.Start();
            var record = NewRecord(GroupTypes.Player, true, false);
            var mine = record.PlayerFightDaldedorInfos[0];
            var second = new FightDaldedorInfo { Id = Guid.NewGuid(), Name = "Other", MaxHp = 100, GroupType = GroupTypes.Player };
            record.EnemyFightDaldedorsInfos.Add(second);
            var first = record.EnemyFightDaldedorsInfos[0];
            // Both victims carry a SelfHp of 0, which leaves the caster at no HP after the cast.
            record.Rounds.Add(Round(Cast(mine, "skill003", Hit(first, -100, 0, 0), Hit(second, -40, 60, 0))));

            // Index 1 is the first round, since index 0 is the opening.
            var lines = GameManager.Instance.FightLogic.RecordToText(record, new PlayerChangesAfterFight())[1];

            Assert.Equal(2, lines.Count);
            // An all-enemy skill is told as one line with the damage summed (100 + 40 = 140) and
            // each target's HP kept in AllDaldedorInfos. A second line tells of the caster's fall.
            Assert.Equal("[00ca18]Mine[-] 使用 [8400ff]Skill 3[-] 对敌方全体攻击,造成 140 点伤害", lines[0].Message);
            Assert.Equal(DaldedorTargetTypes.EnemyAll, lines[0].TargetType);
            Assert.Equal(new long[] { 0, 60 }, lines[0].AllDaldedorInfos.Select(x => x.TargetHp));
            Assert.Equal("[00ca18]Mine[-]倒下", lines[1].Message);
        }

        [Fact]
        public void ATeamWideHealSetsEachTeammatesHp()
        {
            GameDriver.Start();
            var record = NewRecord(GroupTypes.Player, true, false);
            var mine = record.PlayerFightDaldedorInfos[0];
            var other = Guid.NewGuid();
            var heal = new ActionShowInfo { SelfId = mine.Id, SelfHp = 90, TargetType = DaldedorTargetTypes.SelfAll };
            heal.AllDaldedorInfos.Add(new ActionShowInfo { TargetId = mine.Id, TargetHp = 90, ChangeValue = 40 });
            heal.AllDaldedorInfos.Add(new ActionShowInfo { TargetId = other, TargetHp = 70, ChangeValue = 40 });
            var hp = new Dictionary<Guid, long> { { mine.Id, 50 }, { other, 30 } };

            // A SelfAll action updates the dictionary from its AllDaldedorInfos: 50 ends at 90 and
            // 30 ends at 70, the listed TargetHp values.
            GameManager.Instance.FightLogic.SyncFightDaldedorHp(new FightShowInfoArgs(heal, record), hp);

            Assert.Equal(90, hp[mine.Id]);
            Assert.Equal(70, hp[other]);
        }

        /// <summary>
        /// A new role at level 3, where the main menu opens the sea war, with the sea war open.
        /// </summary>
        private static GameDriver EnterSeaWar(out PlayerState player, uint diamonds = 100)
        {
            // Diamonds default to 100. The ActionPoints theory passes 40 to test a buy that cannot
            // be paid for.
            var game = Enter(out player, entity =>
            {
                entity.Level = 3;
                entity.RealMoney = diamonds;
            });
            game.Click(Menu + "ButtonSeaWar");
            return game;
        }

        /// <summary>
        /// A new role in the main menu, as later play leaves it: the stand-in's state changed after
        /// the first entry, the game entered again to read it.
        /// </summary>
        private static GameDriver Enter(out PlayerState player, Action<PlayerEntity> later)
        {
            // A new start uses fresh prefs, so the first-login register button is on the login
            // screen.
            var game = GameDriver.Start();
            var name = GameDriver.NewUserName();
            game.Click(Login + "FastLogin/FirstLogin/btnFirstLoginRegister");
            game.Click(Box + "BtnConfirm");
            game.Type(Fields + "UserNameInputZone/txtUserName", name);
            game.Type(Fields + "PasswordInputZone/txtPassword", "secret1");
            game.Type(Fields + "PasswordVerifyZone/txtPassword2", "secret1");
            game.Click(Popup + "RegisterWindowButtons/btnRegister");
            game.Click(Login + "FastLogin/btnEnterGame");

            // The name is new, so its account is the only one that matches, and it holds the only
            // player the registration made.
            player = game.Server.State.Accounts.Single(x => x.UserName == name).Players.Single();
            lock (game.Server.State)
                later(player.Entity);
            // Keeping the prefs keeps the saved account, so "enter game" logs the same role in
            // again. The client then loads the state that later changed.
            game = GameDriver.Start(true);
            game.Click(Login + "FastLogin/btnEnterGame");
            return game;
        }

        private static void Shows(GameDriver game, string path, string what)
        {
            // The screen dump puts two spaces between a path and what it shows, and ends each
            // entry with a newline. The whole line must match, not just a prefix.
            Assert.Contains(path + "  " + what + "\n", game.Screen());
        }

        private static Record NewRecord(GroupTypes enemyGroup, bool win, bool escaped)
        {
            // Both sides get one Daldedor of 100 max HP, and the enemy side's name is Rival.
            var record = new Record { Win = win, Escaped = escaped, EnemeyName = "Rival" };
            record.PlayerFightDaldedorInfos.Add(new FightDaldedorInfo { Id = Guid.NewGuid(), Name = "Mine", MaxHp = 100, GroupType = GroupTypes.Player });
            record.EnemyFightDaldedorsInfos.Add(new FightDaldedorInfo { Id = Guid.NewGuid(), Name = "Rival", MaxHp = 100, GroupType = enemyGroup });
            return record;
        }

        private static Round Round(CastAction cast)
        {
            // Each round holds a single action with a single cast, so each round is told as a
            // single line.
            var action = new DaldedorAction();
            action.Actions.Add(cast);
            var round = new Round();
            round.DaldedorActions.Add(action);
            return round;
        }

        private static CastAction Cast(FightDaldedorInfo caster, string skill, params Victim[] victims)
        {
            // The cast releases the skill from the given caster, and the victims are kept in their
            // given order.
            var cast = new CastAction { CastType = CastType.ReleaseSkill, SkillId = skill, CastId = caster.Id };
            cast.Victims.AddRange(victims);
            return cast;
        }

        private static Victim Hit(FightDaldedorInfo target, long change, long targetHp, long selfHp)
        {
            // Hit marks the victim as hit. ChangeValue is the signed HP change, and TargetHp and
            // SelfHp are the HPs after it.
            return new Victim { TargetId = target.Id, ActionType = ActionType.Hit, ChangeValue = change, TargetHp = targetHp, SelfHp = selfHp };
        }
    }
}
