/*
 * Holds the logged-in player on the client. FromServer builds it from the entities of a select or
 * create reply. After that, most members read and write straight through to the wrapped
 * PlayerEntity. Some setters and the team, stat and equipment methods first compare against the
 * stored value, then on a real change call one handler of the ILogicEventHolder through
 * RaiseChanged. RaiseChanged does nothing while no holder is registered. Worn pieces are kept in a
 * client-side dictionary rather than on the entity. AddOrUpdatePlayerEquipments and
 * DeletePlayerEquipments record, before they change a part, whether the bag betters it, so that a
 * got or lost event follows only when that answer flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// The logged-in player. Shared fields go to the wrapped server entity; the bags, the
    /// equipped pieces and the fight queues the screens play back are kept as client objects.
    /// </summary>
    public class Player : IPlayerEntity
    {
        private PlayerEntity _sharedPlayerEntity;

        /// <summary>
        /// Only the client-side collections are created here. Each pass-through member still needs
        /// _sharedPlayerEntity, which only FromServer sets.
        /// </summary>
        private Player()
        {
            FightResultInfos = new List<FightResultInfo>();
            CastActionShowInfo = new Queue<ActionShowInfo>();
            PlayerEquipments = new Dictionary<PlayerEquipmentPart, PlayerEquipment>();
        }

        /// <summary>
        /// Wraps the player of a select or create reply with its tutorial and recharge records. An
        /// equipped piece is the bag's own object, so a change to one shows in both.
        /// </summary>
        public static Player FromServer(PlayerEntity serverEntity, TutorialEntity tutorialEntity, RechargeEntity rechargeEntity)
        {
            var ret = new Player { _sharedPlayerEntity = serverEntity };
            // The inventories are wrapped before the worn pieces, because the loop below looks
            // each worn piece up in PlayerEquipmentInventory.
            ret.DaldedorInventory = DaldedorInventory.FromServer(serverEntity.DaldedorInventoryEntity);
            ret.ItemInventory = ItemInventory.FromServer(serverEntity.ItemInventory);
            ret.PlayerEquipmentInventory = PlayerEquipmentInventory.FromServer(serverEntity.PlayerEquipmentInventory);
            foreach (var equipped in serverEntity.PlayerEquipments)
            {
                PlayerEquipment equipment;
                // A worn piece whose Id is not in the bag gets a wrapper of its own. Only a piece
                // found in the bag shares its object with the bag.
                if (!ret.PlayerEquipmentInventory.Equipments.TryGetValue(equipped.Value.Id, out equipment))
                    equipment = PlayerEquipment.FromServer(equipped.Value);
                // The dictionary is written directly rather than through
                // AddOrUpdatePlayerEquipments, so building a player raises no equipment or
                // stronger-piece events.
                ret.PlayerEquipments[equipped.Key] = equipment;
            }
            ret.TutorialStatus = Tutorial.FromServer(tutorialEntity);
            ret.RechargeDataEntity = RechargeInfo.FromServer(rechargeEntity);
            return ret;
        }

        public static VipTemplate FindVipTemplateByVipLevel(byte vipLevel)
        {
            // Scans every cached VIP template and returns the first one whose Level matches. If no
            // template matches, for example for a level above every template, it returns the
            // type's default.
            return TemplateManager.Instance.FindTemplateFromCache<VipTemplate>().FirstOrDefault(x => x.Level == vipLevel);
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        /// <summary>
        /// Only FromServer assigns the daldedor and equipment bags. ItemInventory has an internal
        /// setter, so other code in the library can replace the item bag.
        /// </summary>
        public DaldedorInventory DaldedorInventory { get; private set; }

        public ItemInventory ItemInventory { get; internal set; }

        public PlayerEquipmentInventory PlayerEquipmentInventory { get; private set; }

        /// <summary>
        /// The piece worn on each part.
        /// </summary>
        public Dictionary<PlayerEquipmentPart, PlayerEquipment> PlayerEquipments { get; private set; }

        public Tutorial TutorialStatus { get; private set; }

        public RechargeInfo RechargeDataEntity { get; private set; }

        /// <summary>
        /// Fights received and not yet played back on screen, oldest first.
        /// </summary>
        public List<FightResultInfo> FightResultInfos { get; private set; }

        /// <summary>
        /// Lines of the fight being played back, in order.
        /// </summary>
        public Queue<ActionShowInfo> CastActionShowInfo { get; private set; }

        /// <summary>
        /// The server timer event of the screen that plays the fight records.
        /// </summary>
        public Guid RecordTimerGuid { get; set; }

        /// <summary>
        /// True when the bag holds an unequipped piece for part that beats what is worn there.
        /// </summary>
        public bool HasStrongerEquipmentFor(PlayerEquipmentPart part)
        {
            // Asks the player logic rather than scanning the bag here, so the answer follows
            // whatever that logic holds at the moment of the call.
            return GameManager.Instance.PlayerLogic.ExistBetterEquip(part);
        }

        /// <summary>
        /// The money, VIP level, stages, fight points, stats, team and worn pieces raise their
        /// change events, so the screens follow every change whoever makes it (a reply, or the
        /// shared operator spending, adding or dressing).
        /// </summary>
        public ulong GameMoney
        {
            get { return _sharedPlayerEntity.GameMoney; }
            set
            {
                // A write of the value already held returns before any event. For example, setting
                // 500 when the player holds 500 does nothing, while setting 450 stores it and
                // raises OnGameMoneyChanged once.
                if (_sharedPlayerEntity.GameMoney == value) return;
                _sharedPlayerEntity.GameMoney = value;
                RaiseChanged(holder => holder.OnGameMoneyChanged());
            }
        }

        public uint RealMoney
        {
            get { return _sharedPlayerEntity.RealMoney; }
            set
            {
                if (_sharedPlayerEntity.RealMoney == value) return;
                _sharedPlayerEntity.RealMoney = value;
                RaiseChanged(holder => holder.OnRealMoneyChanged());
            }
        }

        /// <summary>
        /// This and the other one-line members are plain pass-throughs. Writing them raises no
        /// event, so a screen showing one of these values will not refresh on its own.
        /// </summary>
        public uint TotalChargeRealMoneyAmount { get { return _sharedPlayerEntity.TotalChargeRealMoneyAmount; } set { _sharedPlayerEntity.TotalChargeRealMoneyAmount = value; } }

        public DateTime CreateTime { get { return _sharedPlayerEntity.CreateTime; } set { _sharedPlayerEntity.CreateTime = value; } }

        public List<Guid> Blacklist { get { return _sharedPlayerEntity.Blacklist; } set { _sharedPlayerEntity.Blacklist = value; } }

        /// <summary>
        /// Replacing the whole list through this setter raises no OnFightDaldedorsChanged.
        /// UpdateFightDaldedor and AddFightDaldedor do raise it.
        /// </summary>
        public List<Guid> FightDaldedors { get { return _sharedPlayerEntity.FightDaldedors; } set { _sharedPlayerEntity.FightDaldedors = value; } }

        public uint BuyGenerateCount { get { return _sharedPlayerEntity.BuyGenerateCount; } set { _sharedPlayerEntity.BuyGenerateCount = value; } }

        public uint GenerateCount { get { return _sharedPlayerEntity.GenerateCount; } set { _sharedPlayerEntity.GenerateCount = value; } }

        public ulong GenerateRoomId { get { return _sharedPlayerEntity.GenerateRoomId; } set { _sharedPlayerEntity.GenerateRoomId = value; } }

        public List<Guid> DaldedorsInGenerateRoom { get { return _sharedPlayerEntity.DaldedorsInGenerateRoom; } set { _sharedPlayerEntity.DaldedorsInGenerateRoom = value; } }

        public byte MaxStageNum
        {
            get { return _sharedPlayerEntity.MaxStageNum; }
            set
            {
                if (_sharedPlayerEntity.MaxStageNum == value) return;
                _sharedPlayerEntity.MaxStageNum = value;
                RaiseChanged(holder => holder.OnMaxStageChanged());
            }
        }

        public byte AwardedStageNum
        {
            get { return _sharedPlayerEntity.AwardedStageNum; }
            set
            {
                if (_sharedPlayerEntity.AwardedStageNum == value) return;
                _sharedPlayerEntity.AwardedStageNum = value;
                RaiseChanged(holder => holder.OnAwardStageChanged());
            }
        }

        public byte CurrentStageNum
        {
            get { return _sharedPlayerEntity.CurrentStageNum; }
            set
            {
                if (_sharedPlayerEntity.CurrentStageNum == value) return;
                _sharedPlayerEntity.CurrentStageNum = value;
                // As with the other guarded setters, the event goes out only after the entity
                // already holds the new stage, so a handler that reads CurrentStageNum sees the
                // new value.
                RaiseChanged(holder => holder.OnChangePlayerCurrentStage());
            }
        }

        public int StageWinCount { get { return _sharedPlayerEntity.StageWinCount; } set { _sharedPlayerEntity.StageWinCount = value; } }

        public int StageLossCount { get { return _sharedPlayerEntity.StageLossCount; } set { _sharedPlayerEntity.StageLossCount = value; } }

        public byte UseQuickFightCount { get { return _sharedPlayerEntity.UseQuickFightCount; } set { _sharedPlayerEntity.UseQuickFightCount = value; } }

        public byte FightWithBossCount { get { return _sharedPlayerEntity.FightWithBossCount; } set { _sharedPlayerEntity.FightWithBossCount = value; } }

        public byte OnlineFightSellEquipmentSettings { get { return _sharedPlayerEntity.OnlineFightSellEquipmentSettings; } set { _sharedPlayerEntity.OnlineFightSellEquipmentSettings = value; } }

        public byte UnusedBuyFightWithStageBossCount { get { return _sharedPlayerEntity.UnusedBuyFightWithStageBossCount; } set { _sharedPlayerEntity.UnusedBuyFightWithStageBossCount = value; } }

        public DateTime LastFightTime { get { return _sharedPlayerEntity.LastFightTime; } set { _sharedPlayerEntity.LastFightTime = value; } }

        public DateTime LastUseQuickFightTime { get { return _sharedPlayerEntity.LastUseQuickFightTime; } set { _sharedPlayerEntity.LastUseQuickFightTime = value; } }

        public DateTime RefreshGenerateTime { get { return _sharedPlayerEntity.RefreshGenerateTime; } set { _sharedPlayerEntity.RefreshGenerateTime = value; } }

        public DateTime FightWithStageBossTime { get { return _sharedPlayerEntity.FightWithStageBossTime; } set { _sharedPlayerEntity.FightWithStageBossTime = value; } }

        public DaldedorAttribute PlayerAttribute { get { return _sharedPlayerEntity.PlayerAttribute; } set { _sharedPlayerEntity.PlayerAttribute = value; } }

        public Dictionary<string, byte> PlayerSkills { get { return _sharedPlayerEntity.PlayerSkills; } set { _sharedPlayerEntity.PlayerSkills = value; } }

        public Dictionary<RelicAttributeType, short> Relics { get { return _sharedPlayerEntity.Relics; } set { _sharedPlayerEntity.Relics = value; } }

        public DateTime LastGuildCheckInTime { get { return _sharedPlayerEntity.LastGuildCheckInTime; } set { _sharedPlayerEntity.LastGuildCheckInTime = value; } }

        public byte HasDonatedCountToday { get { return _sharedPlayerEntity.HasDonatedCountToday; } set { _sharedPlayerEntity.HasDonatedCountToday = value; } }

        public DateTime LastDonationTime { get { return _sharedPlayerEntity.LastDonationTime; } set { _sharedPlayerEntity.LastDonationTime = value; } }

        public bool FinishAwardProcess { get { return _sharedPlayerEntity.FinishAwardProcess; } set { _sharedPlayerEntity.FinishAwardProcess = value; } }

        public Guid Id { get { return _sharedPlayerEntity.Id; } set { _sharedPlayerEntity.Id = value; } }

        public bool IsMale { get { return _sharedPlayerEntity.IsMale; } set { _sharedPlayerEntity.IsMale = value; } }

        public string TemplateId { get { return _sharedPlayerEntity.TemplateId; } set { _sharedPlayerEntity.TemplateId = value; } }

        public string Name { get { return _sharedPlayerEntity.Name; } set { _sharedPlayerEntity.Name = value; } }

        public byte Level { get { return _sharedPlayerEntity.Level; } set { _sharedPlayerEntity.Level = value; } }

        public uint Exp { get { return _sharedPlayerEntity.Exp; } set { _sharedPlayerEntity.Exp = value; } }

        public byte VipLevel
        {
            get { return _sharedPlayerEntity.VipLevel; }
            set
            {
                if (_sharedPlayerEntity.VipLevel == value) return;
                _sharedPlayerEntity.VipLevel = value;
                RaiseChanged(holder => holder.OnPlayerVipLevelChanged());
            }
        }

        internal static void RaiseChanged(Action<ILogicEventHolder> raise)
        {
            // A change made while no logic event holder is registered still reaches the entity,
            // but it is never announced, and it is not replayed later.
            if (EventSenders.LogicEventHolder != null)
                raise(EventSenders.LogicEventHolder);
        }

        public string AvatarIconId { get { return _sharedPlayerEntity.AvatarIconId; } set { _sharedPlayerEntity.AvatarIconId = value; } }

        public DateTime UploadAvatarTime { get { return _sharedPlayerEntity.UploadAvatarTime; } set { _sharedPlayerEntity.UploadAvatarTime = value; } }

        public string Title { get { return _sharedPlayerEntity.Title; } set { _sharedPlayerEntity.Title = value; } }

        public uint FightPoint
        {
            get { return _sharedPlayerEntity.FightPoint; }
            set
            {
                if (_sharedPlayerEntity.FightPoint == value) return;
                _sharedPlayerEntity.FightPoint = value;
                // FightPoint and PlayerFightPoint raise the same OnPlayerFightPointChanged, so a
                // handler cannot tell which one moved and has to read both.
                RaiseChanged(holder => holder.OnPlayerFightPointChanged());
            }
        }

        public uint DaldedorCount { get { return _sharedPlayerEntity.DaldedorCount; } set { _sharedPlayerEntity.DaldedorCount = value; } }

        public uint GalleryDaldedorCount { get { return _sharedPlayerEntity.GalleryDaldedorCount; } set { _sharedPlayerEntity.GalleryDaldedorCount = value; } }

        public int ArenaRank { get { return _sharedPlayerEntity.ArenaRank; } set { _sharedPlayerEntity.ArenaRank = value; } }

        public DateTime LastActiveTime { get { return _sharedPlayerEntity.LastActiveTime; } set { _sharedPlayerEntity.LastActiveTime = value; } }

        public int FriendCount { get { return _sharedPlayerEntity.FriendCount; } set { _sharedPlayerEntity.FriendCount = value; } }

        public uint PlayerFightPoint
        {
            get { return _sharedPlayerEntity.PlayerFightPoint; }
            set
            {
                if (_sharedPlayerEntity.PlayerFightPoint == value) return;
                _sharedPlayerEntity.PlayerFightPoint = value;
                RaiseChanged(holder => holder.OnPlayerFightPointChanged());
            }
        }

        public uint MaxTotalFightPoint { get { return _sharedPlayerEntity.MaxTotalFightPoint; } set { _sharedPlayerEntity.MaxTotalFightPoint = value; } }

        public Guid GuildId { get { return _sharedPlayerEntity.GuildId; } set { _sharedPlayerEntity.GuildId = value; } }

        public string GuildName { get { return _sharedPlayerEntity.GuildName; } set { _sharedPlayerEntity.GuildName = value; } }

        public ulong GuildUlongId { get { return _sharedPlayerEntity.GuildUlongId; } set { _sharedPlayerEntity.GuildUlongId = value; } }

        public ulong GuildContribution { get { return _sharedPlayerEntity.GuildContribution; } set { _sharedPlayerEntity.GuildContribution = value; } }

        public ulong TotalGuildContributionOfHistory { get { return _sharedPlayerEntity.TotalGuildContributionOfHistory; } set { _sharedPlayerEntity.TotalGuildContributionOfHistory = value; } }

        public uint Num { get { return _sharedPlayerEntity.Num; } set { _sharedPlayerEntity.Num = value; } }

        public uint TotalFightPoint
        {
            // Has no setter here and raises no event of its own. The arena rank row shows this
            // value.
            get { return _sharedPlayerEntity.TotalFightPoint; }
        }

        public bool IsOnline(DateTime serverTime)
        {
            return _sharedPlayerEntity.IsOnline(serverTime);
        }

        public bool Equals(IBasePlayerEntity other)
        {
            // This overload compares by Id only, so any IBasePlayerEntity with the same Id counts
            // as equal and null gives false. It does not change object.Equals or GetHashCode.
            return other != null && other.Id == Id;
        }

        public void UpdateFightDaldedor(byte slot, Guid newId)
        {
            _sharedPlayerEntity.UpdateFightDaldedor(slot, newId);
            // Unlike the guarded setters, this raises OnFightDaldedorsChanged on every call, even
            // when the slot already held newId.
            RaiseChanged(holder => holder.OnFightDaldedorsChanged());
        }

        public void AddFightDaldedor(Guid newId)
        {
            _sharedPlayerEntity.AddFightDaldedor(newId);
            RaiseChanged(holder => holder.OnFightDaldedorsChanged());
        }

        public void AddBlacklistPlayerId(Guid id)
        {
            // Changes to the blacklist, the owned daldedor ids and the skills raise no event.
            _sharedPlayerEntity.AddBlacklistPlayerId(id);
        }

        public bool DeleteBlacklistPlayerId(Guid id)
        {
            return _sharedPlayerEntity.DeleteBlacklistPlayerId(id);
        }

        public void AddDaldedor(Guid daldedorId)
        {
            _sharedPlayerEntity.AddDaldedor(daldedorId);
        }

        public void RemoveDaldedor(Guid daldedorId)
        {
            _sharedPlayerEntity.RemoveDaldedor(daldedorId);
        }

        public void ClearDaldedors()
        {
            _sharedPlayerEntity.ClearDaldedors();
        }

        public void SetPlayerAttribute(uint hp, uint attack, uint defense, uint spatk, uint apdef, uint speed, uint critical, uint avoidCritical)
        {
            // All eight stats are written first and then announced together with a single
            // OnPlayerAttributeChanged, so a handler never sees a half-updated set.
            _sharedPlayerEntity.SetPlayerAttribute(hp, attack, defense, spatk, apdef, speed, critical, avoidCritical);
            RaiseChanged(holder => holder.OnPlayerAttributeChanged());
        }

        public void AddOrUpdateSkill(string templateId)
        {
            _sharedPlayerEntity.AddOrUpdateSkill(templateId);
        }

        /// <summary>
        /// The shared rules hand back the client pieces they were given, so equipment is a
        /// PlayerEquipment here.
        /// </summary>
        public void AddOrUpdatePlayerEquipments(PlayerEquipmentPart part, IPlayerEquipmentEntity equipment)
        {
            // Read before the dictionary changes, so RaiseStrongerChanged can compare the part's
            // state before and after.
            var hadStronger = HasStrongerEquipmentFor(part);
            // The cast throws for any implementation other than PlayerEquipment, and it does so
            // before the dictionary or any event is touched.
            PlayerEquipments[part] = (PlayerEquipment)equipment;
            // Fires even when the same piece is set again on the part.
            RaiseChanged(holder => holder.OnPlayerEquipmentChanged(part));
            RaiseStrongerChanged(part, hadStronger);
        }

        public bool ContainsPlayerEquipment(PlayerEquipmentPart part)
        {
            return PlayerEquipments.ContainsKey(part);
        }

        public Guid GetPlayerEquiment(PlayerEquipmentPart part)
        {
            PlayerEquipment equipment;
            // Guid.Empty means no piece is worn on the part.
            return PlayerEquipments.TryGetValue(part, out equipment) ? equipment.Id : Guid.Empty;
        }

        public bool DeletePlayerEquipments(PlayerEquipmentPart part)
        {
            var hadStronger = HasStrongerEquipmentFor(part);
            // Removing from an empty part returns false and raises nothing. The value read into
            // hadStronger is then left unused.
            if (!PlayerEquipments.Remove(part)) return false;
            RaiseChanged(holder => holder.OnPlayerEquipmentChanged(part));
            RaiseStrongerChanged(part, hadStronger);
            return true;
        }

        /// <summary>
        /// After a change of the worn pieces or of the bag: GotStrongerPlayerEquipment or
        /// LostStrongerPlayerEquipment when it turned whether the bag betters part (hadStronger,
        /// as it was before).
        /// </summary>
        internal static void RaiseStrongerChanged(PlayerEquipmentPart part, bool hadStronger)
        {
            // Raises an event only when the answer flips. For example, if the bag bettered a part
            // before (hadStronger true) and equipping that piece leaves no better one, this
            // returns false, which differs, so the lost event fires. If the answer is the same
            // before and after, nothing is raised.
            if (GameManager.Instance.PlayerLogic.ExistBetterEquip(part) == hadStronger) return;
            if (hadStronger)
                RaiseChanged(holder => holder.OnLostStrongerPlayerEquipment(part));
            else
                RaiseChanged(holder => holder.OnGotStrongerPlayerEquipment(part));
        }

        public void ChangeRelics(RelicAttributeType type, short detaValue)
        {
            // Handed to the entity as given, with no event raised.
            _sharedPlayerEntity.ChangeRelics(type, detaValue);
        }
    }
}
