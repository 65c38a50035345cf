// Stand-in for the game server: the roles of an account (list, create, select) and the player's
// profile commands (gallery, tutorial, welcome, avatar, redeem code, announcement, status), plus
// the rewards other areas give a player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.Server
{
    public partial class PlayerState
    {
        private TutorialEntity _tutorial;
        private GalleryEntity _gallery;
        private PlayerOperator _operator;
        private readonly HashSet<string> _usedCdKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public TutorialEntity Tutorial
        {
            get { return _tutorial ?? (_tutorial = TutorialEntity.CreateEmptyTutorialEntity()); }
        }

        public GalleryEntity Gallery
        {
            get { return _gallery ?? (_gallery = GalleryEntity.CreateEmptyGalleryEntity()); }
        }

        /// <summary>
        /// The shared rules (prices, money, daily counts) on this player's entity.
        /// </summary>
        public PlayerOperator Operator
        {
            get { return _operator ?? (_operator = new PlayerOperator(ClientPlayerEntity.Of(Entity))); }
        }

        /// <summary>
        /// The gift codes this player has redeemed.
        /// </summary>
        public ISet<string> UsedCdKeys
        {
            get { return _usedCdKeys; }
        }
    }

    /// <summary>
    /// The shared rules take client-side entities only: this shows a stored player entity as one,
    /// every other member being the entity's own.
    /// </summary>
    public class ClientPlayerEntity : DispatchProxy
    {
        private IPlayerEntity _entity;

        public static IPlayerEntity Of(IPlayerEntity entity)
        {
            var view = Create<IPlayerEntity, ClientPlayerEntity>();
            ((ClientPlayerEntity)(object)view)._entity = entity;
            return view;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            return targetMethod.Name == "get_IsClientEntity" ? true : targetMethod.Invoke(_entity, args);
        }
    }

    internal static class PlayerHandlers
    {
        /// <summary>
        /// Money a new role starts with.
        /// </summary>
        private const ulong StartGameMoney = 1000;
        private const uint StartRealMoney = 100;
        private const ushort BagCellCount = 50;

        [Handles(CommandCodes.CGetPlayerEntitiesInServer, Needs = SessionNeed.User)]
        private static void GetPlayerList(Session session, GetPlayerEntitiesInServerResponse response)
        {
            response.Players = new PlayerEntitiesInServer();
            foreach (var player in session.User.Players)
            {
                var entity = player.Entity;
                response.Players.Players.Add(LoginPlayerEntity.CreateLoginPlayerEntity(entity.Id, entity.Name, entity.TemplateId,
                    entity.Level, entity.VipLevel, entity.TotalFightPoint));
            }
        }

        [Handles(CommandCodes.CCreatePlayer, Needs = SessionNeed.User)]
        private static void CreatePlayer(Session session, CreatePlayerRequest request, SelectPlayerResponse response)
        {
            var state = session.State;
            var template = state.Templates.Row("Player", request.TemplateId);
            if (template == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            if (string.IsNullOrEmpty(request.PlayerName) || state.Players.Values.Any(x => x.Entity.Name == request.PlayerName))
            {
                response.Result = GameErrorCode.PlayerNameHasExist;
                return;
            }

            var entity = PlayerEntity.CreatePlayerEntityForNet();
            entity.Id = Guid.NewGuid();
            entity.Name = request.PlayerName;
            entity.TemplateId = request.TemplateId;
            entity.IsMale = TemplateData.Text(template, "gender") == GenderTypes.Male.ToString();
            entity.Level = (byte)Math.Max(1, TemplateData.Number(template, "initlevel"));
            entity.AvatarIconId = TemplateData.Text(template, "icon");
            entity.CreateTime = DateTime.Now;
            entity.LastActiveTime = DateTime.Now;
            entity.GameMoney = StartGameMoney;
            entity.RealMoney = StartRealMoney;
            entity.MaxStageNum = 1;
            entity.AwardedStageNum = 1;
            entity.CurrentStageNum = 1;
            entity.DaldedorInventoryEntity = DaldedorInventoryEntity.CreateDaldedorInventoryEntityForNet();
            entity.DaldedorInventoryEntity.DaldedorBagCellCount = BagCellCount;
            entity.ItemInventory = ItemInventoryEntity.CreateForNet();
            entity.PlayerEquipmentInventory = PlayerEquipmentInventoryEntity.CreateForNet();
            entity.PlayerEquipmentInventory.EquipmentBagCellCount = BagCellCount;

            var player = new PlayerState(entity);
            // Each id of a list is given (the first daldedor goes into the team): a typed session's
            // data gives new roles more this way (README, the team and its equipment).
            foreach (var daldedorId in TemplateData.Text(template, "initdaldedorid").Split(','))
            {
                var daldedor = AddDaldedor(state, player, daldedorId, (byte)TemplateData.Number(template, "initdaldedorlevel"));
                if (daldedor != null && entity.FightDaldedors.Count == 0) entity.FightDaldedors.Add(daldedor.Id);
            }
            foreach (var equipmentId in TemplateData.Text(template, "initplayerequipment").Split(','))
            {
                if (state.Templates.Row("PlayerEquipment", equipmentId) == null) continue;
                var equipment = PlayerEquipmentEntity.CreateForNet();
                equipment.Id = Guid.NewGuid();
                equipment.TemplateId = equipmentId;
                entity.PlayerEquipmentInventory.AddEquipment(equipment.Id, equipment, PlayerEquipmentChangeReason.PlayerInit);
            }

            state.Players.Add(entity.Id, player);
            session.User.Players.Add(player);
            Select(session, player, response);
        }

        [Handles(CommandCodes.CSelectPlayer, Needs = SessionNeed.User)]
        private static void SelectPlayer(Session session, SimpleGuidRequest request, SelectPlayerResponse response)
        {
            var player = session.User.Players.FirstOrDefault(x => x.Entity.Id == request.Id);
            if (player == null)
            {
                response.Result = GameErrorCode.PlayerNotFound;
                return;
            }
            Select(session, player, response);
        }

        private static void Select(Session session, PlayerState player, SelectPlayerResponse response)
        {
            session.Player = player;
            player.Entity.LastActiveTime = DateTime.Now;
            response.Player = player.Entity;
            response.TutorialEntity = player.Tutorial;
            response.RechargeEntity = player.Recharge;
            response.ForceType = player.Force;
            foreach (var force in new[] { ForceType.RedArmy, ForceType.BlueArmy })
                response.SelectForceInfo[force] = CountryWarHandlers.GetForceSelectType(session.State, force);
        }

        [Handles(CommandCodes.CGetGallery)]
        private static void GetGallery(Session session, GetGalleryResponse response)
        {
            response.Gallery = session.Player.Gallery;
        }

        [Handles(CommandCodes.CFinishTutorial)]
        private static void FinishTutorial(Session session, SimpleInt32Request request, ErrorCodeResponse response)
        {
            session.Player.Tutorial.SetFlag(request.SerialNumber, true);
        }

        [Handles(CommandCodes.CFinishAwardProcess)]
        private static void FinishAwardProcess(Session session, ErrorCodeResponse response)
        {
            session.Player.Entity.FinishAwardProcess = true;
        }

        [Handles(CommandCodes.CUploadPlayerAvatar)]
        private static void UploadPlayerAvatar(Session session, UploadPlayerAvatarRequest request, ErrorCodeResponse response)
        {
            session.Player.Entity.UploadAvatarTime = DateTime.Now;
        }

        [Handles(CommandCodes.CSaveAvatarPlayerInfo)]
        private static void SaveAvatarPlayerInfo(Session session, SaveAvatarPlayerInfoRequest request, SaveAvatarPlayerInfoResponse response)
        {
            var entity = session.Player.Entity;
            if (request.IsDefault) entity.AvatarIconId = request.DefaultIconId;
            response.UploadServerTime = entity.UploadAvatarTime;
        }

        /// <summary>
        /// The gift codes issued are the rows of the data's CdKey.xml (id, name); each one is
        /// redeemed once a player, and its gift goes by mail, which this stand-in does not keep.
        /// </summary>
        [Handles(CommandCodes.CExchangeCdKey)]
        private static void ExchangeCdKey(Session session, SimpleStringRequest request, ExChangeCdKeyResponse response)
        {
            response.ErrorString = string.Empty;
            var key = session.State.Templates.Rows("CdKey")
                .FirstOrDefault(x => string.Equals(TemplateData.Text(x, "id"), request.Value, StringComparison.OrdinalIgnoreCase));
            if (key == null)
            {
                response.Result = GameErrorCode.WrongCdKey;
                return;
            }
            if (!session.Player.UsedCdKeys.Add(request.Value))
            {
                response.Result = GameErrorCode.CdKeyHasBeenUsed;
                return;
            }
            response.GiftName = TemplateData.Text(key, "name");
        }

        /// <summary>
        /// The announcement is the text of the data's ServerAnnouncement.xml rows, in order; none
        /// when there is no file.
        /// </summary>
        [Handles(CommandCodes.CGetServerAnnouncement, Needs = SessionNeed.User)]
        private static void GetServerAnnouncement(Session session, SimpleStringResponse response)
        {
            response.Message = string.Concat(session.State.Templates.Rows("ServerAnnouncement").Select(x => TemplateData.Text(x, "text")));
        }

        /// <summary>
        /// Nothing happens to a player between requests here, so the status holds no changes.
        /// </summary>
        [Handles(CommandCodes.CGetStatusChange)]
        private static void GetStatusChange(Session session, StatusChangeResponse response)
        {
            response.ActivityBasicDataString = string.Empty;
        }

        #region Rewards given by the other areas

        /// <summary>
        /// A new creature of the template in the player's inventory, or null for an unknown template.
        /// </summary>
        internal static DaldedorEntity AddDaldedor(ServerState state, PlayerState player, string templateId, byte level)
        {
            var template = state.Templates.Row("Daldedor", templateId);
            if (template == null) return null;
            var daldedor = DaldedorEntity.CreateForNet();
            daldedor.Id = Guid.NewGuid();
            daldedor.TemplateId = templateId;
            daldedor.Level = Math.Max((byte)1, level);
            daldedor.IsMale = true;
            daldedor.CreateTime = DateTime.Now;
            daldedor.SkillLevels = Enumerable.Repeat((byte)1, (int)TemplateData.Number(template, "skillcount")).ToList();
            player.Entity.DaldedorInventoryEntity.AddDaldedor(daldedor.Id, daldedor);
            return daldedor;
        }

        internal static void AddItems(PlayerState player, AddItems items, ItemChangeReason reason)
        {
            foreach (var item in items.Items)
                player.Entity.ItemInventory.AddItem(item.Key, item.Value, reason);
        }

        /// <summary>
        /// Adds experience the way the client's PlayerOperator counts it: experience above the
        /// level's maximum raises the level, up to the last PlayerLevelUp row.
        /// </summary>
        internal static ExpAndLevel AddExp(ServerState state, PlayerState player, uint addExp)
        {
            var entity = player.Entity;
            var result = new ExpAndLevel { AddExp = addExp };
            var level = entity.Level;
            var exp = (long)entity.Exp + addExp;
            var maxLevel = state.CoreSetting.MaxLevel;
            while (true)
            {
                var row = state.Templates.Rows("PlayerLevelUp").FirstOrDefault(x => TemplateData.Number(x, "level") == entity.Level);
                var maxExp = row == null ? long.MaxValue : TemplateData.Number(row, "currentlevelmaxexp");
                if (exp <= maxExp) break;
                if (entity.Level >= maxLevel)
                {
                    exp = maxExp;
                    break;
                }
                exp -= maxExp;
                entity.Level += 1;
            }
            entity.Exp = (uint)exp;
            result.Exp = entity.Exp;
            result.Level = entity.Level;
            result.AddLevel = (uint)(entity.Level - level);
            return result;
        }

        internal static PlayerAddGameMoney AddGameMoney(PlayerState player, ulong amount)
        {
            player.Entity.GameMoney += amount;
            return new PlayerAddGameMoney { AddGameMoney = amount, GameMoney = player.Entity.GameMoney };
        }

        /// <summary>
        /// The template of the player's VIP level (the Vip row of that level), as the shared rules
        /// take it.
        /// </summary>
        internal static VipTemplate Vip(ServerState state, PlayerState player)
        {
            var row = state.Templates.Rows("Vip").FirstOrDefault(x => TemplateData.Number(x, "level") == player.Entity.VipLevel);
            return OperatorBase.TemplateManager.FindTemplateFromCache<VipTemplate>(TemplateData.Text(row, "id"));
        }

        /// <summary>
        /// Reads "id,id,..." item lists of the template data as one of each.
        /// </summary>
        internal static AddItems ItemsOf(string itemIds, int count)
        {
            var items = new AddItems();
            foreach (var id in itemIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                items.Items[id] = (items.Items.ContainsKey(id) ? items.Items[id] : 0) + count;
            return items;
        }

        #endregion
    }
}
