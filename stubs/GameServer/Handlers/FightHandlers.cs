// Stand-in for the game server: stage fights (online fights, boss, sweep, quick fight, first-kill
// award) and the fight records every area sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// No fight is computed: the player's team wins every fight, hitting the enemy down in a few
    /// even rounds. Awards are the Stage data's values.
    /// </summary>
    internal static class FightHandlers
    {
        /// <summary>
        /// Fights a quick fight stands for.
        /// </summary>
        private const int QuickFightCount = 10;

        [Handles(CommandCodes.CChangeStageId)]
        private static void ChangeStage(Session session, SimpleByteRequest request, ErrorCodeResponse response)
        {
            if (Stage(session.State, request.Value) == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            if (request.Value > session.Player.Entity.MaxStageNum)
            {
                response.Result = GameErrorCode.TheStageIsLocked;
                return;
            }
            session.Player.Entity.CurrentStageNum = request.Value;
        }

        [Handles(CommandCodes.CGetOnlineStageFightRecord)]
        private static void GetOnlineStageFightRecord(Session session, FightInStageResponse response)
        {
            var player = session.Player;
            var stage = Stage(session.State, player.Entity.CurrentStageNum);
            var minion = stage == null ? null : stage.Element("Minion");
            var enemyTemplate = minion == null ? string.Empty : TemplateData.Text(minion, "minionsstr").Split(',')[0];
            response.FightRecord = Win(session.State, player, TemplateData.Text(stage, "name"), GroupTypes.Minion, enemyTemplate,
                (byte)TemplateData.Number(minion, "levellowerlimit"), TemplateData.Number(minion, "hpupperlimit"));
            response.PlayerChangesAfterFight = Award(session.State, player, minion, 1);
            player.Entity.StageWinCount += 1;
            player.Entity.LastFightTime = DateTime.Now;
            response.MaxStageNum = player.Entity.MaxStageNum;
            response.GameMoney = player.Entity.GameMoney;
        }

        /// <summary>
        /// Beating the boss of the highest stage reached opens the next stage and moves the player there.
        /// </summary>
        [Handles(CommandCodes.CFightWithStageBoss)]
        private static void FightWithStageBoss(Session session, SimpleByteRequest request, FightInStageResponse response)
        {
            var state = session.State;
            var player = session.Player;
            var stage = Stage(state, request.Value);
            if (stage == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var bossList = stage.Element("BossList");
            var bossId = bossList == null ? string.Empty : bossList.Elements().Select(x => TemplateData.Text(x, "id")).FirstOrDefault();
            var boss = state.Templates.Row("StageBoss", bossId);
            response.FightRecord = Win(state, player, TemplateData.Text(stage.Element("BossInfo"), "name"), GroupTypes.Boss,
                TemplateData.Text(boss, "character"), (byte)TemplateData.Number(boss, "level"), TemplateData.Number(boss, "hp"));
            response.FightRecord.StageOrDestinyId = request.Value;
            response.PlayerChangesAfterFight = Award(state, player, stage.Element("BossInfo"), 1);

            var entity = player.Entity;
            entity.StageWinCount += 1;
            if (request.Value == entity.MaxStageNum && Stage(state, (byte)(request.Value + 1)) != null)
            {
                entity.MaxStageNum += 1;
                entity.CurrentStageNum = entity.MaxStageNum;
            }
            response.MaxStageNum = entity.MaxStageNum;
            response.GameMoney = entity.GameMoney;
        }

        /// <summary>
        /// A sweep is free while the day's free boss fights last, then costs what the shared rule
        /// prices, up to the VIP level's buys.
        /// </summary>
        [Handles(CommandCodes.CSweepStageBoss)]
        private static void SweepStageBoss(Session session, SimpleByteRequest request, SweepStageBossResponse response)
        {
            var stage = Stage(session.State, request.Value);
            if (stage == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var rules = session.Player.Operator;
            uint price;
            int leftCount;
            response.Result = rules.CanSweepStageBoss(request.Value, PlayerHandlers.Vip(session.State, session.Player), out price, DateTime.Now, out leftCount);
            if (response.Result != GameErrorCode.Ok)
                return;
            rules.UseRealMoney(price, price, RealMoneyChangeReasons.BuyFightWithBossCount);
            response.PlayerChangesAfterFight = Award(session.State, session.Player, stage.Element("BossInfo"), 1);
            rules.SweepFightWinBoss();
            response.GameMoney = session.Player.Entity.GameMoney;
        }

        /// <summary>
        /// The day's first quick fight is free, a later one costs what the shared rule prices, up to
        /// the VIP level's count.
        /// </summary>
        [Handles(CommandCodes.CQuickFightInStage)]
        private static void QuickFightInStage(Session session, QuickFightResponse response)
        {
            var entity = session.Player.Entity;
            var rules = session.Player.Operator;
            response.Result = rules.CanQuickFight(PlayerHandlers.Vip(session.State, session.Player), DateTime.Now);
            if (response.Result != GameErrorCode.Ok)
                return;
            response.UseRealMoney = rules.QuickFightMoney();
            rules.UseRealMoney(response.UseRealMoney, response.UseRealMoney, RealMoneyChangeReasons.QuickFightInStage);
            var stage = Stage(session.State, entity.CurrentStageNum);
            response.PlayerChangesAfterFight = Award(session.State, session.Player, stage == null ? null : stage.Element("Minion"), QuickFightCount);
            response.MutipleFightRecord = new MutipleFightRecord { WinCount = QuickFightCount, LossCount = 0, TimeInSecond = QuickFightCount * 60 };
            entity.StageWinCount += QuickFightCount;
            entity.UseQuickFightCount += 1;
            entity.LastUseQuickFightTime = DateTime.Now;
            response.RealMoney = entity.RealMoney;
            response.UseQuickFightCount = entity.UseQuickFightCount;
            response.LastUseQuickFightTime = entity.LastUseQuickFightTime;
        }

        [Handles(CommandCodes.CSetOnlineFightSellEquipment)]
        private static void SetOnlineFightSellEquipment(Session session, SimpleByteRequest request, ErrorCodeResponse response)
        {
            session.Player.Entity.OnlineFightSellEquipmentSettings = request.Value;
        }

        /// <summary>
        /// The first-kill award of stage AwardedStageNum, the next one to take as the client counts
        /// it (a new role starts at 1), once its boss has been beaten (stages below MaxStageNum).
        /// </summary>
        [Handles(CommandCodes.CFristFightWithBossAward)]
        private static void FristFightWithBossAward(Session session, FristFightWithBossAwardResponse response)
        {
            var state = session.State;
            var player = session.Player;
            var entity = player.Entity;
            var stageNum = entity.AwardedStageNum;
            var stage = Stage(state, stageNum);
            if (stage == null || stageNum >= entity.MaxStageNum)
            {
                response.Result = GameErrorCode.InvalidOperation;
                return;
            }
            entity.AwardedStageNum = (byte)(stageNum + 1);
            response.AwardStageNum = stageNum;
            response.AddGameMoney = (ulong)TemplateData.Number(stage, "fristawardgamemoney");
            response.GameMoney = PlayerHandlers.AddGameMoney(player, response.AddGameMoney).GameMoney;
            response.AddRealMoney = (uint)TemplateData.Number(stage, "fristawardrealmoney");
            entity.RealMoney += response.AddRealMoney;
            response.RealMoney = entity.RealMoney;
            response.AddDaldedor = new AddDaldedors();
            var daldedor = PlayerHandlers.AddDaldedor(state, player, TemplateData.Text(stage, "fristawarddaldedor"), 1);
            if (daldedor != null) response.AddDaldedor.DaldedorEntities.Add(daldedor);
        }

        [Handles(CommandCodes.CViewStageStatus)]
        private static void ViewStageStatus(Session session, ViewStageStatusResponse response)
        {
            response.StageWinCount = session.Player.Entity.StageWinCount;
            response.StageLossCount = session.Player.Entity.StageLossCount;
        }

        internal static XElement Stage(ServerState state, byte serialNum)
        {
            return state.Templates.Rows("Stage").FirstOrDefault(x => TemplateData.Number(x, "serialnum") == serialNum);
        }

        /// <summary>
        /// count times the player experience and game money of a Minion or BossInfo element,
        /// given to the player.
        /// </summary>
        private static PlayerChangesAfterFight Award(ServerState state, PlayerState player, XElement award, int count)
        {
            var changes = new PlayerChangesAfterFight();
            changes.PlayerAddExp = PlayerHandlers.AddExp(state, player, (uint)(TemplateData.Number(award, "playerexp") * count));
            changes.PlayerIncreaseGameMoney = PlayerHandlers.AddGameMoney(player, (ulong)(TemplateData.Number(award, "gamemoney") * count));
            changes.GameMoneyIncreasement = changes.PlayerIncreaseGameMoney.AddGameMoney;
            return changes;
        }

        /// <summary>
        /// Rounds of a fight: the enemy's HP goes in as many even hits.
        /// </summary>
        private const int Rounds = 3;

        /// <summary>
        /// A won fight of the player's team (or of the creatures sent, when given) against one
        /// enemy of the Daldedor template: each round one of them, in turn, hits the enemy with its
        /// first skill for an even share of its HP, until it is down.
        /// </summary>
        internal static Record Win(ServerState state, PlayerState player, string enemyName, GroupTypes enemyGroup, string enemyTemplateId, byte enemyLevel, long enemyHp, IEnumerable<Guid> fighters = null)
        {
            var record = new Record { Win = true, EnemeyName = enemyName ?? string.Empty };
            var inventory = player.Entity.DaldedorInventoryEntity.Daldedors;
            var team = (fighters ?? player.Entity.FightDaldedors).Where(inventory.ContainsKey).Select(x => inventory[x]).ToList();
            if (team.Count == 0) team = inventory.Values.Take(1).ToList();
            foreach (var daldedor in team)
            {
                var template = state.Templates.Row("Daldedor", daldedor.TemplateId);
                record.PlayerFightDaldedorInfos.Add(FighterInfo(daldedor.Id, GroupTypes.Player, template, daldedor.Level, daldedor.IsMale));
            }

            var enemy = FighterInfo(Guid.NewGuid(), enemyGroup, state.Templates.Row("Daldedor", enemyTemplateId), Math.Max((byte)1, enemyLevel), true);
            enemy.MaxHp = Math.Max(Rounds, enemyHp);
            if (enemyGroup == GroupTypes.Boss || string.IsNullOrEmpty(enemy.Name)) enemy.Name = record.EnemeyName;
            record.EnemyFightDaldedorsInfos.Add(enemy);

            var enemyHpLeft = enemy.MaxHp;
            for (var i = 0; i < Rounds && team.Count > 0; i++)
            {
                var attacker = record.PlayerFightDaldedorInfos[i % team.Count];
                var damage = enemyHpLeft / (Rounds - i);
                enemyHpLeft -= damage;
                var cast = new CastAction
                {
                    CastType = CastType.ReleaseSkill | CastType.OneEnemy,
                    SkillId = TemplateData.Text(state.Templates.Row("Daldedor", team[i % team.Count].TemplateId), "skill1"),
                    CastId = attacker.Id
                };
                cast.Victims.Add(new Victim
                {
                    ActionType = ActionType.Hit,
                    TargetId = enemy.Id,
                    ChangeValue = -damage,
                    SelfHp = attacker.MaxHp,
                    TargetHp = enemyHpLeft,
                    EffectLevel = EffectLevels.Normal
                });
                var action = new DaldedorAction();
                action.Actions.Add(cast);
                var round = new Round();
                round.DaldedorActions.Add(action);
                record.Rounds.Add(round);
            }
            return record;
        }

        private static FightDaldedorInfo FighterInfo(Guid id, GroupTypes group, XElement template, byte level, bool isMale)
        {
            return new FightDaldedorInfo
            {
                Id = id,
                GroupType = group,
                MaxHp = TemplateData.Number(template, "hp") * level,
                Ismale = isMale,
                Level = level,
                Name = TemplateData.Text(template, "name"),
                AvatarId = TemplateData.Text(template, "picturelittle"),
                IsPlayer = false
            };
        }
    }
}
