// Stand-in for the game server: the country war (choosing a force, the war map and its phases,
// votes, enemies, monsters, rankings, history).
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class ServerState
    {
        private WarEntity _war;
        private DateTime _warEpoch;

        public Dictionary<int, WarZoneEntity> WarZones { get; private set; }

        public List<WarMonsterEntity> WarMonsters { get; private set; }

        public List<WarEventInfo> WarEvents { get; private set; }

        /// <summary>
        /// The war runs in rounds from the first war request: voting, fighting and
        /// calculating for the CoreSetting's VoteSeconds, WarFightSeconds and
        /// CalculatingFightSeconds, the attacking force changing each round. Zones keep the owner
        /// the WarZone data gives them. Fighting zones are the ones voted for, else every enemy
        /// zone next to the attacker's.
        /// </summary>
        public WarEntity GetWar(DateTime now)
        {
            if (_war == null)
            {
                _warEpoch = now;
                _war = WarEntity.CreateForNet();
                WarZones = new Dictionary<int, WarZoneEntity>();
                WarMonsters = new List<WarMonsterEntity>();
                WarEvents = new List<WarEventInfo>();
                foreach (var row in Templates.Rows("WarZone"))
                {
                    var zone = WarZoneEntity.CreateForNet();
                    zone.Id = (int)TemplateData.Number(row, "serialnumber");
                    zone.OwnerType = (ForceType)Enum.Parse(typeof(ForceType), TemplateData.Text(row, "initialforce"));
                    zone.ArmyPoint[ForceType.RedArmy] = 0;
                    zone.ArmyPoint[ForceType.BlueArmy] = 0;
                    WarZones.Add(zone.Id, zone);
                }
            }

            var setting = CoreSetting;
            var cycle = setting.VoteSeconds + setting.WarFightSeconds + setting.CalculatingFightSeconds;
            var number = (int)((now - _warEpoch).TotalSeconds / cycle) + 1;
            var start = _warEpoch.AddSeconds((number - 1) * (double)cycle);
            var phase = (now - start).TotalSeconds;
            var stateType = phase < setting.VoteSeconds ? WarStateType.Voting
                : phase < setting.VoteSeconds + setting.WarFightSeconds ? WarStateType.Fighting : WarStateType.Calculating;
            var newFight = stateType != WarStateType.Voting && (_war.WarNumber != number || _war.WarStateType == WarStateType.Voting);

            _war.WarNumber = number;
            _war.AttackerType = number % 2 == 1 ? ForceType.RedArmy : ForceType.BlueArmy;
            _war.StartTime = start;
            _war.StartVoteTime = start;
            _war.StartFightTime = start.AddSeconds(setting.VoteSeconds);
            _war.StartCalculateFightTime = _war.StartFightTime.AddSeconds(setting.WarFightSeconds);
            _war.WarStateType = stateType;
            _war.WarZoneDictionary = new Dictionary<ForceType, List<int>>
            {
                { ForceType.RedArmy, WarZones.Values.Where(x => x.OwnerType == ForceType.RedArmy).Select(x => x.Id).ToList() },
                { ForceType.BlueArmy, WarZones.Values.Where(x => x.OwnerType == ForceType.BlueArmy).Select(x => x.Id).ToList() }
            };
            if (stateType == WarStateType.Voting)
            {
                _war.FightingWarZones = new List<WarZoneEntity>();
            }
            else if (newFight)
            {
                var voted = Players.Values.Where(x => x.VoteWarNumber == number).SelectMany(x => x.Warrior.VoteHistory).Distinct().ToList();
                if (voted.Count == 0) voted = VotableZones(_war).ToList();
                _war.FightingWarZones = voted.Where(WarZones.ContainsKey).Select(x => WarZones[x]).ToList();
                foreach (var zone in _war.FightingWarZones)
                {
                    WarEvents.Add(new WarEventInfo
                    {
                        EventType = WarEventType.StartAttackWarZone,
                        TriggerForceType = _war.AttackerType,
                        TriggerName = string.Empty,
                        TriggerTime = _war.StartFightTime,
                        Data = zone.Id.ToString()
                    });
                }
            }
            return _war;
        }

        internal System.Xml.Linq.XElement WarZoneRow(int serialNumber)
        {
            return Templates.Rows("WarZone").FirstOrDefault(x => TemplateData.Number(x, "serialnumber") == serialNumber);
        }

        /// <summary>
        /// Enemy zones next to one of the attacker's, as the client marks them votable.
        /// </summary>
        private IEnumerable<int> VotableZones(WarEntity war)
        {
            var attackerZones = war.WarZoneDictionary[war.AttackerType];
            var enemy = war.AttackerType == ForceType.RedArmy ? ForceType.BlueArmy : ForceType.RedArmy;
            return war.WarZoneDictionary[enemy].Where(zone => TemplateData.Text(WarZoneRow(zone), "adjoinzonestr")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Any(x => attackerZones.Contains(int.Parse(x))));
        }
    }

    public partial class PlayerState
    {
        /// <summary>
        /// Attacks a new warrior may make on enemies and on monsters.
        /// </summary>
        private const byte StartFightCount = 5;

        private WarriorEntity _warrior;

        /// <summary>
        /// The player's side in the war: the chosen force, war points, votes and attack counts.
        /// </summary>
        public WarriorEntity Warrior
        {
            get
            {
                if (_warrior == null)
                {
                    _warrior = WarriorEntity.CreateForNet();
                    _warrior.ForceType = ForceType.None;
                    _warrior.RemainFightWithEnemyCount = StartFightCount;
                    _warrior.RemainFightWithMonsterCount = StartFightCount;
                    _warrior.LastRecoverFightWithEnemyTime = DateTime.Now;
                    _warrior.LastRecoverFightWithMonsterTime = DateTime.Now;
                }
                return _warrior;
            }
        }

        public ForceType Force
        {
            get { return Warrior.ForceType; }
        }

        /// <summary>
        /// The war whose votes VoteHistory holds.
        /// </summary>
        public int VoteWarNumber { get; set; }
    }

    internal static class CountryWarHandlers
    {
        /// <summary>
        /// The side with fewer players is recommended.
        /// </summary>
        internal static ForceSelectType GetForceSelectType(ServerState state, ForceType force)
        {
            var other = force == ForceType.RedArmy ? ForceType.BlueArmy : ForceType.RedArmy;
            var count = state.Players.Values.Count(x => x.Force == force);
            return count < state.Players.Values.Count(x => x.Force == other) ? ForceSelectType.Recommend : ForceSelectType.Normal;
        }

        [Handles(CommandCodes.CGetSelectForceInfo)]
        private static void GetSelectForceInfo(Session session, GetSelectForceInfoResponse response)
        {
            response.ForceType = session.Player.Force;
            response.ForceSelectDictionary = new Dictionary<ForceType, ForceSelectType>();
            foreach (var force in new[] { ForceType.RedArmy, ForceType.BlueArmy })
                response.ForceSelectDictionary[force] = GetForceSelectType(session.State, force);
        }

        [Handles(CommandCodes.CSelectForce)]
        private static void SelectForce(Session session, SelectForceRequest request, ErrorCodeResponse response)
        {
            if (request.SelectedForce != ForceType.RedArmy && request.SelectedForce != ForceType.BlueArmy)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            session.Player.Warrior.ForceType = request.SelectedForce;
        }

        [Handles(CommandCodes.CGetWarInfo)]
        private static void GetWarInfo(Session session, GetWarInfoResponse response)
        {
            response.WarEntity = session.State.GetWar(DateTime.Now);
            response.WarriorEntity = CurrentWarrior(session);
        }

        [Handles(CommandCodes.CGetWarZoneInfo)]
        private static void GetWarZoneInfo(Session session, SimpleInt32Request request, GetWarZoneInfoResponse response)
        {
            session.State.GetWar(DateTime.Now);
            WarZoneEntity zone;
            if (!session.State.WarZones.TryGetValue(request.SerialNumber, out zone))
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            response.WarZoneEntity = zone;
        }

        [Handles(CommandCodes.CVote)]
        private static void Vote(Session session, VoteRequest request, ErrorCodeResponse response)
        {
            var war = session.State.GetWar(DateTime.Now);
            if (!session.State.WarZones.ContainsKey(request.ZoneId))
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            if (war.WarStateType != WarStateType.Voting)
            {
                response.Result = GameErrorCode.VoteIsFinished;
                return;
            }
            var warrior = CurrentWarrior(session);
            if (!warrior.VoteHistory.Contains(request.ZoneId)) warrior.VoteHistory.Add(request.ZoneId);
            WarZoneVoteInfo votes;
            if (!war.VotingWarZones.TryGetValue(request.ZoneId, out votes))
                war.VotingWarZones.Add(request.ZoneId, votes = new WarZoneVoteInfo { ZoneId = request.ZoneId });
            if (warrior.ForceType == ForceType.RedArmy) votes.RedArmyVoteCount += 1;
            else votes.BlueArmyVoteCount += 1;
        }

        /// <summary>
        /// The players of the other force.
        /// </summary>
        [Handles(CommandCodes.CRefreshEnemy)]
        private static void RefreshEnemy(Session session, RefreshEnemyResponse response)
        {
            var force = session.Player.Force;
            response.Players = new List<WarEnemyInfo>();
            foreach (var enemy in session.State.Players.Values.Where(x => x.Force != ForceType.None && x.Force != force))
            {
                response.Players.Add(new WarEnemyInfo
                {
                    PlayerId = enemy.Entity.Id,
                    AvatarIconId = enemy.Entity.AvatarIconId ?? string.Empty,
                    UploadAvatarTime = enemy.Entity.UploadAvatarTime,
                    Level = enemy.Entity.Level,
                    Name = enemy.Entity.Name,
                    WarPoint = enemy.Warrior.WarPoint
                });
            }
        }

        /// <summary>
        /// A won fight: the zone's points go to the warrior and the force; a zone without a living
        /// monster shows one. Refused outside the fighting period and with no attack left.
        /// </summary>
        [Handles(CommandCodes.CAttackEnemy)]
        private static void AttackEnemy(Session session, AttackEnemyRequest request, AttackWarEnemyResponse response)
        {
            var state = session.State;
            var war = state.GetWar(DateTime.Now);
            WarZoneEntity zone;
            PlayerState enemy;
            if (!state.WarZones.TryGetValue(request.ZoneId, out zone) || !state.Players.TryGetValue(request.EnemyId, out enemy))
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var warrior = CurrentWarrior(session);
            if (war.WarStateType != WarStateType.Fighting)
            {
                response.Result = GameErrorCode.WarIsNotFighting;
                return;
            }
            if (warrior.RemainFightWithEnemyCount == 0)
            {
                response.Result = GameErrorCode.FightWithWarEnemyCountNotEnough;
                return;
            }
            var point = (int)TemplateData.Number(state.WarZoneRow(zone.Id), "point");
            warrior.WarPoint += point;
            zone.ArmyPoint[warrior.ForceType] = (zone.ArmyPoint.ContainsKey(warrior.ForceType) ? zone.ArmyPoint[warrior.ForceType] : 0) + point;
            if (warrior.RemainFightWithEnemyCount > 0) warrior.RemainFightWithEnemyCount -= 1;
            warrior.LastRecoverFightWithEnemyTime = DateTime.Now;

            var team = enemy.Entity.DaldedorInventoryEntity.Daldedors.Values.FirstOrDefault();
            response.FightRecord = FightHandlers.Win(state, session.Player, enemy.Entity.Name, GroupTypes.Player,
                team == null ? string.Empty : team.TemplateId, enemy.Entity.Level, 0);
            response.WarPoint = warrior.WarPoint;
            response.LastRecoverFightWithEnemyTime = warrior.LastRecoverFightWithEnemyTime;

            var rows = state.Templates.Rows("WarMonster");
            if (rows.Count > 0 && !state.WarMonsters.Any(x => x.FindZoneId == zone.Id && x.HP > 0))
            {
                var row = rows[(zone.Id - 1 + rows.Count) % rows.Count];
                var monster = WarMonsterEntity.CreateForNet();
                monster.Id = Guid.NewGuid();
                monster.TemplateId = TemplateData.Text(row, "id");
                monster.FindZoneId = zone.Id;
                monster.HP = (ulong)TemplateData.Number(row, "hp");
                monster.FindMonsterTime = DateTime.Now;
                monster.MonsterEvents.Add(MonsterEvent(session, WarMonsterEventType.FindMonster, string.Empty));
                warrior.WarPoint += (int)TemplateData.Number(row, "findwarpointaward");
                response.WarPoint = warrior.WarPoint;
                state.WarMonsters.Add(monster);
                response.IsFindMonster = true;
                response.Monster = monster;
            }
        }

        /// <summary>
        /// An attack takes a third of the monster's full HP, a brute-force attack (three attacks'
        /// cost) all three thirds at once. Fight awards always, kill awards on the last blow. A dead
        /// monster, or fewer attacks left than the blow costs, is refused.
        /// </summary>
        [Handles(CommandCodes.CAttackMonster)]
        private static void AttackMonster(Session session, AttackMonsterRequest request, AttackWarMonsterResponse response)
        {
            var state = session.State;
            var monster = state.WarMonsters.FirstOrDefault(x => x.Id == request.MonsterId);
            if (monster == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var warrior = CurrentWarrior(session);
            var hits = request.IsBruteForceAttack ? 3 : 1;
            if (monster.HP == 0)
            {
                response.Result = GameErrorCode.WarMonsterIsDead;
                return;
            }
            if (warrior.RemainFightWithMonsterCount < hits)
            {
                response.Result = GameErrorCode.FightWithWarMonsterCountNotEnough;
                return;
            }
            var row = state.Templates.Row("WarMonster", monster.TemplateId);
            var fullHp = (ulong)Math.Max(1, TemplateData.Number(row, "hp"));
            var damage = Math.Min(monster.HP, (fullHp + 2) / 3 * (ulong)hits);
            monster.HP -= damage;

            warrior.RemainFightWithMonsterCount = (byte)Math.Max(0, warrior.RemainFightWithMonsterCount - hits);
            warrior.LastRecoverFightWithMonsterTime = DateTime.Now;
            warrior.WarPoint += (int)TemplateData.Number(row, "fightwarpointaward");
            var playerId = session.Player.Entity.Id;
            monster.DamageList[playerId] = (monster.DamageList.ContainsKey(playerId) ? monster.DamageList[playerId] : 0) + (int)damage;
            monster.MonsterEvents.Add(MonsterEvent(session, WarMonsterEventType.FightWithMonster, damage.ToString()));
            AddAwards(session, row.Element("FightAwards"), response.Awards);
            if (monster.HP == 0)
            {
                warrior.WarPoint += (int)TemplateData.Number(row, "killwarpointaward");
                monster.MonsterEvents.Add(MonsterEvent(session, WarMonsterEventType.KillMonster, string.Empty));
                AddAwards(session, row.Element("KillAwards"), response.Awards);
            }

            var record = FightHandlers.Win(state, session.Player, TemplateData.Text(row, "bossname"), GroupTypes.WarBoss,
                TemplateData.Text(row, "character"), (byte)TemplateData.Number(row, "level"), (long)damage);
            record.Win = monster.HP == 0;
            response.FightRecord = record;
            response.MonsterEntity = monster;
            response.WarPoint = warrior.WarPoint;
            response.LastRecoverFightWithMonsterTime = warrior.LastRecoverFightWithMonsterTime;
        }

        [Handles(CommandCodes.CAskGuildForHelp)]
        private static void AskGuildForHelp(Session session, SimpleGuidRequest request, ErrorCodeResponse response)
        {
            var monster = session.State.WarMonsters.FirstOrDefault(x => x.Id == request.Id);
            if (monster == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            monster.HasAskGuildForHelp = true;
            monster.MonsterEvents.Add(MonsterEvent(session, WarMonsterEventType.AskGuildForHelp, string.Empty));
        }

        [Handles(CommandCodes.CAskForceForHelp)]
        private static void AskForceForHelp(Session session, SimpleGuidRequest request, ErrorCodeResponse response)
        {
            var monster = session.State.WarMonsters.FirstOrDefault(x => x.Id == request.Id);
            if (monster == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            monster.HasAskForceForHelp = true;
            monster.MonsterEvents.Add(MonsterEvent(session, WarMonsterEventType.AskForceForHelp, string.Empty));
        }

        [Handles(CommandCodes.CGetWarHistory)]
        private static void GetWarHistory(Session session, GetWarHistoryResponse response)
        {
            session.State.GetWar(DateTime.Now);
            response.HistoryEntity = WarHistoryEntity.CreateForNet();
            response.HistoryEntity.WarEvents = session.State.WarEvents.ToList();
        }

        [Handles(CommandCodes.CBuyAttackEnemyCount)]
        private static void BuyAttackEnemyCount(Session session, ErrorCodeResponse response)
        {
            var cost = (ulong)session.State.CoreSetting.BuyFightWithWarEnemyGameMoneyCost;
            response.Result = session.Player.Operator.HaveEnoughGameMoney(cost);
            if (response.Result != GameErrorCode.Ok)
                return;
            session.Player.Operator.UseGameMoney(cost, cost, GameMoneyChangeReasons.BuyAttackWarEnemyCount);
            CurrentWarrior(session).RemainFightWithEnemyCount += 1;
        }

        [Handles(CommandCodes.CBuyAttackMonsterCount)]
        private static void BuyAttackMonsterCount(Session session, ErrorCodeResponse response)
        {
            var cost = (uint)session.State.CoreSetting.BuyFightWithWarMonsterRealMoneyCost;
            response.Result = session.Player.Operator.HaveEnoughRealMoney(cost);
            if (response.Result != GameErrorCode.Ok)
                return;
            session.Player.Operator.UseRealMoney(cost, cost, RealMoneyChangeReasons.BuyAttackMonsterCount);
            CurrentWarrior(session).RemainFightWithMonsterCount += 1;
        }

        [Handles(CommandCodes.CGetWarMonsterList)]
        private static void GetWarMonsterList(Session session, SimpleInt32Request request, GetWarMonsterListResponse response)
        {
            response.MonserList = session.State.WarMonsters.Where(x => x.FindZoneId == request.SerialNumber && x.HP > 0).ToList();
        }

        [Handles(CommandCodes.CGetWarRankingList)]
        private static void GetWarRankingList(Session session, GetWarRankingListResponse response)
        {
            FillRanking(session, response);
        }

        /// <summary>
        /// Points are not kept per zone for a player, so a zone's ranking is the war's.
        /// </summary>
        [Handles(CommandCodes.CGetWarZoneRankingList)]
        private static void GetWarZoneRankingList(Session session, SimpleInt32Request request, GetWarRankingListResponse response)
        {
            FillRanking(session, response);
        }

        /// <summary>
        /// No guilds exist here, so guild rankings are empty.
        /// </summary>
        [Handles(CommandCodes.CGetWarGuildRankingList)]
        private static void GetWarGuildRankingList(Session session, GetWarGuildRankingListResponse response)
        {
            response.TopGuilds = new List<WarGuildRankInfo>();
        }

        [Handles(CommandCodes.CGetWarZoneGuildRankingList)]
        private static void GetWarZoneGuildRankingList(Session session, SimpleInt32Request request, GetWarGuildRankingListResponse response)
        {
            response.TopGuilds = new List<WarGuildRankInfo>();
        }

        private static void FillRanking(Session session, GetWarRankingListResponse response)
        {
            var ranked = session.State.Players.Values.Where(x => x.Force != ForceType.None)
                .OrderByDescending(x => x.Warrior.WarPoint).ToList();
            response.TopPlayers = new List<WarRankInfo>();
            for (var i = 0; i < ranked.Count; i++)
            {
                var entity = ranked[i].Entity;
                response.TopPlayers.Add(new WarRankInfo
                {
                    PlayerId = entity.Id,
                    PlayerName = entity.Name,
                    AvatarIconId = entity.AvatarIconId ?? string.Empty,
                    UploadAvatarTime = entity.UploadAvatarTime,
                    Level = entity.Level,
                    WarPoint = ranked[i].Warrior.WarPoint,
                    Rank = i + 1,
                    ForceType = ranked[i].Force
                });
            }
            response.MyRank = ranked.IndexOf(session.Player) + 1;
            response.MyPoint = session.Player.Warrior.WarPoint;
        }

        /// <summary>
        /// The warrior with this war's votes (a new war starts with none), and the attacks that
        /// came back since: one of each kind a RecoverFightCountSeconds after the last, up to the
        /// maximum.
        /// </summary>
        private static WarriorEntity CurrentWarrior(Session session)
        {
            var war = session.State.GetWar(DateTime.Now);
            var player = session.Player;
            if (player.VoteWarNumber != war.WarNumber)
            {
                player.Warrior.VoteHistory.Clear();
                player.VoteWarNumber = war.WarNumber;
            }
            var warrior = player.Warrior;
            var setting = session.State.CoreSetting;
            var seconds = setting.RecoverFightCountSeconds;
            while (seconds > 0 && warrior.RemainFightWithEnemyCount < setting.MaxFightWithWarEnemyCount
                && warrior.LastRecoverFightWithEnemyTime.AddSeconds(seconds) <= DateTime.Now)
            {
                warrior.RemainFightWithEnemyCount += 1;
                warrior.LastRecoverFightWithEnemyTime = warrior.LastRecoverFightWithEnemyTime.AddSeconds(seconds);
            }
            while (seconds > 0 && warrior.RemainFightWithMonsterCount < setting.MaxFightWithWarMonsterCount
                && warrior.LastRecoverFightWithMonsterTime.AddSeconds(seconds) <= DateTime.Now)
            {
                warrior.RemainFightWithMonsterCount += 1;
                warrior.LastRecoverFightWithMonsterTime = warrior.LastRecoverFightWithMonsterTime.AddSeconds(seconds);
            }
            return warrior;
        }

        private static WarMonsterEventInfo MonsterEvent(Session session, WarMonsterEventType type, string data)
        {
            return new WarMonsterEventInfo
            {
                EventType = type,
                Trigger = session.Player.Entity.Id,
                TriggerName = session.Player.Entity.Name,
                TriggerTime = DateTime.Now,
                Data = data
            };
        }

        private static void AddAwards(Session session, System.Xml.Linq.XElement awards, List<TemplateWithCount> list)
        {
            if (awards == null) return;
            foreach (var item in awards.Elements())
            {
                var award = new TemplateWithCount { TemplateId = TemplateData.Text(item, "id"), Count = (int)TemplateData.Number(item, "count") };
                session.Player.Entity.ItemInventory.AddItem(award.TemplateId, award.Count, ItemChangeReason.FightWithWarMonster);
                list.Add(award);
            }
        }
    }
}
