/*
 * Holds a player's whole state: identity and profile, money, inventories, the fighting lineup, the
 * generate-room contents, stage progress, skills, equipment per part, relic values, guild data,
 * and assorted counters and timestamps. The constructor is private, so outside code gets instances
 * from CreatePlayerEntityForNet, which creates every list, dictionary, inventory and attribute
 * object. The helper methods use these collections without null checks and depend on that setup.
 * Equality with another IBasePlayerEntity compares Id alone. Most members are plain get/set pairs;
 * the logic is in the slot, skill, equipment, relic, online-status and fight-point members.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class PlayerEntity : IEquatable<IBasePlayerEntity>, IBasePlayerEntity, IEntity, IPlayerEntity
    {
        /// <summary>
        /// Leaves every collection and inventory null; the helper methods below would throw on such
        /// an instance until the fields are assigned.
        /// </summary>
        private PlayerEntity()
        {
        }

        private bool _isClientEntity;

        public bool IsClientEntity
        {
            get { return _isClientEntity; }
        }

        /// <summary>
        /// The list order is the slot order. Index n is the slot that UpdateFightDaldedor replaces.
        /// </summary>
        private List<Guid> _fightDaldedors;

        public List<Guid> FightDaldedors
        {
            get { return _fightDaldedors; }
            set { _fightDaldedors = value; }
        }

        /// <summary>
        /// The slot must be below FightDaldedors.Count or RemoveAt throws. The entry is replaced in
        /// place, so the order of the other entries stays the same.
        /// </summary>
        public void UpdateFightDaldedor(byte slot, Guid newId)
        {
            // With [A, B, C] and slot 1, RemoveAt gives [A, C] and Insert gives [A, new, C]. If
            // slot equals Count, RemoveAt throws before Insert runs.
            FightDaldedors.RemoveAt(slot);
            FightDaldedors.Insert(slot, newId);
        }

        /// <summary>
        /// Appends at the end, so the new id takes slot Count - 1. Nothing checks whether the id is
        /// already in the lineup.
        /// </summary>
        public void AddFightDaldedor(Guid newId)
        {
            FightDaldedors.Add(newId);
        }

        private DaldedorInventoryEntity _daldedorInventoryEntity;

        public DaldedorInventoryEntity DaldedorInventoryEntity
        {
            get { return _daldedorInventoryEntity; }
            set { _daldedorInventoryEntity = value; }
        }

        private ItemInventoryEntity _itemInventory;

        public ItemInventoryEntity ItemInventory
        {
            get { return _itemInventory; }
            set { _itemInventory = value; }
        }

        private PlayerEquipmentInventoryEntity _playerEquipmentInventory;

        public PlayerEquipmentInventoryEntity PlayerEquipmentInventory
        {
            get { return _playerEquipmentInventory; }
            set { _playerEquipmentInventory = value; }
        }

        private ulong _gameMoney;

        public ulong GameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }

        private uint _realMoney;
        private uint _totalChargeRealMoneyAmount;

        public uint RealMoney
        {
            get { return _realMoney; }
            set { _realMoney = value; }
        }

        public uint TotalChargeRealMoneyAmount
        {
            get { return _totalChargeRealMoneyAmount; }
            set { _totalChargeRealMoneyAmount = value; }
        }

        private DateTime _createTime;

        public DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        private List<Guid> _blacklist;

        public List<Guid> Blacklist
        {
            get { return _blacklist; }
            set { _blacklist = value; }
        }


        /// <summary>
        /// Adds without checking for duplicates, so the same id can appear more than once.
        /// </summary>
        public void AddBlacklistPlayerId(Guid id)
        {
            Blacklist.Add(id);
        }

        /// <summary>
        /// Removes only the first matching entry. Returns false when the id is not in the list,
        /// leaving the list as it was.
        /// </summary>
        public bool DeleteBlacklistPlayerId(Guid id)
        {
            return Blacklist.Remove(id);
        }

        private uint _buyGenerateCount;

        public uint BuyGenerateCount
        {
            get { return _buyGenerateCount; }
            set { _buyGenerateCount = value; }
        }

        private uint _generateCount;

        public uint GenerateCount
        {
            get { return _generateCount; }
            set { _generateCount = value; }
        }

        private ulong _generateRoomId;

        public ulong GenerateRoomId
        {
            get { return _generateRoomId; }
            set { _generateRoomId = value; }
        }
        /// <summary>
        /// May hold the same id more than once, since AddDaldedor does not check.
        /// </summary>
        private List<Guid> _daldedorsInGenerateRoom;

        public List<Guid> DaldedorsInGenerateRoom
        {
            get { return _daldedorsInGenerateRoom; }
            set { _daldedorsInGenerateRoom = value; }
        }

        /// <summary>
        /// No duplicate check is made, and RemoveDaldedor takes out only the first copy.
        /// </summary>
        public void AddDaldedor(Guid daldedorId)
        {
            DaldedorsInGenerateRoom.Add(daldedorId);
        }

        /// <summary>
        /// Returns nothing, so removing an id that is not present does nothing and gives no signal.
        /// </summary>
        public void RemoveDaldedor(Guid daldedorId)
        {
            DaldedorsInGenerateRoom.Remove(daldedorId);
        }

        /// <summary>
        /// Empties the existing list rather than replacing it, so any caller holding this list
        /// reference sees it empty.
        /// </summary>
        public void ClearDaldedors()
        {
            DaldedorsInGenerateRoom.Clear();
        }

        /// <summary>
        /// The stage numbers and several counters below are bytes, so each holds 0 to 255.
        /// </summary>
        private byte _maxStageNum;

        public byte MaxStageNum
        {
            get { return _maxStageNum; }
            set { _maxStageNum = value; }
        }

        private byte _awardedStageNum;

        public byte AwardedStageNum
        {
            get { return _awardedStageNum; }
            set { _awardedStageNum = value; }
        }

        private byte _currentStageNum;

        public byte CurrentStageNum
        {
            get { return _currentStageNum; }
            set { _currentStageNum = value; }
        }

        private int _stageWinCount;

        public int StageWinCount
        {
            get { return _stageWinCount; }
            set { _stageWinCount = value; }
        }

        private int _stageLossCount;

        public int StageLossCount
        {
            get { return _stageLossCount; }
            set { _stageLossCount = value; }
        }

        private byte _unusedBuyFightWithStageBossCount;

        public byte UnusedBuyFightWithStageBossCount
        {
            get { return _unusedBuyFightWithStageBossCount; }
            set { _unusedBuyFightWithStageBossCount = value; }
        }

        private byte _onlineFightSellEquipmentSettings;

        public byte OnlineFightSellEquipmentSettings
        {
            get { return _onlineFightSellEquipmentSettings; }
            set { _onlineFightSellEquipmentSettings = value; }
        }

        private byte _fightWithBossCount;

        public byte FightWithBossCount
        {
            get { return _fightWithBossCount; }
            set { _fightWithBossCount = value; }
        }

        /// <summary>
        /// These timestamps stay at DateTime.MinValue after CreatePlayerEntityForNet until
        /// something assigns them.
        /// </summary>
        private DateTime _lastFightTime;

        public DateTime LastFightTime
        {
            get { return _lastFightTime; }
            set { _lastFightTime = value; }
        }

        private DateTime _lastUseQuickFightTime;

        public DateTime LastUseQuickFightTime
        {
            get { return _lastUseQuickFightTime; }
            set { _lastUseQuickFightTime = value; }
        }

        private DateTime _refreshGenerateTime;

        public DateTime RefreshGenerateTime
        {
            get { return _refreshGenerateTime; }
            set { _refreshGenerateTime = value; }
        }

        private DateTime _fightWithStageBossTime;

        public DateTime FightWithStageBossTime
        {
            get { return _fightWithStageBossTime; }
            set { _fightWithStageBossTime = value; }
        }

        private DaldedorAttribute _playerAttribute;

        public DaldedorAttribute PlayerAttribute
        {
            get { return _playerAttribute; }
            set { _playerAttribute = value; }
        }

        /// <summary>
        /// Writes into the existing PlayerAttribute object rather than replacing it, so every
        /// holder of that reference sees the new values, and PlayerAttribute must not be null. The
        /// parameter apdef is written to SpDef.
        /// </summary>
        public void SetPlayerAttribute(uint hp, uint attack, uint defense, uint spatk, uint apdef, uint speed,
                                       uint critical,
                                       uint avoidCritical)
        {
            PlayerAttribute.Hp = hp;
            PlayerAttribute.Attack = attack;
            PlayerAttribute.Defense = defense;
            PlayerAttribute.SpAtk = spatk;
            PlayerAttribute.SpDef = apdef;
            PlayerAttribute.Speed = speed;
            PlayerAttribute.Critical = critical;
            PlayerAttribute.AvoidCritical = avoidCritical;
        }

        /// <summary>
        /// Maps a skill template id to a byte level that AddOrUpdateSkill starts at 1 and raises by
        /// one on each call.
        /// </summary>
        private Dictionary<string, byte> _playerSkills;

        public Dictionary<string, byte> PlayerSkills
        {
            get { return _playerSkills; }
            set { _playerSkills = value; }
        }

        /// <summary>
        /// The first call for a template id stores 1, and each later call adds 1. The byte cast
        /// wraps, so a stored 255 becomes 0. A null templateId makes the dictionary throw
        /// ArgumentNullException.
        /// </summary>
        public void AddOrUpdateSkill(string templateId)
        {
            if (PlayerSkills.ContainsKey(templateId))
            {
                PlayerSkills[templateId] = (byte)(PlayerSkills[templateId] + 1);
            }
            else
            {
                PlayerSkills[templateId] = 1;
            }
        }

        /// <summary>
        /// Holds at most one equipment entity per part, because the part is the key.
        /// </summary>
        private Dictionary<PlayerEquipmentPart, PlayerEquipmentEntity> _playerEquipments;

        public Dictionary<PlayerEquipmentPart, PlayerEquipmentEntity> PlayerEquipments
        {
            get { return _playerEquipments; }
            set { _playerEquipments = value; }
        }

        /// <summary>
        /// Overwrites whatever the part held before. The cast throws InvalidCastException when the
        /// argument is some other IPlayerEquipmentEntity implementation. A null argument is stored
        /// as null, and GetPlayerEquiment then throws on that part when it reads Id.
        /// </summary>
        public void AddOrUpdatePlayerEquipments(PlayerEquipmentPart part, IPlayerEquipmentEntity equipment)
        {
            PlayerEquipments[part] = (PlayerEquipmentEntity)equipment;
        }

        public bool ContainsPlayerEquipment(PlayerEquipmentPart part)
        {
            return PlayerEquipments.ContainsKey(part);
        }

        /// <summary>
        /// Returns Guid.Empty for an empty part, so callers test the result against Guid.Empty
        /// instead of null.
        /// </summary>
        public Guid GetPlayerEquiment(PlayerEquipmentPart part)
        {
            if (PlayerEquipments.ContainsKey(part))
            {
                return PlayerEquipments[part].Id;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Returns false when the part has no equipment, so callers can tell a real removal from
        /// nothing to remove.
        /// </summary>
        public bool DeletePlayerEquipments(PlayerEquipmentPart part)
        {
            if (PlayerEquipments.ContainsKey(part))
            {
                PlayerEquipments.Remove(part);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps only relic types whose total is above zero; ChangeRelics drops any entry that
        /// falls to zero or below.
        /// </summary>
        private Dictionary<RelicAttributeType, short> _relics;

        public Dictionary<RelicAttributeType, short> Relics
        {
            get { return _relics; }
            set { _relics = value; }
        }

        /// <summary>
        /// Adds the delta to the current total, or starts the total at the delta for a new type. A
        /// type at 5 with delta -3 keeps 2; with delta -5 it reaches 0 and is removed. A new type
        /// with a negative delta is added and removed in the same call. The short cast wraps, so
        /// 32767 + 1 gives -32768, which is then removed.
        /// </summary>
        public void ChangeRelics(RelicAttributeType type, short detaValue)
        {
            if (Relics.ContainsKey(type))
            {
                Relics[type] = (short)(Relics[type] + detaValue);
            }
            else
            {
                Relics[type] = detaValue;
            }
            // Running this after either branch ensures no zero or negative total is left stored.
            if (Relics[type] <= 0)
                Relics.Remove(type);
        }

        private DateTime _lastGuildCheckInTime;

        public DateTime LastGuildCheckInTime
        {
            get { return _lastGuildCheckInTime; }
            set { _lastGuildCheckInTime = value; }
        }

        private byte _hasDonatedCountToday;

        public byte HasDonatedCountToday
        {
            get { return _hasDonatedCountToday; }
            set { _hasDonatedCountToday = value; }
        }

        private DateTime _lastDonationTime;

        public DateTime LastDonationTime
        {
            get { return _lastDonationTime; }
            set { _lastDonationTime = value; }
        }



        private bool _finishAwardProcess;

        public bool FinishAwardProcess
        {
            get { return _finishAwardProcess; }
            set { _finishAwardProcess = value; }
        }

        private byte _useQuickFightCount;

        public byte UseQuickFightCount
        {
            get { return _useQuickFightCount; }
            set { _useQuickFightCount = value; }
        }

        /// <summary>
        /// Builds a player whose collections, inventories and attribute object all exist and are
        /// empty. Id, names and other scalar fields keep their defaults (Guid.Empty, null, 0,
        /// false, DateTime.MinValue) until the caller sets them.
        /// </summary>
        public static PlayerEntity CreatePlayerEntityForNet()
        {
            var playerEntity = new PlayerEntity();
            playerEntity.FightDaldedors = new List<Guid>();
            playerEntity.Blacklist = new List<Guid>();
            playerEntity.DaldedorsInGenerateRoom = new List<Guid>();
            playerEntity.DaldedorInventoryEntity = DaldedorInventoryEntity.CreateDaldedorInventoryEntityForNet();
            playerEntity.ItemInventory = ItemInventoryEntity.CreateForNet();
            playerEntity.PlayerEquipmentInventory = PlayerEquipmentInventoryEntity.CreateForNet();
            playerEntity.PlayerSkills = new Dictionary<string, byte>();
            playerEntity.PlayerEquipments = new Dictionary<PlayerEquipmentPart, PlayerEquipmentEntity>();
            playerEntity.Relics = new Dictionary<RelicAttributeType, short>();
            playerEntity.PlayerAttribute = new DaldedorAttribute();
            return playerEntity;
        }

        #region IBasePlayerEntity Members

        /// <summary>
        /// Compares only Id and ignores every other field. object.Equals and GetHashCode are not
        /// overridden, so a List&lt;PlayerEntity&gt; search or a hashed collection using the
        /// default comparer still compares references.
        /// </summary>
        public bool Equals(IBasePlayerEntity other)
        {
            if (other == null)
                return false;
            return other.Id == Id;
        }

        private Guid _id;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _isMale;

        public bool IsMale
        {
            get { return _isMale; }
            set { _isMale = value; }
        }

        private string _templateId;

        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private byte _level;

        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        private uint _exp;

        public uint Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private byte _vipLevel;

        public byte VipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private string _avatarIconId;

        public string AvatarIconId
        {
            get { return _avatarIconId; }
            set { _avatarIconId = value; }
        }

        private DateTime _uploadAvatarTime;

        public DateTime UploadAvatarTime
        {
            get { return _uploadAvatarTime; }
            set { _uploadAvatarTime = value; }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private uint _fightPoint;

        public uint FightPoint
        {
            get { return _fightPoint; }
            set { _fightPoint = value; }
        }

        private uint _daldedorCount;

        public uint DaldedorCount
        {
            get { return _daldedorCount; }
            set { _daldedorCount = value; }
        }

        private uint _galleryDaldedorCount;

        public uint GalleryDaldedorCount
        {
            get { return _galleryDaldedorCount; }
            set { _galleryDaldedorCount = value; }
        }


        private int _arenaRank;

        public int ArenaRank
        {
            get { return _arenaRank; }
            set { _arenaRank = value; }
        }

        private DateTime _lastActiveTime;

        public DateTime LastActiveTime
        {
            get { return _lastActiveTime; }
            set { _lastActiveTime = value; }
        }


        /// <summary>
        /// Counts as online when no more than 5 minutes have passed since LastActiveTime,
        /// inclusive. With last activity at 10:00:00, a server time of 10:05:00 gives true and
        /// 10:05:01 gives false. A LastActiveTime later than serverTime gives a negative span,
        /// which also counts as online. Subtract ignores DateTime.Kind, so both values must come
        /// from the same clock basis.
        /// </summary>
        public bool IsOnline(DateTime serverTime)
        {
            return serverTime.Subtract(LastActiveTime).TotalMinutes <= 5;
        }

        private int _friendCount;

        public int FriendCount
        {
            get { return _friendCount; }
            set { _friendCount = value; }
        }

        private uint _playerFightPoint;

        public uint PlayerFightPoint
        {
            get { return _playerFightPoint; }
            set { _playerFightPoint = value; }
        }

        /// <summary>
        /// Computed on every read from the two stored parts; for example, 1000 + 250 gives 1250. In
        /// an unchecked context a sum above uint.MaxValue wraps.
        /// </summary>
        public uint TotalFightPoint
        {
            get { return FightPoint + PlayerFightPoint; }
        }

        /// <summary>
        /// Returns the same sum as TotalFightPoint. The setter discards the assigned value, so
        /// setting this property never changes what it returns.
        /// </summary>
        public uint MaxTotalFightPoint
        {
            get
            {
                return FightPoint + PlayerFightPoint;
            }
            set{}
        }

        private Guid _guildId;

        public Guid GuildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }

        private string _guildName;

        public string GuildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        private ulong _guildUlongId;
        public ulong GuildUlongId
        {
            get { return _guildUlongId; }
            set { _guildUlongId = value; }
        }

        private ulong _guildContribution;

        public ulong GuildContribution
        {
            get { return _guildContribution; }
            set { _guildContribution = value; }
        }

        private ulong _totalGuildContributionOfHistory;

        public ulong TotalGuildContributionOfHistory
        {
            get { return _totalGuildContributionOfHistory; }
            set { _totalGuildContributionOfHistory = value; }
        }

        private uint _num;
        public uint Num
        {
            get { return _num; }
            set { _num = value; }
        }

        #endregion
    }
}
