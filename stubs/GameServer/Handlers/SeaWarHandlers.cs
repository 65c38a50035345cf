// Stand-in for the game server: the sea war (the island map, private islands, the shared global
// islands, treasure, master, action points, revenge).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class ServerState
    {
        private Dictionary<byte, GlobalIslandEntity> _globalIslands;

        /// <summary>
        /// The global islands every player sees, by map number (IslandData sn), one per number the
        /// IslandArea data opens.
        /// </summary>
        public Dictionary<byte, GlobalIslandEntity> GlobalIslands
        {
            get
            {
                if (_globalIslands == null)
                {
                    _globalIslands = new Dictionary<byte, GlobalIslandEntity>();
                    foreach (var area in Templates.Rows("IslandArea"))
                    {
                        foreach (var mapNumber in SeaWarHandlers.Numbers(TemplateData.Text(area, "allunlockglobalidsstr")))
                        {
                            if (!_globalIslands.ContainsKey(mapNumber))
                                _globalIslands.Add(mapNumber, SeaWarHandlers.FreeGlobalIsland(this, mapNumber));
                        }
                    }
                }
                return _globalIslands;
            }
        }
    }

    /// <summary>
    /// One player's island map, as the shared IslandUtility rules read it.
    /// </summary>
    public class IslandMap : IIslandMap
    {
        public IslandMap()
        {
            PrivateIslands = new Dictionary<byte, PrivateIsland>();
            InvadedTypes = new List<byte>();
            GlobalIslandWithMapNumber = new Dictionary<byte, Guid>();
            Histories = new List<GlobalIslandHistory>();
        }

        public bool IsClientEntity { get { return false; } }
        public Guid Id { get; set; }
        public DateTime TreasureShowTime { get; set; }
        public DateTime TreasureDiggingTime { get; set; }
        public byte TreasureMapNumber { get; set; }
        public string TreasureId { get; set; }
        public DateTime MasterShowTime { get; set; }
        public string MasterTemplateId { get; set; }
        public byte MasterMapNumber { get; set; }
        public DateTime MasterContentRefreshTime { get; set; }
        public Dictionary<byte, PrivateIsland> PrivateIslands { get; set; }
        public uint UnrewardGameMoney { get; set; }
        public List<byte> InvadedTypes { get; set; }
        public Dictionary<byte, Guid> GlobalIslandWithMapNumber { get; set; }
        public byte ActionPoint { get; set; }
        public byte VipBuyActionPointCount { get; set; }
        public DateTime ActionRecoveryTime { get; set; }
        public DateTime VipLastBuyTime { get; set; }
        public byte UnlockId { get; set; }
        public DateTime FreeRefreshTime { get; set; }

        /// <summary>
        /// What others did to this player's global islands.
        /// </summary>
        public List<GlobalIslandHistory> Histories { get; private set; }
    }

    public partial class PlayerState
    {
        public IslandMap Islands { get; set; }
    }

    internal static class SeaWarHandlers
    {
        /// <summary>
        /// Experience of a won private-island fight.
        /// </summary>
        private const uint PrivateIslandExp = 10;

        /// <summary>
        /// HP of an island's defender in the fight records (the data gives none).
        /// </summary>
        private const long DefenderHp = 300;

        [Handles(CommandCodes.CGetIslandMap)]
        private static void GetIslandMap(Session session, GetIslandMapResponse response)
        {
            var map = Map(session);
            response.TreasureShowTime = map.TreasureShowTime;
            response.TreasureDiggingTime = map.TreasureDiggingTime;
            response.TreasureMapNumber = map.TreasureMapNumber;
            response.TreasureId = map.TreasureId;
            response.MasterShowTime = map.MasterShowTime;
            response.RefreshTime = map.MasterShowTime.AddDays(IslandUtility.MasterActiveTimeSpanInDay);
            response.MasterMapNumber = map.MasterMapNumber;
            response.MasterTemplateId = map.MasterTemplateId;
            response.MasterContentRefreshTime = map.MasterContentRefreshTime;
            IslandUtility.CanUseAction(map, DateTime.Now);
            response.ActionPoint = map.ActionPoint;
            response.VipBuyActionPointCount = map.VipBuyActionPointCount;
            response.ActionRecoveryTime = map.ActionRecoveryTime;
            response.VipLastBuyTime = map.VipLastBuyTime;
            response.UnlockId = map.UnlockId;
            response.FreeRefreshTime = map.FreeRefreshTime;
            response.UnrewardGameMoney = map.UnrewardGameMoney;
            response.ChangePrivateIslands = map.PrivateIslands.Values.ToList();
            response.GlobalIslandEntities = VisibleGlobalIslands(session, map);
            response.AllDaldedorsInGlobalIsland = DaldedorsOn(session.State, response.GlobalIslandEntities.Values);
            response.GlobalIslandHistories = map.Histories.ToList();
        }

        /// <summary>
        /// Empty islands get a fresh look; held ones stay. The first refresh of a day is free, a
        /// later one costs the setting's diamonds.
        /// </summary>
        [Handles(CommandCodes.CRefreshGlobalIsland)]
        private static void RefreshGlobalIsland(Session session, GetGlobalIslandResponse response)
        {
            var map = Map(session);
            var free = map.FreeRefreshTime < DateTime.Now.Date;
            var price = free ? 0 : session.State.CoreSetting.RealMoneyUsedInByActionOrRefresh;
            response.Result = session.Player.Operator.HaveEnoughRealMoney(price);
            if (response.Result != GameErrorCode.Ok)
                return;
            var islands = session.State.GlobalIslands;
            foreach (var mapNumber in islands.Keys.ToList())
            {
                if (islands[mapNumber].PlayerId == Guid.Empty)
                    islands[mapNumber] = FreeGlobalIsland(session.State, mapNumber);
            }
            if (free) map.FreeRefreshTime = DateTime.Now;
            response.FreeRefreshTime = map.FreeRefreshTime;
            response.UseRealMoney = price;
            session.Player.Operator.UseRealMoney(price, price, RealMoneyChangeReasons.RefreshGlobalIsland);
            response.GlobalIslandEntities = VisibleGlobalIslands(session, map);
            response.AllDaldedorsInGlobalIsland = DaldedorsOn(session.State, response.GlobalIslandEntities.Values);
        }

        [Handles(CommandCodes.CGetChangeGlobalIsland)]
        private static void GetChangeGlobalIsland(Session session, GetChangeGlobalIslandResponse response)
        {
            var map = Map(session);
            response.GlobalIslandEntities = VisibleGlobalIslands(session, map);
            response.AllDaldedorsInGlobalIsland = DaldedorsOn(session.State, response.GlobalIslandEntities.Values);
            response.GlobalIslandHistories = map.Histories.ToList();
        }

        [Handles(CommandCodes.CRobGlobalIsland)]
        private static void RobGlobalIsland(Session session, FightWithGlobalRequest request, FightInGlobalIslandResponse response)
        {
            FightForGlobalIsland(session, request.MapNumber, request.DaldedorIds, false, response);
        }

        [Handles(CommandCodes.CAttackGlobalIsland)]
        private static void AttackGlobalIsland(Session session, FightWithGlobalRequest request, FightInGlobalIslandResponse response)
        {
            FightForGlobalIsland(session, request.MapNumber, request.DaldedorIds, true, response);
        }

        [Handles(CommandCodes.CGetRevengeIslandInfo)]
        private static void GetRevengeIslandInfo(Session session, SimpleGuidRequest request, GetRevengeIslandInfoResponse response)
        {
            var history = Map(session).Histories.FirstOrDefault(x => x.Id == request.Id);
            PlayerState enemy;
            if (history == null || !session.State.Players.TryGetValue(history.RobOrAttackPlayerId, out enemy))
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            response.EnemyPlayerName = enemy.Entity.Name;
            response.GlobalIslandEntities = session.State.GlobalIslands.Values.Where(x => x.PlayerId == enemy.Entity.Id).ToList();
        }

        [Handles(CommandCodes.CRevengeIsland)]
        private static void RevengeIsland(Session session, RevengeIslandRequest request, FightInGlobalIslandResponse response)
        {
            var map = Map(session);
            var history = map.Histories.FirstOrDefault(x => x.Id == request.HistoryId);
            var island = session.State.GlobalIslands.FirstOrDefault(x => x.Value.Id == request.IslandId);
            if (history == null || island.Value == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            response.Result = session.Player.Operator.HaveEnoughRealMoney(IslandUtility.RevengeUseRealMoney);
            if (response.Result != GameErrorCode.Ok)
                return;
            FightForGlobalIsland(session, island.Key, request.DaldedorIds, true, response);
            if (response.Result != GameErrorCode.Ok)
                return;
            history.Action = GlobalHistoryAction.Invalid;
            session.Player.Operator.UseRealMoney(IslandUtility.RevengeUseRealMoney, IslandUtility.RevengeUseRealMoney, RealMoneyChangeReasons.RevengeIsland);
        }

        /// <summary>
        /// Gives the island up with the jewels it has gathered; the slot gets a fresh empty island.
        /// </summary>
        [Handles(CommandCodes.CGiveUpGlobalIsland)]
        private static void GiveUpGlobalIsland(Session session, SimpleByteRequest request, GiveUpGlobalIslandResponse response)
        {
            var island = OwnGlobalIsland(session, request.Value);
            if (island == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            response.Items = IslandItems(session, island);
            Release(session, island);
            var fresh = FreeGlobalIsland(session.State, request.Value);
            session.State.GlobalIslands[request.Value] = fresh;
            response.MapNumber = request.Value;
            response.GlobalIslandEntity = fresh;
        }

        /// <summary>
        /// Takes the island's jewels and keeps holding it (an empty island entity tells the client
        /// nothing changed).
        /// </summary>
        [Handles(CommandCodes.CCollectionGlobalIsland)]
        private static void CollectionGlobalIsland(Session session, SimpleByteRequest request, CollectionGlobalIslandResponse response)
        {
            var island = OwnGlobalIsland(session, request.Value);
            if (island == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            response.Items = IslandItems(session, island);
            island.PlayerFristOccuppyTime = DateTime.Now;
            response.MapNumber = request.Value;
            response.GlobalIslandEntity = GlobalIslandEntity.CreateForNet();
        }

        /// <summary>
        /// Nobody invades private islands here, so retaking one is a won fight that leaves it the
        /// player's.
        /// </summary>
        [Handles(CommandCodes.CReseizePrivateIsland)]
        private static void ReseizePrivateIsland(Session session, SimpleByteRequest request, ReseizePrivateIslandResponse response)
        {
            var map = Map(session);
            PrivateIsland island;
            if (!map.PrivateIslands.TryGetValue(request.Value, out island))
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            island.InvadedTime = session.State.CoreSetting.DefaultMaxTime;
            island.PlayerId = session.Player.Entity.Id;
            island.PlayerName = session.Player.Entity.Name;
            island.IsNpc = false;
            response.FightRecord = FightHandlers.Win(session.State, session.Player, string.Empty, GroupTypes.IslandBoss,
                string.Empty, island.Level, DefenderHp);
            response.AddExp = PrivateIslandExp;
            PlayerHandlers.AddExp(session.State, session.Player, response.AddExp);
            response.ChangePrivateIslands = new List<PrivateIsland> { island };
        }

        [Handles(CommandCodes.CCollectPrivateIsland)]
        private static void CollectPrivateIsland(Session session, SimpleUInt32Response response)
        {
            var map = Map(session);
            var now = DateTime.Now;
            var money = map.UnrewardGameMoney;
            foreach (var island in map.PrivateIslands.Values)
            {
                money += IslandUtility.GetGameMoneyFromPrivateIsland(island, now);
                island.AwardTime = now;
            }
            map.UnrewardGameMoney = 0;
            PlayerHandlers.AddGameMoney(session.Player, money);
            response.Number = money;
        }

        /// <summary>
        /// Opens the next IslandArea for its game money (the client checks the level).
        /// </summary>
        [Handles(CommandCodes.CUnlockIslandMap)]
        private static void UnlockIslandMap(Session session, UnlockIslandMapResponse response)
        {
            var map = Map(session);
            var area = Area(session.State, (byte)(map.UnlockId + 1));
            if (area == null)
            {
                response.Result = GameErrorCode.InvalidOperation;
                return;
            }
            response.UseGameMoney = (uint)TemplateData.Number(area, "gamemoney");
            response.Result = session.Player.Operator.HaveEnoughGameMoney(response.UseGameMoney);
            if (response.Result != GameErrorCode.Ok)
                return;
            var before = map.PrivateIslands.Keys.ToList();
            Unlock(session, map, area);
            session.Player.Operator.UseGameMoney(response.UseGameMoney, response.UseGameMoney, GameMoneyChangeReasons.UnlockIslandMap);
            response.UnlockId = map.UnlockId;
            response.TreasureShowTime = map.TreasureShowTime;
            response.TreasureDiggingTime = map.TreasureDiggingTime;
            response.TreasureMapNumber = map.TreasureMapNumber;
            response.TreasureId = map.TreasureId;
            response.ChangePrivateIslands = map.PrivateIslands.Where(x => !before.Contains(x.Key)).Select(x => x.Value).ToList();
            var opened = Numbers(TemplateData.Text(area, "unlockglobalidsstr"));
            response.GlobalIslandEntities = session.State.GlobalIslands.Where(x => opened.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
            response.AllDaldedorsInGlobalIsland = DaldedorsOn(session.State, response.GlobalIslandEntities.Values);
        }

        [Handles(CommandCodes.CDigTreasure)]
        private static void DigTreasure(Session session, ErrorCodeResponse response)
        {
            var map = Map(session);
            if (map.TreasureMapNumber == 0)
            {
                response.Result = GameErrorCode.InvalidOperation;
                return;
            }
            map.TreasureDiggingTime = DateTime.Now;
        }

        /// <summary>
        /// The dug treasure's items and money; then the next treasure of the data shows.
        /// </summary>
        [Handles(CommandCodes.CGetAwardFromIslandTreasure)]
        private static void GetAwardFromIslandTreasure(Session session, GetAwardFromIslandTreasureResponse response)
        {
            var state = session.State;
            var map = Map(session);
            var treasure = state.Templates.Row("IslandTreasure", map.TreasureId);
            if (treasure == null || map.TreasureDiggingTime == state.CoreSetting.DefaultMaxTime)
            {
                response.Result = GameErrorCode.InvalidOperation;
                return;
            }
            response.AddItems = PlayerHandlers.ItemsOf(TemplateData.Text(treasure, "itemid"), (int)TemplateData.Number(treasure, "itemcount"));
            PlayerHandlers.AddItems(session.Player, response.AddItems, ItemChangeReason.IslandTreasure);
            response.AddGameMoney = (ulong)TemplateData.Number(treasure, "gamemoney");
            PlayerHandlers.AddGameMoney(session.Player, response.AddGameMoney);
            response.AddRealMoney = (uint)TemplateData.Number(treasure, "realmoney");
            session.Player.Entity.RealMoney += response.AddRealMoney;

            map.TreasureId = Next(state.Templates.Rows("IslandTreasure"), map.TreasureId);
            map.TreasureShowTime = DateTime.Now;
            map.TreasureDiggingTime = state.CoreSetting.DefaultMaxTime;
            response.TreasureShowTime = map.TreasureShowTime;
            response.TreasureDiggingTime = map.TreasureDiggingTime;
            response.TreasureMapNumber = map.TreasureMapNumber;
            response.TreasureId = map.TreasureId;
        }

        [Handles(CommandCodes.CRefreshMaster)]
        private static void RefreshMaster(Session session, RefreshMasterResponse response)
        {
            var map = Map(session);
            response.MasterShowTime = map.MasterShowTime;
            response.RefreshTime = map.MasterShowTime.AddDays(IslandUtility.MasterActiveTimeSpanInDay);
            response.MasterMapNumber = map.MasterMapNumber;
            response.MasterTemplateId = map.MasterTemplateId;
        }

        /// <summary>
        /// A won fight with the master for its awards, for an action point; the next master of the
        /// data takes its place.
        /// </summary>
        [Handles(CommandCodes.CFightWithMaster)]
        private static void FightWithMaster(Session session, FightWithMasterResponse response)
        {
            var state = session.State;
            var map = Map(session);
            var master = state.Templates.Row("IslandMaster", map.MasterTemplateId);
            if (master == null)
            {
                response.Result = GameErrorCode.InvalidOperation;
                return;
            }
            response.Result = IslandUtility.UseAction(map, DateTime.Now);
            if (response.Result != GameErrorCode.Ok)
                return;
            response.FightRecord = FightHandlers.Win(state, session.Player, TemplateData.Text(master, "name"), GroupTypes.IslandBoss,
                string.Empty, (byte)TemplateData.Number(master, "lowerlevel"), DefenderHp);
            response.AddExp = (uint)TemplateData.Number(master, "addexp");
            PlayerHandlers.AddExp(state, session.Player, response.AddExp);
            response.AddGameMoney = (ulong)TemplateData.Number(master, "gamemoney");
            PlayerHandlers.AddGameMoney(session.Player, response.AddGameMoney);
            response.AddRealMoney = (uint)TemplateData.Number(master, "realmoney");
            session.Player.Entity.RealMoney += response.AddRealMoney;
            response.AddItems = new AddItems();
            var awards = master.Element("AwardItems");
            if (awards != null)
            {
                foreach (var item in awards.Elements())
                    response.AddItems.Items[TemplateData.Text(item, "id")] = (int)TemplateData.Number(item, "count");
            }
            PlayerHandlers.AddItems(session.Player, response.AddItems, ItemChangeReason.IslandMaster);
            map.MasterTemplateId = Next(state.Templates.Rows("IslandMaster"), map.MasterTemplateId);
            map.MasterContentRefreshTime = DateTime.Now;
            response.NewMonsterId = map.MasterTemplateId;
        }

        [Handles(CommandCodes.CBuyIslandAction)]
        private static void BuyIslandAction(Session session, BuyIslandActionResponse response)
        {
            var map = Map(session);
            var now = DateTime.Now;
            response.UsedRealMoney = session.State.CoreSetting.RealMoneyUsedInByActionOrRefresh;
            response.Result = IslandUtility.CanBuyAction(map, PlayerHandlers.Vip(session.State, session.Player), now);
            if (response.Result == GameErrorCode.Ok)
                response.Result = session.Player.Operator.HaveEnoughRealMoney(response.UsedRealMoney);
            if (response.Result != GameErrorCode.Ok)
                return;
            IslandUtility.AddAction(map, 1);
            map.VipBuyActionPointCount += 1;
            map.VipLastBuyTime = now;
            session.Player.Operator.UseRealMoney(response.UsedRealMoney, response.UsedRealMoney, RealMoneyChangeReasons.BuyIslandAction);
            response.ActionPoint = map.ActionPoint;
            response.VipBuyActionPointCount = map.VipBuyActionPointCount;
            response.ActionRecoveryTime = map.ActionRecoveryTime;
            response.VipLastBuyTime = map.VipLastBuyTime;
        }

        /// <summary>
        /// A won fight for a global island, for an action point: robbing takes its items, attacking
        /// takes the island with the creatures sent. The holder, if another player, finds it in its
        /// history.
        /// </summary>
        private static void FightForGlobalIsland(Session session, byte mapNumber, List<Guid> daldedorIds, bool attack, FightInGlobalIslandResponse response)
        {
            var state = session.State;
            var player = session.Player;
            var map = Map(session);
            GlobalIslandEntity island;
            if (!state.GlobalIslands.TryGetValue(mapNumber, out island))
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var template = state.Templates.Row("GlobalIsland", island.TypeId);
            response.Result = IslandUtility.UseAction(map, DateTime.Now);
            if (response.Result != GameErrorCode.Ok)
                return;

            PlayerState holder;
            var holderDaldedor = state.Players.TryGetValue(island.PlayerId, out holder)
                ? holder.Entity.DaldedorInventoryEntity.Daldedors.Values.FirstOrDefault(x => island.DaldedorIds.Contains(x.Id)) : null;
            response.FightRecord = FightHandlers.Win(state, player, island.PlayerName, GroupTypes.IslandBoss,
                holderDaldedor == null ? string.Empty : holderDaldedor.TemplateId, island.PlayerLevel, DefenderHp, daldedorIds);
            response.AddExp = (uint)TemplateData.Number(template, "addexp");
            PlayerHandlers.AddExp(state, player, response.AddExp);
            response.MapNumber = mapNumber;
            response.IsAttack = attack;

            if (holder != null && holder != player)
            {
                holder.Islands.Histories.Add(new GlobalIslandHistory
                {
                    Action = attack ? GlobalHistoryAction.BeAttacked : GlobalHistoryAction.Robbed,
                    GlobalIslandId = island.Id,
                    ActionTime = DateTime.Now,
                    RobOrAttackPlayerId = player.Entity.Id,
                    Id = Guid.NewGuid(),
                    Name = player.Entity.Name,
                    Count = 1
                });
            }
            if (attack)
            {
                response.Items = new AddItems();
                if (holder != null) Release(session, island);
                island.PlayerId = player.Entity.Id;
                island.PlayerName = player.Entity.Name;
                island.AvatarId = player.Entity.AvatarIconId ?? string.Empty;
                island.PlayerLevel = player.Entity.Level;
                island.PlayerFristOccuppyTime = DateTime.Now;
                island.LastFightTime = DateTime.Now;
                island.EndTime = DateTime.Now.AddMinutes(TemplateData.Number(template, "effecttimeinminute"));
                island.LostPoint = 0;
                island.DaldedorIds = new HashSet<Guid>(daldedorIds ?? new List<Guid>());
                foreach (var id in island.DaldedorIds)
                {
                    DaldedorEntity daldedor;
                    if (player.Entity.DaldedorInventoryEntity.Daldedors.TryGetValue(id, out daldedor)) daldedor.GlobalIslandId = island.Id;
                }
            }
            else
            {
                response.Items = PlayerHandlers.ItemsOf(TemplateData.Text(template, "itemid"), (int)TemplateData.Number(template, "itemcount"));
                PlayerHandlers.AddItems(player, response.Items, ItemChangeReason.RobIsland);
                island.LastFightTime = DateTime.Now;
            }
            response.GlobalIslandEntity = island;
            response.AllDaldedorsInGlobalIsland = DaldedorsOn(state, new[] { island });
            response.ActionPoint = map.ActionPoint;
            response.VipBuyActionPointCount = map.VipBuyActionPointCount;
            response.ActionRecoveryTime = map.ActionRecoveryTime;
            response.VipLastBuyTime = map.VipLastBuyTime;
        }

        /// <summary>
        /// The player's island map, opened at the first area on first use.
        /// </summary>
        private static IslandMap Map(Session session)
        {
            var player = session.Player;
            if (player.Islands == null)
            {
                var state = session.State;
                var setting = state.CoreSetting;
                var now = DateTime.Now;
                var map = new IslandMap
                {
                    Id = player.Entity.Id,
                    ActionPoint = IslandUtility.ActioinUpperLimited,
                    ActionRecoveryTime = setting.DefaultMaxTime,
                    VipLastBuyTime = setting.DefaultMinTime,
                    FreeRefreshTime = setting.DefaultMinTime,
                    TreasureShowTime = now,
                    TreasureDiggingTime = setting.DefaultMaxTime,
                    TreasureId = Next(state.Templates.Rows("IslandTreasure"), null),
                    MasterShowTime = now,
                    MasterContentRefreshTime = now,
                    MasterTemplateId = Next(state.Templates.Rows("IslandMaster"), null),
                    MasterMapNumber = (byte)TemplateData.Number(state.Templates.Rows("IslandData")
                        .FirstOrDefault(x => TemplateData.Text(x, "type") == IslandTypes.Master.ToString()), "sn")
                };
                player.Islands = map;
                var first = Area(state, 1);
                if (first != null) Unlock(session, map, first);
            }
            return player.Islands;
        }

        private static void Unlock(Session session, IslandMap map, XElement area)
        {
            var now = DateTime.Now;
            map.UnlockId = (byte)TemplateData.Number(area, "serialnum");
            foreach (var mapNumber in Numbers(TemplateData.Text(area, "unlockprivateidsstr")))
            {
                map.PrivateIslands[mapNumber] = new PrivateIsland
                {
                    MapNumber = mapNumber,
                    IsNpc = false,
                    PrivateIslandId = string.Empty,
                    PlayerName = session.Player.Entity.Name,
                    PlayerId = session.Player.Entity.Id,
                    InvadedTime = session.State.CoreSetting.DefaultMaxTime,
                    AwardTime = now,
                    InvadedType = 0,
                    Level = (byte)TemplateData.Number(area, "level")
                };
            }
            var treasures = Numbers(TemplateData.Text(area, "allunlocktreasureidsstr"));
            if (treasures.Count > 0) map.TreasureMapNumber = treasures[0];
        }

        private static Dictionary<byte, GlobalIslandEntity> VisibleGlobalIslands(Session session, IslandMap map)
        {
            var visible = Numbers(TemplateData.Text(Area(session.State, map.UnlockId), "allunlockglobalidsstr"));
            return session.State.GlobalIslands.Where(x => visible.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
        }

        private static Dictionary<Guid, DaldedorEntity> DaldedorsOn(ServerState state, IEnumerable<GlobalIslandEntity> islands)
        {
            var daldedors = new Dictionary<Guid, DaldedorEntity>();
            foreach (var island in islands)
            {
                PlayerState holder;
                if (!state.Players.TryGetValue(island.PlayerId, out holder)) continue;
                foreach (var id in island.DaldedorIds)
                {
                    DaldedorEntity daldedor;
                    if (holder.Entity.DaldedorInventoryEntity.Daldedors.TryGetValue(id, out daldedor)) daldedors[id] = daldedor;
                }
            }
            return daldedors;
        }

        private static GlobalIslandEntity OwnGlobalIsland(Session session, byte mapNumber)
        {
            GlobalIslandEntity island;
            return session.State.GlobalIslands.TryGetValue(mapNumber, out island) && island.PlayerId == session.Player.Entity.Id ? island : null;
        }

        /// <summary>
        /// The island's item and jewel (daldedor item) awards, given to the player.
        /// </summary>
        private static AddItems IslandItems(Session session, GlobalIslandEntity island)
        {
            var template = session.State.Templates.Row("GlobalIsland", island.TypeId);
            var items = PlayerHandlers.ItemsOf(TemplateData.Text(template, "itemid"), (int)TemplateData.Number(template, "itemcount"));
            var jewels = TemplateData.Text(template, "daldedoritemid");
            if (jewels.Length > 0)
                items.Items[jewels] = (items.Items.ContainsKey(jewels) ? items.Items[jewels] : 0) + (int)TemplateData.Number(template, "daldedoritemcount");
            PlayerHandlers.AddItems(session.Player, items, ItemChangeReason.CollectionIsland);
            return items;
        }

        /// <summary>
        /// Frees the holder's creatures from the island.
        /// </summary>
        private static void Release(Session session, GlobalIslandEntity island)
        {
            PlayerState holder;
            if (!session.State.Players.TryGetValue(island.PlayerId, out holder)) return;
            foreach (var id in island.DaldedorIds)
            {
                DaldedorEntity daldedor;
                if (holder.Entity.DaldedorInventoryEntity.Daldedors.TryGetValue(id, out daldedor)) daldedor.GlobalIslandId = Guid.Empty;
            }
        }

        internal static GlobalIslandEntity FreeGlobalIsland(ServerState state, byte mapNumber)
        {
            var rows = state.Templates.Rows("GlobalIsland");
            var template = rows.Count == 0 ? null : rows[mapNumber % rows.Count];
            var island = GlobalIslandEntity.CreateForNet();
            island.Id = Guid.NewGuid();
            island.PlayerId = Guid.Empty;
            island.PlayerName = string.Empty;
            island.AvatarId = string.Empty;
            island.PlayerLevel = (byte)TemplateData.Number(template, "level");
            island.LastFightTime = state.CoreSetting.DefaultMinTime;
            island.PlayerFristOccuppyTime = state.CoreSetting.DefaultMinTime;
            island.EndTime = state.CoreSetting.DefaultMaxTime;
            island.TypeId = TemplateData.Text(template, "id");
            island.DaldedorIds = new HashSet<Guid>();
            return island;
        }

        private static XElement Area(ServerState state, byte serialNum)
        {
            return state.Templates.Rows("IslandArea").FirstOrDefault(x => TemplateData.Number(x, "serialnum") == serialNum);
        }

        /// <summary>
        /// The id after current in the rows (the first for null or the last), or empty.
        /// </summary>
        private static string Next(IList<XElement> rows, string current)
        {
            if (rows.Count == 0) return string.Empty;
            var index = rows.Select(x => TemplateData.Text(x, "id")).ToList().IndexOf(current ?? string.Empty);
            return TemplateData.Text(rows[(index + 1) % rows.Count], "id");
        }

        internal static List<byte> Numbers(string text)
        {
            return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList();
        }
    }
}
