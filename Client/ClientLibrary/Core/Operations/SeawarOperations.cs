/*
 * Keeps the client's copy of sea-war state and exposes the requests that change it. Init loads
 * island data, cloud and area templates from TemplateManager and creates the dictionaries: private
 * islands and global islands keyed by map number, daldedor entities and battle reports keyed by
 * Guid. Init must run before any lookup or callback, because every dictionary is null until then.
 * Each public Co* coroutine starts a Network.SeaWar request, waits for it, logs a non-Ok code and
 * yields the GameErrorCode. The internal *Callback methods take the matching response objects,
 * merge them into the dictionaries and properties, and raise UIEventHolder refresh events.
 * Treasure and master times also drive timers registered with ServerTimerLogic, whose handlers
 * refresh the UI.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Config;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Utility;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArguments;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ClientLibrary.Core.Models.DataModel;
using Dalnolio.Daldedor.ClientLibrary.Core.Models.ListModel;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations {
    // <summary>
    // 海域攻略操作集
    // </summary>
    public class SeawarOperations : OperationsBase, IEntity, IIslandMap {

        #region 事件ID
        //** 宝藏事件开启唯一ID
        public Guid TreasureShowEventID = Guid.Empty;
        //** 宝藏事件开启后，结束唯一ID
        public Guid TreasureDigEventID = Guid.Empty;
        //** 大师事件开启唯一ID
        public Guid MasterShowEventID = Guid.Empty;
        #endregion

        #region 字段

        /// <summary>
        /// Island data templates loaded once in Init; GetAllIslandData hands out this same list and
        /// GetIslandDataTemplateBySn scans it in order.
        /// </summary>
        private List<IslandDataTemplate> _islandDataTemplateList;
        /// <summary>
        /// Area templates keyed by SerialNum, built in Init so that a later template with the same
        /// SerialNum replaces an earlier one.
        /// </summary>
        private Dictionary<byte, IslandAreaTemplate> _areaTemplateDict;
        /// <summary>
        /// Cloud templates loaded in Init and exposed unchanged through IslandClouds.
        /// </summary>
        private List<IslandCloudTemplate> _islandCloudTemplateList;

        #region island
        /// <summary>
        /// Private islands keyed by each entry's MapNumber. Entries are only added or replaced in
        /// this class and never removed, so an island missing from a response keeps its old value.
        /// </summary>
        private Dictionary<byte, PrivateIsland> _smallIslandDict;
        /// <summary>
        /// Global islands keyed by map number. GiveUpIslandCallback is the only method here that
        /// removes an entry, which happens when the returned entity has an empty Id.
        /// </summary>
        private Dictionary<byte, GlobalIslandEntity> _bigIslandDict;
        /// <summary>
        /// Daldedor entities seen on global islands, keyed by their Guid and merged from each
        /// response's AllDaldedorsInGlobalIsland. GetDaldedorByGuid reads from here.
        /// </summary>
        private Dictionary<Guid, DaldedorEntity> _seawarDaldedorsDict;
        /// <summary>
        /// One shared award record that each award callback overwrites. When HasAward is set to
        /// false, the other fields keep whatever the previous award wrote.
        /// </summary>
        private SeaWarAwards _seawarAwards;
        /// <summary>
        /// Last revenge-info response. It stays null until GetRevengeIslandInfoCallback stores one.
        /// </summary>
        private GetRevengeIslandInfoResponse _revengeInfo;
        /// <summary>
        /// Battle reports keyed by the Id of each global-island history entry, filled by
        /// GetSeawarDataCallback and GetChangedIslandCallback.
        /// </summary>
        private Dictionary<Guid, BattleReport> _battleReportDict;
        #endregion
        #endregion

        #region 属性

        /// <summary>
        /// Identity required by IEntity; nothing in this class assigns it.
        /// </summary>
        public Guid Id {
            get;
            set;
        }

        /// <summary>
        /// Always reports true; the setter discards the assigned value, so the flag cannot be
        /// changed.
        /// </summary>
        public bool IsClientEntity {
            get {
                return true;
            }
            set {
                
            }
        }

        public List<byte> InvadedTypes {
            get;
            set;
        }

        public Dictionary<byte, Guid> GlobalIslandWithMapNumber{
            get;
            set;
        }

        /// <summary>
        /// Set only from the full map response in GetSeawarDataCallback.
        /// </summary>
        public uint UnrewardGameMoney
        {
            get;
            set;
        }

        /// <summary>
        /// When the treasure appears. InitTreasureEvent treats CoreSetting.DefaultMaxTime as "no
        /// time set" and registers a timer only when the value is a real, future time.
        /// </summary>
        public DateTime TreasureShowTime
        {
            get;
            set;
        }

        /// <summary>
        /// When digging started, not when it ends. The end time is this value plus the treasure
        /// template's DiggingTimeInSecond, as InitTreasureEvent computes. DigTreasureCallback sets
        /// it to the local estimate of server time.
        /// </summary>
        public DateTime TreasureDiggingTime
        {
            get;
            set;
        }

        /// <summary>
        /// Map number of the treasure; 0 makes InitTreasureEvent skip all treasure timers.
        /// </summary>
        public byte TreasureMapNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Template id used to look up the IslandTreasureTemplate when computing the dig end time.
        /// </summary>
        public string TreasureId
        {
            get;
            set;
        }

        /// <summary>
        /// Time the master appears; CoreSetting.DefaultMaxTime means unset, as in InitMasterEvent.
        /// </summary>
        public DateTime MasterShowTime
        {
            get;
            set;
        }

        public DateTime RefreshTime
        {
            get;
            set;
        }

        /// <summary>
        /// Map number of the master; 0 makes InitMasterEvent register nothing.
        /// </summary>
        public byte MasterMapNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Template of the current master, replaced by FightWithMasterCallback when the response
        /// names a new monster.
        /// </summary>
        public string MasterTemplateId
        {
            get;
            set;
        }

        public DateTime MasterContentRefreshTime
        {
            get;
            set;
        }

        /// <summary>
        /// Current action points, overwritten from the map, fight, unlock-free and purchase
        /// responses; this class never computes recovery itself.
        /// </summary>
        public byte ActionPoint
        {
            get;
            set;
        }

        public byte VipBuyActionPointCount
        {
            get;
            set;
        }

        public DateTime ActionRecoveryTime
        {
            get;
            set;
        }

        public DateTime VipLastBuyTime
        {
            get;
            set;
        }

        /// <summary>
        /// Unlock progress as last reported by the map or unlock-area response.
        /// </summary>
        public byte UnlockId
        {
            get;
            set;
        }

        public DateTime FreeRefreshTime
        {
            get;
            set;
        }

        public List<IslandCloudTemplate> IslandClouds {
            get {
                return _islandCloudTemplateList;
            }
        }

        /// <summary>
        /// Returns the live dictionary, so callers that change it change this object's state. The
        /// setter ignores its value.
        /// </summary>
        public Dictionary<byte, PrivateIsland> PrivateIslands {
            get {
                return _smallIslandDict;
            }
            set {
                
            }
        }

        /// <summary>
        /// Live global-island dictionary; callers get the same instance the callbacks update.
        /// </summary>
        public Dictionary<byte, GlobalIslandEntity> BigIslands {
            get {
                return _bigIslandDict;
            }
        }

        public SeaWarAwards SeaWarAwards {
            get {
                return _seawarAwards;
            }
        }

        public GetRevengeIslandInfoResponse RevengeInfo {
            get {
                return _revengeInfo;
            }
        }

        public Dictionary<Guid, BattleReport> BattleReport  {
            get {
                return _battleReportDict;
            }
        }

        #endregion

        #region 初始化

        // <summary>
        // 初始化数据
        // </summary>
        internal override void Init ()
        {
            // Base initialisation runs first, before this class creates its own collections.
            base.Init();

            // ToList takes a snapshot of the cached templates, so later cache changes are not seen
            // here until Init runs again.
            _islandDataTemplateList = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<IslandDataTemplate>().ToList();
            _islandCloudTemplateList = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<IslandCloudTemplate>().ToList();
            // Every dictionary is created fresh here, so calling Init again drops all merged
            // island, daldedor and report state.
            _areaTemplateDict = new Dictionary<byte, IslandAreaTemplate>();
            _smallIslandDict = new Dictionary<byte, PrivateIsland>();
            _bigIslandDict = new Dictionary<byte, GlobalIslandEntity>();
            _seawarDaldedorsDict = new Dictionary<Guid, DaldedorEntity>();
            _seawarAwards = new SeaWarAwards();
            _battleReportDict = new Dictionary<Guid, BattleReport>();

            // Area templates are folded into a dictionary by SerialNum. For example, if two
            // templates both have SerialNum 3, the second one read ends up stored under key 3.
            var _templateList = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<IslandAreaTemplate>().ToList();
            for (int i = 0; i < _templateList.Count; i++)
            {
                var _sn = _templateList[i].SerialNum;
                if (_areaTemplateDict.ContainsKey(_sn))
                {
                    _areaTemplateDict[_sn] = _templateList[i];
                }
                else
                {
                    _areaTemplateDict.Add(_sn, _templateList[i]);
                }
            }
        }

        #endregion

        #region 网络请求

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public List<IslandDataTemplate> GetAllIslandData() {
            return _islandDataTemplateList;
        }

        /// <summary>
        /// Linear search that returns the first template whose Sn equals the int argument, or null
        /// when none matches or the list is empty.
        /// </summary>
        public IslandDataTemplate GetIslandDataTemplateBySn(int sn)
        {
            foreach (var i in _islandDataTemplateList)
            {
                if (i.Sn == sn)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a cached global island to its template through the island's TypeId. It returns null
        /// only when no island is held at that map number.
        /// </summary>
        public GlobalIslandTemplate GetBigIslandTemplateBySn(byte sn)
        {
            if (_bigIslandDict.ContainsKey(sn))
            {
                var typeId = _bigIslandDict[sn].TypeId;
                return SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<GlobalIslandTemplate>(typeId);
            }
            return null;
        }

        /// <summary>
        /// Reverse lookup from island Guid to map number, given as a decimal string; for example,
        /// an island stored under key 7 gives "7". The loop does not stop at a match, so if several
        /// entries share the Guid, the last one enumerated wins. It returns an empty string when
        /// none matches.
        /// </summary>
        public string GetBigIslandSnByGuid(Guid _gid) {
            string _sn = string.Empty;
            foreach (var item in _bigIslandDict) {
                if (item.Value.Id == _gid) _sn = item.Key.ToString();
            }
            return _sn;
        }

        /// <summary>
        /// Returns null for an unknown serial number instead of throwing.
        /// </summary>
        public IslandAreaTemplate GetIslandAreaTemplateBySn(byte sn) {
            if (_areaTemplateDict.ContainsKey(sn))
            {
                return _areaTemplateDict[sn];
            }
            return null;
        }

        /// <summary>
        /// Requests the full sea-war map. The Ok branch does nothing, because this method does not
        /// apply the response; state changes are made in GetSeawarDataCallback. The final yield
        /// hands the error code to whoever drives the enumerator.
        /// </summary>
        public IEnumerator CoGetSeawarData() {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoGetSeawarData ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoGetSeawarData: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Applies the full map response. The treasure fields are assigned before InitTreasureEvent
        /// and the master fields before InitMasterEvent, because those methods read the properties
        /// to decide which timers to register. This callback raises no UIEventHolder island events.
        /// </summary>
        internal void GetSeawarDataCallback (GetIslandMapResponse response) {
            this.TreasureShowTime = response.TreasureShowTime;
            this.TreasureDiggingTime = response.TreasureDiggingTime;
            this.TreasureMapNumber = response.TreasureMapNumber;
            this.TreasureId = response.TreasureId;
            InitTreasureEvent();

            this.MasterShowTime = response.MasterShowTime;
            this.RefreshTime = response.RefreshTime;
            this.MasterMapNumber = response.MasterMapNumber;
            this.MasterTemplateId = response.MasterTemplateId;
            this.MasterContentRefreshTime = response.MasterContentRefreshTime;
            InitMasterEvent();

            this.ActionPoint = response.ActionPoint;
            this.VipBuyActionPointCount = response.VipBuyActionPointCount;
            this.ActionRecoveryTime = response.ActionRecoveryTime;
            this.VipLastBuyTime = response.VipLastBuyTime;
            this.UnlockId = response.UnlockId;
            this.FreeRefreshTime = response.FreeRefreshTime;
            this.UnrewardGameMoney = response.UnrewardGameMoney;

            // Private islands are keyed by each entry's MapNumber, not by list position, so the
            // response list may come in any order.
            int i = 0;
            byte mapIndexSn;
            for (; i < response.ChangePrivateIslands.Count; i++)
            {
                mapIndexSn = response.ChangePrivateIslands[i].MapNumber;
                if (_smallIslandDict.ContainsKey(mapIndexSn))
                    _smallIslandDict[mapIndexSn] = response.ChangePrivateIslands[i];
                else
                    _smallIslandDict.Add(mapIndexSn, response.ChangePrivateIslands[i]);
            }

            // Global islands are upserted by map key; islands the response leaves out keep their
            // cached entries.
            foreach (KeyValuePair<byte, GlobalIslandEntity> kp in response.GlobalIslandEntities)
            {
                mapIndexSn = kp.Key;
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                    _bigIslandDict[mapIndexSn] = kp.Value;
                else
                    _bigIslandDict.Add(mapIndexSn, kp.Value);
            }

            Guid daldedorId;
            // Daldedor entities are upserted by Guid in the same way, so entries never leave this
            // dictionary.
            foreach (KeyValuePair<Guid, DaldedorEntity> kp in response.AllDaldedorsInGlobalIsland) {
                daldedorId = kp.Key;
                if (_seawarDaldedorsDict.ContainsKey(daldedorId))
                    _seawarDaldedorsDict[daldedorId] = kp.Value;
                else
                    _seawarDaldedorsDict.Add(daldedorId, kp.Value);
            }
                
            // Each history entry becomes or updates a BattleReport. An existing report keeps its
            // other fields; only BigIslandReport is set and IslandHistory is replaced.
            i = 0;
            for (; i < response.GlobalIslandHistories.Count; i++) {
                daldedorId = response.GlobalIslandHistories[i].Id;
                if (_battleReportDict.ContainsKey(daldedorId)) {
                    _battleReportDict[daldedorId].BigIslandReport = true;
                    _battleReportDict[daldedorId].IslandHistory = response.GlobalIslandHistories[i];
                } else {
                    BattleReport br = new BattleReport ();
                    br.BigIslandReport = true;
                    br.IslandHistory = response.GlobalIslandHistories[i];
                    _battleReportDict.Add (daldedorId, br);
                }
            }
        }

        /// <summary>
        /// Requests a refresh of the global islands; the result is applied in
        /// RefreshBigIslandCallback.
        /// </summary>
        public IEnumerator CoRefreshBigIsland() {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoRefreshBigIsland ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoRefreshBigIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Applies a global-island refresh: records the next free refresh time, then upserts
        /// islands and daldedors.
        /// </summary>
        internal void RefreshBigIslandCallback (GetGlobalIslandResponse response) {
            this.FreeRefreshTime = response.FreeRefreshTime;

            byte mapIndexSn;
            foreach (KeyValuePair<byte, GlobalIslandEntity> kp in response.GlobalIslandEntities) {
                mapIndexSn = kp.Key;
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                    _bigIslandDict[mapIndexSn] = kp.Value;
                else
                    _bigIslandDict.Add(mapIndexSn, kp.Value);

                // Raised per island right after its entry is stored, so a handler that reads
                // _bigIslandDict sees the new entity. Here true marks a global island, while
                // private-island updates pass false.
                UIEventHolder.OnIslandRefresh(true, mapIndexSn);
            }

            Guid daldedorId;
            foreach (KeyValuePair<Guid, DaldedorEntity> kp in response.AllDaldedorsInGlobalIsland) {
                daldedorId = kp.Key;
                if (_seawarDaldedorsDict.ContainsKey(daldedorId))
                    _seawarDaldedorsDict[daldedorId] = kp.Value;
                else
                    _seawarDaldedorsDict.Add(daldedorId, kp.Value);
            }

            // Deducts the refresh cost from the player's real money, passing the same response
            // amount for both amounts.
            Game.PlayerLogic.SharedPlayerOperator.UseRealMoney(response.UseRealMoney, response.UseRealMoney, RealMoneyChangeReasons.RefreshGlobalIsland);
        }

        /// <summary>
        /// Unlike the other request coroutines, this one neither logs nor yields the code. It
        /// passes the code to the callback, which runs for failure codes as well as Ok.
        /// </summary>
        public IEnumerator CoSendRobAndAttackIslandMsg(byte mapId, bool rob, List<Guid> daldedorIds, Action<GameErrorCode> callback)
        {
            var _coroutineResult = StartCoroutine<GameErrorCode>(Network.SeaWar.CoSendRobAndAttackIslandRequest(mapId, rob, daldedorIds));
            yield return _coroutineResult.ActualCoroutine;

            callback(_coroutineResult.ReturnValue);
        }

        /// <summary>
        /// Applies a rob or attack result on a global island: records the fight, adds experience
        /// (the level outputs are discarded), and processes the won items before any island state
        /// changes.
        /// </summary>
        public void RobAndAttackData(FightInGlobalIslandResponse response)
        {
            Game.FightLogic.FightIslandRecord(response.FightRecord, response.Items, response.AddExp);
            var exp = 0U;
            byte nextLevelExp = 0;
            var currentLevelExp = 0;

            Game.PlayerLogic.SharedPlayerOperator.IncreasePlayerExperince(response.AddExp, out exp, out nextLevelExp, out currentLevelExp);

            Game.BackpackLogic.ProcessAutoFightTrophy(response.Items, new AddPlayerEquipments());

            // Reads the island at this map number as held by SeaWarLogic before this method
            // updates _bigIslandDict below, so the Id used further down is the cached one.
            var globalIslandEntity = GameManager.Instance.SeaWarLogic.GetBigIslandBySn(response.MapNumber);

            // Only a won attack moves daldedors onto the island. Ids in the response that are not
            // in the player's inventory are skipped.
            if (response.IsAttack)
            {
                if (response.FightRecord.Win)
                {
                    foreach (var daldedorId in response.AllDaldedorsInGlobalIsland.Keys)
                    {
                        var isContainsKey = Client.CurrentPlayer.DaldedorInventory.Daldedors.ContainsKey(daldedorId);
                        if (isContainsKey)
                        {
                            Client.CurrentPlayer.DaldedorInventory.Daldedors[daldedorId].GlobalIslandId = globalIslandEntity.Id;
                        }
                    }
                }
            }

            //更新行动力及恢复时间
            this.ActionPoint = response.ActionPoint;
            // Action points and VIP purchase data are updated whether the fight was won or lost.
            // OnPowerRefresh fires after all four are assigned.
            this.VipBuyActionPointCount = response.VipBuyActionPointCount;
            this.ActionRecoveryTime = response.ActionRecoveryTime;
            this.VipLastBuyTime = response.VipLastBuyTime;
            UIEventHolder.OnPowerRefresh();
            // A win replaces the island only when the response carries an entity; a null entity
            // leaves the cached entry as it was.
            if (response.FightRecord.Win) {
                var mapIndexSn = response.MapNumber;
                var globalIslandEntitys = response.GlobalIslandEntity;
                if (globalIslandEntitys != null) {
                    if (_bigIslandDict.ContainsKey(mapIndexSn))
                        _bigIslandDict[mapIndexSn] = globalIslandEntitys;
                    else
                        _bigIslandDict.Add(mapIndexSn, globalIslandEntitys);
                }

                Guid daldedorId;
                foreach (KeyValuePair<Guid, DaldedorEntity> kp in response.AllDaldedorsInGlobalIsland) {
                    daldedorId = kp.Key;
                    if (_seawarDaldedorsDict.ContainsKey(daldedorId))
                        _seawarDaldedorsDict[daldedorId] = kp.Value;
                    else
                        _seawarDaldedorsDict.Add(daldedorId, kp.Value);
                }

                // Raised after both the island and daldedor updates, so handlers see the finished
                // state.
                UIEventHolder.OnIslandRefresh(true, mapIndexSn);
            }
        }

        /// <summary>
        /// Requests a fight for the private island at this serial number; the result is applied in
        /// AttackSmallIslandCallback.
        /// </summary>
        public IEnumerator CoAttackSmallIsland(byte sn) {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoAttackSmallIsland (sn));
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {
                
            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoAttackSmallIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Private-island fights report no items here, so an empty AddItems is recorded. Each
        /// changed private island is then upserted and announced with false.
        /// </summary>
        internal void AttackSmallIslandCallback (ReseizePrivateIslandResponse response) {
            //报告
            Game.FightLogic.FightIslandRecord(response.FightRecord, new AddItems(), response.AddExp);

            byte mapIndexSn;
            for (int i = 0; i < response.ChangePrivateIslands.Count; i++)
            {
                mapIndexSn = response.ChangePrivateIslands[i].MapNumber;
                if (_smallIslandDict.ContainsKey(mapIndexSn))
                    _smallIslandDict[mapIndexSn] = response.ChangePrivateIslands[i];
                else
                    _smallIslandDict.Add(mapIndexSn, response.ChangePrivateIslands[i]);

                UIEventHolder.OnIslandRefresh(false, mapIndexSn);
            }
        }

        /// <summary>
        /// Requests giving up the global island at this map number; the response is applied in
        /// GiveUpIslandCallback.
        /// </summary>
        public IEnumerator CoGiveUpIsland(byte value) {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoGiveUpIsland (value));
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {
                
            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoGiveUpIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Items are the only reward for giving up an island: experience and both currencies are
        /// set to zero when there is an award. With no items, only HasAward is cleared.
        /// </summary>
        internal void GiveUpIslandCallback(GiveUpGlobalIslandResponse response) {
            if (response.Items.Items.Count > 0) {
                _seawarAwards.HasAward = true;
                _seawarAwards.AddExp = 0;
                _seawarAwards.GameMoney = 0;
                _seawarAwards.Items = response.Items.Items;
                _seawarAwards.RealMoney = 0;

                Game.BackpackLogic.ProcessAutoFightTrophy(response.Items, new AddPlayerEquipments());
            } else {
                _seawarAwards.HasAward = false;
            }

            var mapIndexSn = response.MapNumber;
            var globalIslandEntity = response.GlobalIslandEntity;
            // The player's daldedors are released using the old cached entry's DaldedorIds. This
            // must happen before the entry is replaced or removed below, or the old list would be
            // lost.
            if (_bigIslandDict.ContainsKey(mapIndexSn))
            {
                foreach (var daldedorId in _bigIslandDict[mapIndexSn].DaldedorIds)
                {
                    var isContainsKey = Client.CurrentPlayer.DaldedorInventory.Daldedors.ContainsKey(daldedorId);
                    if (isContainsKey)
                        Client.CurrentPlayer.DaldedorInventory.Daldedors[daldedorId].GlobalIslandId = Guid.Empty;
                }
            }

            // An empty Id in the returned entity means the slot is now empty, so the map number is
            // removed; otherwise the entry is upserted.
            if (globalIslandEntity.Id == Guid.Empty)
            {
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                    _bigIslandDict.Remove(mapIndexSn);
            }
            else
            {
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                    _bigIslandDict[mapIndexSn] = globalIslandEntity;
                else
                    _bigIslandDict.Add(mapIndexSn, globalIslandEntity);
            }

            // The refresh is raised in both branches, even when no entry existed for this map
            // number.
            UIEventHolder.OnIslandRefresh(true, mapIndexSn);
        }

        /// <summary>
        /// Requests collecting the global island at this map number; the response is applied in
        /// CollectionIslandCallback.
        /// </summary>
        public IEnumerator CoCollectionIsland(byte value) {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoCollectionIsland (value));
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {
                
            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoCollectionIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// The award is handled as in GiveUpIslandCallback: items only, with the numeric fields
        /// zeroed.
        /// </summary>
        internal void CollectionIslandCallback(CollectionGlobalIslandResponse response) {
            if (response.Items.Items.Count > 0) {
                _seawarAwards.HasAward = true;
                _seawarAwards.AddExp = 0;
                _seawarAwards.GameMoney = 0;
                _seawarAwards.Items = response.Items.Items;
                _seawarAwards.RealMoney = 0;

                Game.BackpackLogic.ProcessAutoFightTrophy(response.Items, new AddPlayerEquipments());
            } else {
                _seawarAwards.HasAward = false;
            }

            // When the returned entity has an empty Id, nothing on the map changes and no refresh
            // event is raised; only the award above is applied.
            if (response.GlobalIslandEntity.Id != Guid.Empty)
            {
                var mapIndexSn = response.MapNumber;
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                {
                    //设置返回岛屿中交战精灵的归属
                    foreach (var daldedorId in _bigIslandDict[mapIndexSn].DaldedorIds)
                    {
                        var isContainsKey = Client.CurrentPlayer.DaldedorInventory.Daldedors.ContainsKey(daldedorId);
                        if (isContainsKey)
                            Client.CurrentPlayer.DaldedorInventory.Daldedors[daldedorId].GlobalIslandId = Guid.Empty;
                    }

                    // Assigned only after the loop, because the loop reads the old entry's
                    // DaldedorIds.
                    _bigIslandDict[mapIndexSn] = response.GlobalIslandEntity;
                }
                else
                    _bigIslandDict.Add(mapIndexSn, response.GlobalIslandEntity);

                UIEventHolder.OnIslandRefresh(true, mapIndexSn);
            }
        }

        /// <summary>
        /// Requests unlocking the next sea area; UnlockAreaCallback applies the result.
        /// </summary>
        public IEnumerator CoUnlockArea() {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoUnlockArea ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoUnlockArea: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Applies an area unlock. The treasure fields are reloaded before InitTreasureEvent, then
        /// the game-money cost is deducted locally. For example, 1000 money with UseGameMoney 300
        /// leaves 700.
        /// </summary>
        internal void UnlockAreaCallback(UnlockIslandMapResponse response) {
            this.UnlockId = response.UnlockId;

            this.TreasureShowTime = response.TreasureShowTime;
            this.TreasureDiggingTime = response.TreasureDiggingTime;
            this.TreasureMapNumber = response.TreasureMapNumber;
            this.TreasureId = response.TreasureId;
            InitTreasureEvent();
            UIEventHolder.OnTreasureRefresh();

            ulong _money = Client.CurrentPlayer.GameMoney;
            _money = _money - response.UseGameMoney;
            Client.CurrentPlayer.GameMoney = _money;

            int i = 0;
            byte mapIndexSn;
            // Newly revealed private islands are upserted with a false (private) refresh per
            // island, and the global islands after them with true.
            for (; i < response.ChangePrivateIslands.Count; i++)
            {
                mapIndexSn = response.ChangePrivateIslands[i].MapNumber;
                if (_smallIslandDict.ContainsKey(mapIndexSn))
                    _smallIslandDict[mapIndexSn] = response.ChangePrivateIslands[i];
                else
                    _smallIslandDict.Add(mapIndexSn, response.ChangePrivateIslands[i]);

                UIEventHolder.OnIslandRefresh(false, mapIndexSn);
            }

            foreach (KeyValuePair<byte, GlobalIslandEntity> kp in response.GlobalIslandEntities)
            {
                mapIndexSn = kp.Key;
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                    _bigIslandDict[mapIndexSn] = kp.Value;
                else
                    _bigIslandDict.Add(mapIndexSn, kp.Value);

                UIEventHolder.OnIslandRefresh(true, mapIndexSn);
            }

            Guid daldedorId;
            // Daldedor entities are merged without raising any event.
            foreach (KeyValuePair<Guid, DaldedorEntity> kp in response.AllDaldedorsInGlobalIsland) {
                daldedorId = kp.Key;
                if (_seawarDaldedorsDict.ContainsKey(daldedorId))
                    _seawarDaldedorsDict[daldedorId] = kp.Value;
                else
                    _seawarDaldedorsDict.Add(daldedorId, kp.Value);
            }
        }

        /// <summary>
        /// Requests digging the current treasure; DigTreasureCallback applies the result.
        /// </summary>
        public IEnumerator CoDigTreasure() {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoDigTreasure ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok)
            {
                
            }
            else
            {
                DebugLog.LogDebug(string.Format("[Debug] CoDigTreasure: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// The dig start is set from the locally computed server time, not from the response. This
        /// method does not call InitTreasureEvent, so it registers no dig-end timer itself.
        /// </summary>
        internal void DigTreasureCallback()
        {
            this.TreasureDiggingTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();

            UIEventHolder.OnTreasureRefresh();
        }

        /// <summary>
        /// Requests claiming the treasure reward; GetAwardFromTreasureCallback applies it.
        /// </summary>
        public IEnumerator CoGetAwardFromTreasure() {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoGetAwardFromTreasure ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoGetAwardFromTreasure: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Replaces the treasure fields with the next treasure from the response and registers its
        /// timers before any reward is applied.
        /// </summary>
        internal void GetAwardFromTreasureCallback(GetAwardFromIslandTreasureResponse response)
        {
            this.TreasureShowTime = response.TreasureShowTime;
            this.TreasureDiggingTime = response.TreasureDiggingTime;
            this.TreasureMapNumber = response.TreasureMapNumber;
            this.TreasureId = response.TreasureId;
            InitTreasureEvent();

            UIEventHolder.OnTreasureRefresh();

            // Any one reward kind is enough to count as an award. For example, AddGameMoney 50
            // with no real money and no items still sets HasAward, adds 50 game money, and calls
            // IncreaseRealMoney with 0.
            if (response.AddGameMoney > 0 || response.AddRealMoney > 0 || response.AddItems.Items.Count > 0) {
                _seawarAwards.HasAward = true;
                _seawarAwards.AddExp = 0;
                _seawarAwards.GameMoney = response.AddGameMoney;
                _seawarAwards.Items = response.AddItems.Items;
                _seawarAwards.RealMoney = response.AddRealMoney;

                ulong _money = Client.CurrentPlayer.GameMoney;
                _money = _money + response.AddGameMoney;
                Client.CurrentPlayer.GameMoney = _money;

                Game.PlayerLogic.SharedPlayerOperator.IncreaseRealMoney(response.AddRealMoney, response.AddRealMoney, RealMoneyChangeReasons.IslandTreasure);

                Game.BackpackLogic.ProcessAutoFightTrophy(response.AddItems, new AddPlayerEquipments());
            } else {
                _seawarAwards.HasAward = false;
            }
        }

        /// <summary>
        /// Requests current master information; GetMasterInfoCallback applies it.
        /// </summary>
        public IEnumerator CoGetMasterInfo() {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoGetMasterInfo ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoGetMasterInfo: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Updates four master fields only. It leaves MasterContentRefreshTime unchanged, registers
        /// no timer and raises no event.
        /// </summary>
        internal void GetMasterInfoCallback (RefreshMasterResponse response) {
            this.MasterShowTime = response.MasterShowTime;
            this.RefreshTime = response.RefreshTime;
            this.MasterMapNumber = response.MasterMapNumber;
            this.MasterTemplateId = response.MasterTemplateId;
        }

        /// <summary>
        /// Requests a fight with the current master; FightWithMasterCallback applies the result.
        /// </summary>
        public IEnumerator CoFightWithMaster () {
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoFightWithMaster ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoFightWithMaster: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Records the fight with its items, experience and both currencies. An empty NewMonsterId
        /// keeps the current MasterTemplateId; OnMasterRefresh is raised either way.
        /// </summary>
        internal void FightWithMasterCallback (FightWithMasterResponse response) {
            //报告
            Game.FightLogic.FightIslandRecord(response.FightRecord, response.AddItems, response.AddExp, response.AddRealMoney, response.AddGameMoney);

            if (!string.IsNullOrEmpty(response.NewMonsterId))
            {
                //设置为下一关
                this.MasterTemplateId = response.NewMonsterId;
            }

            //打败大师的处理
            UIEventHolder.OnMasterRefresh();
        }

        //捡取无人岛归属权
        public IEnumerator CoCollectPrivateIsland () {
            // Starts the request and yields its code as the other request coroutines do;
            // CollectPrivateIslandCallback applies the amount.
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoCollectPrivateIsland ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoCollectPrivateIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Number is the collected game money, and 0 means nothing was collected. Items is set to a
        /// new empty dictionary so the award shows no items left from an earlier award.
        /// </summary>
        internal void CollectPrivateIslandCallback (SimpleUInt32Response response) {
            if (response.Number != 0) {
                _seawarAwards.HasAward = true;
                _seawarAwards.AddExp = 0;
                _seawarAwards.GameMoney = response.Number;
                _seawarAwards.Items = new Dictionary<string, int>();
                _seawarAwards.RealMoney = 0;

                //add money
                ulong _money = Client.CurrentPlayer.GameMoney;
                _money = _money + response.Number;
                Client.CurrentPlayer.GameMoney = _money;
            } else {
                _seawarAwards.HasAward = false;
            }
        }

        //购买海域行动力
        public IEnumerator CoBuyIslandAction () {
            // Starts the purchase request; the cost and new action values are applied in
            // BuyIslandActionCallback.
            var _coroutineResult = StartCoroutine<GameErrorCode> (Network.SeaWar.CoBuyIslandAction ());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoBuyIslandAction: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Deducts the real-money cost, then copies the action point and VIP purchase values from
        /// the response. No OnPowerRefresh is raised here.
        /// </summary>
        internal void BuyIslandActionCallback (BuyIslandActionResponse response) {
            Game.PlayerLogic.SharedPlayerOperator.UseRealMoney(response.UsedRealMoney, response.UsedRealMoney, RealMoneyChangeReasons.BuyIslandAction);

            this.ActionPoint = response.ActionPoint;
            this.VipBuyActionPointCount = response.VipBuyActionPointCount;
            this.ActionRecoveryTime = response.ActionRecoveryTime;
            this.VipLastBuyTime = response.VipLastBuyTime;
        }

        //获取当前需要复仇的岛屿信息
        public IEnumerator CoGetRevengeIslandInfo(Guid id) {
            // Requests revenge information for the given id; the callback stores the whole
            // response.
            var _coroutineResult = StartCoroutine<GameErrorCode>(Network.SeaWar.CoGetRevengeIslandInfo(id));
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {
            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoGetRevengeIslandInfo: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        internal void GetRevengeIslandInfoCallback(GetRevengeIslandInfoResponse response) {
            // The response object itself is kept and returned as-is by RevengeInfo.
            _revengeInfo = response;
        }

        //复仇失去的岛屿
        public IEnumerator CoRevengeIsland(Guid hid, Guid islandId, List<Guid> daldedorIds, Action<GameErrorCode> callback) {
            // The code is yielded before the callback runs, so the callback executes only if the
            // caller advances the enumerator once more after reading the result.
            var _coroutineResult = StartCoroutine<GameErrorCode>(Network.SeaWar.CoRevengeIsland(hid, islandId, daldedorIds));
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {

            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoRevengeIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;

            callback(_coroutineResult.ReturnValue);
        }

        /// <summary>
        /// Requests the global islands that changed; GetChangedIslandCallback merges them.
        /// </summary>
        public IEnumerator CoGetChangedIsland() {
            var _coroutineResult = StartCoroutine<GameErrorCode>(Network.SeaWar.CoGetChangedIsland());
            yield return _coroutineResult.ActualCoroutine;

            if (_coroutineResult.ReturnValue == GameErrorCode.Ok) {
            }
            else {
                DebugLog.LogDebug(string.Format("[Debug] CoGetChangedIsland: {0}", _coroutineResult.ReturnValue));
            }

            yield return _coroutineResult.ReturnValue;
        }

        /// <summary>
        /// Merges changed global islands as GetSeawarDataCallback does, but raises a true refresh
        /// per island. It does not touch private islands or the timer fields.
        /// </summary>
        internal void GetChangedIslandCallback(GetChangeGlobalIslandResponse response)
        {
            byte mapIndexSn;
            foreach (KeyValuePair<byte, GlobalIslandEntity> kp in response.GlobalIslandEntities)
            {
                mapIndexSn = kp.Key;
                if (_bigIslandDict.ContainsKey(mapIndexSn))
                    _bigIslandDict[mapIndexSn] = kp.Value;
                else
                    _bigIslandDict.Add(mapIndexSn, kp.Value);

                UIEventHolder.OnIslandRefresh(true, mapIndexSn);
            }

            Guid daldedorId;
            foreach (KeyValuePair<Guid, DaldedorEntity> kp in response.AllDaldedorsInGlobalIsland) {
                daldedorId = kp.Key;
                if (_seawarDaldedorsDict.ContainsKey(daldedorId))
                    _seawarDaldedorsDict[daldedorId] = kp.Value;
                else
                    _seawarDaldedorsDict.Add(daldedorId, kp.Value);
            }

            // History entries are folded into battle reports exactly as in GetSeawarDataCallback.
            int i = 0;
            for (; i < response.GlobalIslandHistories.Count; i++) {
                daldedorId = response.GlobalIslandHistories[i].Id;
                if (_battleReportDict.ContainsKey(daldedorId)) {
                    _battleReportDict[daldedorId].BigIslandReport = true;
                    _battleReportDict[daldedorId].IslandHistory = response.GlobalIslandHistories[i];
                } else {
                    BattleReport br = new BattleReport ();
                    br.BigIslandReport = true;
                    br.IslandHistory = response.GlobalIslandHistories[i];
                    _battleReportDict.Add (daldedorId, br);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns null and writes a debug log when no private island is held at that map number.
        /// </summary>
        public PrivateIsland GetSmallIslandBySn(byte sn)
        {
            if (_smallIslandDict.ContainsKey(sn))
                return _smallIslandDict[sn];
            else
            {
                DebugLog.LogDebug(string.Format("[Not Find] GetSmallIslandBySn: {0}", sn));
                return null;
            }
        }

        /// <summary>
        /// Same lookup and logging for global islands; RobAndAttackData reaches this through
        /// SeaWarLogic.
        /// </summary>
        public GlobalIslandEntity GetBigIslandBySn(byte sn)
        {
            if (_bigIslandDict.ContainsKey(sn))
                return _bigIslandDict[sn];
            else
            {
                DebugLog.LogDebug(string.Format("[Not Find] GetBigIslandBySn: {0}", sn));
                return null;
            }
        }

        /// <summary>
        /// Returns null and logs when the Guid has not arrived in any merged response.
        /// </summary>
        public DaldedorEntity GetDaldedorByGuid(Guid guid)
        {
            if (_seawarDaldedorsDict.ContainsKey(guid))
                return _seawarDaldedorsDict[guid];
            else
            {
                DebugLog.LogDebug(string.Format("[Not Find] GetDaldedorByGuid: {0}", guid));
                return null;
            }
        }

        /// <summary>
        /// Clears GlobalIslandId for each listed daldedor the player owns, skips ids not in the
        /// inventory, and leaves _seawarDaldedorsDict unchanged.
        /// </summary>
        public void UpdateSeawarDaldedors(List<Guid> daldedors)
        {
            foreach (var daldedor in daldedors)
            {
                var isContain = Client.CurrentPlayer.DaldedorInventory.Daldedors.ContainsKey(daldedor);
                if (isContain)
                    Client.CurrentPlayer.DaldedorInventory.Daldedors[daldedor].GlobalIslandId = Guid.Empty;
            }
        }

        #region Other Functions

        /// <summary>
        /// Server time is read once, so both checks compare against the same moment. With map
        /// number 0, no treasure timer is registered at all.
        /// </summary>
        private void InitTreasureEvent()
        {
            DateTime serverTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
            if (this.TreasureMapNumber != 0)
            {
                // The show timer is only registered for a real, future show time; a show time
                // already past gets no timer.
                if (this.TreasureShowTime != CoreSetting.DefaultMaxTime && this.TreasureShowTime > serverTime)
                {
                    TreasureShowEventID = GameManager.Instance.ServerTimerLogic.RegisterServerTimerEvent(TreasureShowTime, new TimeSpan(1, 0, 0, 0), this.WhenTreasureShowed);
                }
                if (this.TreasureDiggingTime != CoreSetting.DefaultMaxTime)
                {
                    // The dig end time comes from the treasure template. For example, a dig
                    // started at 12:00:00 with DiggingTimeInSecond 300 ends at 12:05:00, and the
                    // timer is registered only if that is still ahead of server time.
                    IslandTreasureTemplate _template = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<IslandTreasureTemplate>(this.TreasureId);
                    DateTime digEndTime = this.TreasureDiggingTime;
                    digEndTime = digEndTime.AddSeconds(_template.DiggingTimeInSecond);
                    if (digEndTime > serverTime)
                    {
                        TreasureDigEventID = GameManager.Instance.ServerTimerLogic.RegisterServerTimerEvent(digEndTime, new TimeSpan(1, 0, 0, 0), this.WhenTreasureAwarded);
                    }
                } 
            }
        }

        /// <summary>
        /// Cancels its own registration by the stored id and resets the id to Guid.Empty before
        /// refreshing the treasure UI.
        /// </summary>
        private void WhenTreasureShowed()
        {
            //clear event
            GameManager.Instance.ServerTimerLogic.CancelEvent(TreasureShowEventID);
            TreasureShowEventID = Guid.Empty;

            //refresh UI
            UIEventHolder.OnTreasureRefresh();
        }

        /// <summary>
        /// Same cleanup for the dig-end timer, followed by a treasure UI refresh.
        /// </summary>
        private void WhenTreasureAwarded()
        {
            //clear event
            GameManager.Instance.ServerTimerLogic.CancelEvent(TreasureDigEventID);
            TreasureDigEventID = Guid.Empty;

            //refresh UI
            UIEventHolder.OnTreasureRefresh();
        }

        /// <summary>
        /// Only the master's show time gets a timer, and only when the map number is non-zero and
        /// the time is set and still in the future.
        /// </summary>
        private void InitMasterEvent()
        {
            DateTime serverTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
            if (this.MasterMapNumber != 0)
            {
                if (this.MasterShowTime != CoreSetting.DefaultMaxTime && this.MasterShowTime > serverTime)
                {
                    MasterShowEventID = GameManager.Instance.ServerTimerLogic.RegisterServerTimerEvent(MasterShowTime, new TimeSpan(2, 0, 0, 0), this.WhenMasterShowed);
                }
            }
        }

        /// <summary>
        /// After cancelling its own timer, it starts CoGetMasterInfo without waiting on it, so
        /// OnMasterRefresh fires before the new master info has arrived.
        /// </summary>
        private void WhenMasterShowed()
        {
            //clear event
            GameManager.Instance.ServerTimerLogic.CancelEvent(MasterShowEventID);
            MasterShowEventID = Guid.Empty;

            //refresh info
            StartCoroutine<GameErrorCode>(CoGetMasterInfo());

            //refresh UI
            UIEventHolder.OnMasterRefresh();
        }

        #endregion
    }
}
