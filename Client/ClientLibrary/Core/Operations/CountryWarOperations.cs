/*
 * Client-side state and requests for a two-side territory war. Init loads the rank, personal
 * award, guild award and zone templates into dictionaries. The public Co* coroutines send a
 * request through Network.CountryWar, wait for it, log a non-Ok GameErrorCode and yield that code
 * as their last value. The matching internal *Callback methods take the server's response and
 * rebuild shared state: the district map in DistrictInfoDictionary, the player's Warrior in
 * MyWarriorInfo, the monster and enemy lists, the history and the rankings. The attack coroutines
 * store the target district, monster id and follow-up action in fields that the attack callbacks
 * read later, so each callback expects its own Co* call to have run first. The rest turns
 * templates and enum values into display strings wrapped in bracketed color tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Utilities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class CountryWarOperations : OperationsBase
    {
        #region Object initialization

        /// <summary>
        /// Chooses which award column GetAwardItemList reads from a template: FullWin reads
        /// PerfectVictoryAwards, Win reads VictoryAwards, Draw reads TieAwards, Fail reads
        /// LoseAwards and FullFail reads CrashLoseAwards.
        /// </summary>
        public enum WinAwardFlag : byte
        {
            FullWin,
            Win,
            Draw,
            Fail,
            FullFail
        }

        /// <summary>
        /// Hex color codes that GetColorForceNameByForceType and GetColorStrByForceType put between
        /// "[" and "]" to open a colored span, which "[-]" later closes.
        /// </summary>
        private const string Red16BitColor = "ff8400";
        private const string Blue16BitColor = "00A0ff";

        public const int TutorialNine = 9;

        #region Members

        /// <summary>
        /// Keyed by FightPointLowerLimit, so every rank template must have a distinct lower limit;
        /// a repeated key makes ToDictionary throw ArgumentException inside Init.
        /// </summary>
        private Dictionary<int, WarMilitaryRankTemplate> _warMilitaryRankTemplateDict;
        /// <summary>
        /// Personal award templates keyed by Id. GetAwardRankStr treats the entry that Values
        /// enumerates last as the open-ended bottom bracket, so the enumeration order of this
        /// dictionary shapes the labels.
        /// </summary>
        private Dictionary<string, WarAwardTemplate> _warAwardTemplateDict;
        private Dictionary<string, WarGuildAwardTemplate> _warGuildAwardTemplateDict;
        /// <summary>
        /// Keyed by SerialNumber. GetWarInfoCallback indexes it with the zone ids the server lists
        /// for the enemy side, so those ids are read as serial numbers.
        /// </summary>
        private Dictionary<int, WarZoneTemplate> _warZoneTemplateDict;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the dictionary instance itself, not a copy, and is null until Init has run.
        /// </summary>
        public Dictionary<int, WarZoneTemplate> WarZoneTemplateDict
        {
            get { return _warZoneTemplateDict; }
        }

        #endregion

        #endregion Object initialization

        #region Methods

        /// <summary>
        /// 初始化本类
        /// </summary>
        internal override void Init()
        {
            // The base setup runs before the template caches are read.
            base.Init();

            // Every template dictionary is built fresh on each Init call, so a second Init
            // replaces the earlier instances instead of merging into them.
            _warMilitaryRankTemplateDict =
                TemplateManager.Instance.FindTemplateFromCache<WarMilitaryRankTemplate>()
                    .ToDictionary(template => template.FightPointLowerLimit, template => template);

            _warAwardTemplateDict =
                TemplateManager.Instance.FindTemplateFromCache<WarAwardTemplate>()
                    .ToDictionary(template => template.Id, template => template);

            _warGuildAwardTemplateDict = TemplateManager.Instance.FindTemplateFromCache<WarGuildAwardTemplate>()
                .ToDictionary(template => template.Id, template => template);

            // Each zone template keeps its AdjoinZones list. The Voting branch of
            // GetWarInfoCallback walks that list to find enemy districts that border the attacker.
            _warZoneTemplateDict = TemplateManager.Instance.FindTemplateFromCache<WarZoneTemplate>()
                .ToDictionary(template => template.SerialNumber, template => template);

            // Starting with empty lists lets ranking views read TopPlayers and TopGuilds before
            // the first ranking response arrives, with no null check; the ranking callbacks later
            // replace these lists with the ones from the response.
            TopPlayers = new List<WarRankInfo>();
            TopGuilds = new List<WarGuildRankInfo>();
        }

        public event Action MyWarriorInfoRemainFightWithEnemyCountChanged;

        public void OnMyWarriorInfoRemainFightWithEnemyCountChanged()
        {
            // The null test skips the call when no handler is subscribed. Invoking an event with
            // no subscribers would throw NullReferenceException. The other On* raisers below
            // follow the same pattern.
            if (MyWarriorInfoRemainFightWithEnemyCountChanged != null)
            {
                MyWarriorInfoRemainFightWithEnemyCountChanged();
            }
        }

        /// <summary>
        /// Both attack callbacks raise this after they write the new WarPoint and the district's
        /// ArmyPoint, so handlers read the updated numbers.
        /// </summary>
        public event Action WarPointChanged;

        public void OnWarPointChanged()
        {
            if (WarPointChanged != null)
            {
                WarPointChanged();
            }
        }

        /// <summary>
        /// Raised by CheckDistrictArmyPointFull when the player's side has reached the district's
        /// Point target.
        /// </summary>
        public event Action CloseAllCountryWarChildPanelAndRefreshMap;

        public void OnCloseAllCountryWarChildPanelAndRefreshMap()
        {
            if (CloseAllCountryWarChildPanelAndRefreshMap != null)
            {
                CloseAllCountryWarChildPanelAndRefreshMap();
            }
        }

        #region 进攻以后统计击杀敌方上线次数

        /// <summary>
        /// Raised by AttackEnemyCallback right after the per-district fight counter goes up, and
        /// before the fight award threshold is checked.
        /// </summary>
        public event Action MyWarriorInfoFightAwardConditionsChanged;

        public void OnMyWarriorInfoFightAwardConditionsChanged()
        {
            if (MyWarriorInfoFightAwardConditionsChanged != null)
            {
                MyWarriorInfoFightAwardConditionsChanged();
            }
        }

        #endregion

        #region 自己的军力

        /// <summary>
        /// Set only by GetWarInfoCallback, and only when the response carries a warrior entity.
        /// Many methods below dereference it without a null check, so a successful war info request
        /// must come first.
        /// </summary>
        public Warrior MyWarriorInfo { get; private set; }

        /// <summary>
        /// The side that attacks in the current war, copied from the war entity. The Voting branch
        /// of GetWarInfoCallback takes the other side as the enemy.
        /// </summary>
        public ForceType AttackerType { get; private set; }

        #endregion

        #region 赛事信息

        /// <summary>
        /// 赛事流程类型
        /// </summary>
        public WarStateType WarStateType { get; private set; }

        /// <summary>
        /// 届数
        /// </summary>
        public int WarNumber { get; private set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// 投票开始时间
        /// </summary>
        public DateTime StartVoteTime { get; private set; }

        /// <summary>
        /// 战斗开始时间
        /// </summary>
        public DateTime StartFightTime { get; private set; }

        /// <summary>
        /// 战斗计算时间
        /// </summary>
        public DateTime StartCalculateFightTime { get; private set; }

        /// <summary>
        /// Returns StartFightTime plus WarFightSeconds. If that moment is already past, it returns
        /// a fresh window counted from the current server time. Example: start 10:00, 3600 seconds,
        /// server time 11:30 gives 12:30 instead of 11:00.
        /// </summary>
        public DateTime GetDistrictFightEndTime()
        {
            // Building the copy from Ticks gives DateTimeKind.Unspecified. The comparison below
            // uses ticks only and ignores Kind.
            var fightEndTime = new DateTime(StartFightTime.Ticks);
            fightEndTime = fightEndTime.AddSeconds(OperatorBase.CoreSetting.WarFightSeconds);

            var currentServerTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
            // The test uses <=, so an end time equal to the current server time also moves to a
            // new window.
            if (fightEndTime <= currentServerTime)
            {
                fightEndTime = currentServerTime.AddSeconds(OperatorBase.CoreSetting.WarFightSeconds);
            }
            return fightEndTime;
        }

        /// <summary>
        /// Same rule as GetDistrictFightEndTime, but based on StartVoteTime and VoteSeconds. The
        /// local variable keeps the name fightEndTime, yet it holds the voting end.
        /// </summary>
        public DateTime GetDistrictVotingEndTime()
        {
            var fightEndTime = new DateTime(StartVoteTime.Ticks);
            fightEndTime = fightEndTime.AddSeconds(OperatorBase.CoreSetting.VoteSeconds);

            var currentServerTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
            if (fightEndTime <= currentServerTime)
            {
                fightEndTime = currentServerTime.AddSeconds(OperatorBase.CoreSetting.VoteSeconds);
            }
            return fightEndTime;
        }

        /// <summary>
        /// Same rule as the fight and vote end times, but based on StartCalculateFightTime and
        /// CalculatingFightSeconds.
        /// </summary>
        public DateTime GetDistrictCalculateEndTime()
        {
            var districtCalculateEndTime = new DateTime(StartCalculateFightTime.Ticks);
            districtCalculateEndTime = districtCalculateEndTime.AddSeconds(OperatorBase.CoreSetting.CalculatingFightSeconds);

            var currentServerTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
            if (districtCalculateEndTime <= currentServerTime)
            {
                districtCalculateEndTime = currentServerTime.AddSeconds(OperatorBase.CoreSetting.CalculatingFightSeconds);
            }
            return districtCalculateEndTime;
        }

        #endregion

        #region 阵营大地图信息

        /// <summary>
        /// Keyed by DistrictId. GetWarInfoCallback rebuilds it from scratch. It is null before the
        /// first war info response, and GetWarZoneInfoCallback, the vote logic and GetDistrictNum
        /// all index or enumerate it directly.
        /// </summary>
        public Dictionary<int, DistrictInfo> DistrictInfoDictionary { get; private set; }
        #endregion

        #region 是否选阵营&选择的阵营

        /// <summary>
        /// Set to true when SelectPlayerCallback sees ForceType.None, and cleared after
        /// CoSelectForce succeeds.
        /// </summary>
        public bool IsOpenSelectForce { get; internal set; }

        /// <summary>
        /// Replaced as a whole by GetSelectForceInfoCallback or SelectPlayerCallback.
        /// </summary>
        public Dictionary<ForceType, ForceSelectType> SelectForceInfo { get; internal set; }

        /// <summary>
        /// 获取是否选阵营 && 选择的阵营
        /// </summary>
        /// <returns>是否成功</returns>
        public IEnumerator CoGetSelectForceInfo()
        {
            // StartCoroutine wraps the network coroutine; yielding ActualCoroutine waits for it to
            // finish, and ReturnValue then holds its GameErrorCode. The code is yielded last, so a
            // caller reads it from Current once the iterator ends. Later Co* methods repeat this
            // pattern.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetSelectForceInfo());
            yield return coroutine.ActualCoroutine;

            // The Ok branch is empty; the state for this request is written by
            // GetSelectForceInfoCallback from the response.
            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetSelectForceInfoCallback(GetSelectForceInfoResponse response)
        {
            // Stores the response's dictionary reference directly, so later changes made through
            // that reference show up here.
            SelectForceInfo = response.ForceSelectDictionary;
        }

        /// <summary>
        /// A role that has no side yet is asked to choose one when the main menu opens.
        /// </summary>
        internal void SelectPlayerCallback(SelectPlayerResponse response)
        {
            SelectForceInfo = response.SelectForceInfo;
            IsOpenSelectForce = response.ForceType == ForceType.None;
        }

        /// <summary>
        /// 选择阵营
        /// </summary>
        /// <returns>是否选择成功</returns>
        public IEnumerator CoSelectForce(ForceType forceType)
        {
            // On Ok, the selection prompt flag is cleared so the main menu stops asking for a
            // side. The chosen force itself is not stored by this method.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoSelectForce(forceType));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                IsOpenSelectForce = false;
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        /// <summary>
        /// Empty by design of this flow: the local change for a side selection happens in
        /// CoSelectForce's Ok branch.
        /// </summary>
        internal void SelectForceCallback(ErrorCodeResponse response)
        {
        }

        #endregion

        #region 获取赛事信息

        /// <summary>
        /// 获取赛事信息
        /// </summary>
        /// <returns>赛事信息</returns>
        public IEnumerator CoGetWarInfo()
        {
            // GetWarInfoCallback fills the map, the war timing and MyWarriorInfo from this
            // request's response.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarInfo());
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetWarInfoCallback(GetWarInfoResponse response)
        {
            // A new dictionary is made before anything else, so districts from an earlier response
            // are dropped. If WarEntity is null, the map stays empty.
            DistrictInfoDictionary = new Dictionary<int, DistrictInfo>();

            if (response.WarEntity != null)
            {
                StartTime = response.WarEntity.StartTime;
                StartVoteTime = response.WarEntity.StartVoteTime;
                StartFightTime = response.WarEntity.StartFightTime;
                StartCalculateFightTime = response.WarEntity.StartCalculateFightTime;

                WarNumber = response.WarEntity.WarNumber;
                WarStateType = response.WarEntity.WarStateType;
                AttackerType = response.WarEntity.AttackerType;

                // Each zone id in each side's list becomes a DistrictInfo owned by that side, with
                // vote state None. A zone id listed twice, even under two sides, makes Add throw
                // ArgumentException.
                foreach (KeyValuePair<ForceType, List<int>> dic in response.WarEntity.WarZoneDictionary)
                {
                    foreach (var zone in dic.Value)
                    {
                        var districtInfo = DistrictInfo.CreateDistrictInfo(zone, dic.Key, DistrictInfo.VoteState.None);
                        DistrictInfoDictionary.Add(districtInfo.DistrictId, districtInfo);
                    }
                }

                // Only during Fighting or Calculating are the server's fighting zones attached and
                // flagged IsFighting. In other states, FightingWarZones is ignored.
                if (response.WarEntity.WarStateType == WarStateType.Fighting ||
                    response.WarEntity.WarStateType == WarStateType.Calculating)
                {
                    if ((response.WarEntity.FightingWarZones != null) && (response.WarEntity.FightingWarZones.Count > 0))
                    {
                        foreach (var item in response.WarEntity.FightingWarZones)
                        {
                            if (DistrictInfoDictionary.ContainsKey(item.Id))
                            {
                                DistrictInfoDictionary[item.Id].WarZoneEntityInfo = item;
                                DistrictInfoDictionary[item.Id].IsFighting = true;
                            }
                            else
                            {
                                // An unknown fighting zone id shows a two-second tip box instead
                                // of throwing, and the loop goes on with the next zone.
                                UIManager.Instance.ShowTipBox(string.Format("DistrictInfoDictionary中不包含Key : {0}".@_(), item), 2f);
                            }
                        }
                    }
                }

                if (response.WarEntity.WarStateType == WarStateType.Voting)
                {
                    // Any attacker other than BlueArmy, None included, makes BlueArmy the enemy
                    // here.
                    var enmForceType = (AttackerType == ForceType.BlueArmy)
                        ? ForceType.RedArmy
                        : ForceType.BlueArmy;

                    // Marks enemy districts that border at least one attacker district as Voting.
                    // Example: attacker Blue owns 1 and 2, Red owns 3 and 4, zone 3 adjoins 2 and
                    // zone 4 adjoins only 3; then district 3 becomes Voting and 4 stays None. Both
                    // indexers need the enemy list and each zone template to exist, or they throw
                    // KeyNotFoundException.
                    foreach (var item in response.WarEntity.WarZoneDictionary[enmForceType])
                    {
                        var currentDistrictTemplate = _warZoneTemplateDict[item];
                        foreach (var adjoinZoneId in currentDistrictTemplate.AdjoinZones)
                        {
                            if (response.WarEntity.WarZoneDictionary.ContainsKey(AttackerType))
                            {
                                if (response.WarEntity.WarZoneDictionary[AttackerType].Contains(adjoinZoneId))
                                {
                                    DistrictInfoDictionary[item].EnmVoteState = DistrictInfo.VoteState.Voting;
                                    // One bordering attacker zone is enough, so the scan of this
                                    // zone's neighbors stops at the first match.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The warrior part runs even when WarEntity was null. In that case the map is empty,
            // and the VoteHistory lookups below would find no districts.
            if (response.WarriorEntity != null)
            {
                MyWarriorInfo = Warrior.CreateFromServer(response.WarriorEntity);

                // With two or more votes cast, no district stays votable: every Voting mark is
                // reset to None, and the districts in VoteHistory are marked Voted.
                if (IsVotedTwoDistrict())
                {
                    foreach (var districtInfoVoted in DistrictInfoDictionary)
                    {
                        if (districtInfoVoted.Value.EnmVoteState == DistrictInfo.VoteState.Voting)
                        {
                            // Writing a property through the indexer changes the stored
                            // DistrictInfo object, not the dictionary, so the running foreach
                            // stays valid.
                            DistrictInfoDictionary[districtInfoVoted.Key].EnmVoteState = DistrictInfo.VoteState.None;
                        }

                        // VoteHistory is known to be non-null here, because IsVotedTwoDistrict
                        // returns true only for a non-null history.
                        if (MyWarriorInfo.VoteHistory.Contains(districtInfoVoted.Key))
                        {
                            DistrictInfoDictionary[districtInfoVoted.Key].EnmVoteState = DistrictInfo.VoteState.Voted;
                        }
                    }
                }
                else
                {
                    // With fewer than two votes, the Voting marks stay so the player can still
                    // vote. The voted districts are marked Voted; a voted id missing from the map
                    // throws KeyNotFoundException.
                    if (MyWarriorInfo.VoteHistory != null && MyWarriorInfo.VoteHistory.Count > 0)
                    {
                        foreach (var districtId in MyWarriorInfo.VoteHistory)
                        {
                            DistrictInfoDictionary[districtId].EnmVoteState = DistrictInfo.VoteState.Voted;
                        }
                    }
                }
            }
        }
        #endregion

        public int GetBattleDayIndex(DateTime dateTime)
        {
            // Counts whole days from dateTime to server time and adds 1, so the same day gives 1.
            // TimeSpan.Days truncates toward zero: 30 hours later gives 2, and a dateTime 30 hours
            // ahead gives 0.
            return (GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime() - dateTime).Days + 1;
        }

        #region 获取阵营大地图上某一个阵地详细信息

        /// <summary>
        /// 获取阵营大地图上某一个阵地详细信息
        /// </summary>
        /// <param name="serialNumber">阵营地图上的唯一Id</param>
        /// <returns>阵地详细信息</returns>
        public IEnumerator CoGetWarZoneInfo(int serialNumber)
        {
            // The response is applied by GetWarZoneInfoCallback, which updates the one district it
            // names.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarZoneInfo(serialNumber));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetWarZoneInfoCallback(GetWarZoneInfoResponse response)
        {
            // Needs the district to exist from an earlier GetWarInfoCallback; an id that is not in
            // the map throws KeyNotFoundException. Only WarZoneEntityInfo is replaced; the vote
            // and fighting state stay.
            DistrictInfoDictionary[response.WarZoneEntity.Id].WarZoneEntityInfo = response.WarZoneEntity;
        }
        #endregion

        #region 投票
        /// <summary>
        /// 投票
        /// </summary>
        /// <param name="districtInfo">地区信息（其中包含ID）</param>
        /// <returns></returns>
        public IEnumerator CoVote(DistrictInfo districtInfo)
        {
            // On Ok, the DistrictInfo passed in is marked Voted. It must be the instance held in
            // DistrictInfoDictionary for the map to show the change.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoVote(districtInfo.DistrictId));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                districtInfo.EnmVoteState = DistrictInfo.VoteState.Voted;
                // A null history is created on the first vote, so IsVotedTwoDistrict sees a count
                // of 1 after the first success.
                if (MyWarriorInfo.VoteHistory == null)
                {
                    MyWarriorInfo.VoteHistory = new List<int>();
                }
                MyWarriorInfo.VoteHistory.Add(districtInfo.DistrictId);

                // The second successful vote closes voting locally: every district still marked
                // Voting goes back to None, while the Voted ones stay.
                if (IsVotedTwoDistrict())
                {
                    foreach (var district in DistrictInfoDictionary)
                    {
                        if (district.Value.EnmVoteState == DistrictInfo.VoteState.Voting)
                        {
                            DistrictInfoDictionary[district.Key].EnmVoteState = DistrictInfo.VoteState.None;
                            continue;
                        }
                    }
                }
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }



        internal void VoteCallback(ErrorCodeResponse response)
        {
        }

        /// <summary>
        /// 检测是否已经投过地区
        /// </summary>
        /// <returns></returns>
        public bool IsVotedTwoDistrict()
        {
            // A null history counts as zero votes. MyWarriorInfo itself must already be set by
            // GetWarInfoCallback.
            if (MyWarriorInfo.VoteHistory == null)
            {
                return false;
            }

            // The limit is two districts, so a count of 2 or more is true. Example: one vote gives
            // false, two give true.
            return MyWarriorInfo.VoteHistory.Count >= 2;
        }
        #endregion

        #region     阵营大地图上某一个阵地刷新敌人

        /// <summary>
        /// 阵营大地图上某一个阵地pvp 可用敌人（最多10个）
        /// </summary>
        public List<WarEnemyInfo> PvpEnemyPlayers { get; private set; }

        /// <summary>
        ///     阵营大地图上某一个阵地刷新敌人（最多10个） 
        ///     蓝色阵临地要刷出阵临地区内红色阵营的人，红色反之
        /// </summary>
        /// <param name="zoneId">区域ID</param>
        /// <returns>可用敌人列表</returns>
        public IEnumerator CoRefreshEnemy(int zoneId)
        {
            // RefreshEnemyCallback stores the enemies from the response in PvpEnemyPlayers.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoRefreshEnemy(zoneId));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void RefreshEnemyCallback(RefreshEnemyResponse response)
        {
            // Keeps the response list reference. A failed request leaves the previous list in
            // place.
            PvpEnemyPlayers = response.Players;
        }

        #endregion

        #region 阵营大地图上攻击某阵营玩家

        /// <summary>
        /// 阵营大地图上攻击某阵营玩家
        /// </summary>
        /// <param name="enemyId">敌人ID</param>
        /// <param name="districtInfo">攻击区域信息</param>
        /// <param name="findMonsterAction">攻击后成功找怪的回调</param>
        /// <returns>攻击结果 -1 表示失败</returns>
        public IEnumerator CoAttackEnemy(Guid enemyId, DistrictInfo districtInfo, Action findMonsterAction)
        {
            // The district and the follow-up action are stored before the request.
            // AttackEnemyCallback reads these fields, so a second CoAttackEnemy started before the
            // first response would make that response credit the second district.
            _districtInfoAttackEnemy = districtInfo;
            _findMonsterAction = findMonsterAction;
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoAttackEnemy(enemyId, _districtInfoAttackEnemy.DistrictId));
            yield return coroutine.ActualCoroutine;

            // The Ok branch is empty. War points, counts and awards for this attack are applied in
            // AttackEnemyCallback.
            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
               
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        private DistrictInfo _districtInfoAttackEnemy;
        private Action _findMonsterAction;

        internal void AttackEnemyCallback(AttackWarEnemyResponse response)
        {

            // Applies one enemy attack result in a fixed order. The delta is read before WarPoint
            // is overwritten. The delta is added to the district's ArmyPoint for the player's
            // side, then the full-district check runs, then the remaining count drops, then events
            // fire. Example: WarPoint 120, response 150 gives a delta of 30.
            MyWarriorInfo.LastRecoverFightWithEnemyTime = response.LastRecoverFightWithEnemyTime;

            var deltaWarPoint = GetDeltaWarPoint(response.WarPoint);
            //先改变自己的战之星
            MyWarriorInfo.WarPoint = response.WarPoint;

            //再改变区域的团队建设值
            _districtInfoAttackEnemy.WarZoneEntityInfo.ArmyPoint[MyWarriorInfo.ForceType] += deltaWarPoint;

            CheckDistrictArmyPointFull(_districtInfoAttackEnemy);

            //然后减少玩家挑战次数
            if (MyWarriorInfo.RemainFightWithEnemyCount>0)
            {
                MyWarriorInfo.RemainFightWithEnemyCount -= 1;
            }

            //最后发各种事件
            OnWarPointChanged();

            #region 进攻以后统计击杀敌方上线次数
            // Counts attacks per district. A district seen for the first time gets a new entry
            // starting at 1. An existing entry must already hold a FightCount key, because ++
            // reads it first.
            if (MyWarriorInfo.FightAwardConditions.ContainsKey(_districtInfoAttackEnemy.DistrictId))
            {
                MyWarriorInfo.FightAwardConditions[_districtInfoAttackEnemy.DistrictId][FightAwardConditionType.FightCount]++;
            }
            else
            {
                var dicFightAwardConditions = new Dictionary<FightAwardConditionType, int>()
                {
                    {FightAwardConditionType.FightCount , 1},
                };

                MyWarriorInfo.FightAwardConditions.Add(_districtInfoAttackEnemy.DistrictId, dicFightAwardConditions);
            }
            OnMyWarriorInfoFightAwardConditionsChanged();

            // Equality means the fight award is granted once, on the attack that reaches the
            // template's FightAwardConditionCount. Example: with a condition of 5, the fifth
            // attack grants the item and the sixth does not.
            if (MyWarriorInfo.GetFightAwardConditionCount(_districtInfoAttackEnemy.DistrictId, FightAwardConditionType.FightCount) ==
                _districtInfoAttackEnemy.DistrictTemplate.FightAwardConditionCount)
            {
                // The Item is built only to resolve TemplateId, Count and Template.Name for the
                // inventory add and the green tip text.
                var fightAward = new Item(0, _districtInfoAttackEnemy.DistrictTemplate.FightAwardItemId,
                    _districtInfoAttackEnemy.DistrictTemplate.FightAwardItemCount);
                Client.CurrentPlayer.ItemInventory.AddItem(fightAward.TemplateId, fightAward.Count,
                    LogEventTypes.ItemChangeReason.None);
                UIManager.Instance.ShowAttributeChangeTipBox(string.Format("获得 {0} ×{1}".@_(), fightAward.Template.Name, fightAward.Count),
                    UnityEngine.Color.green, 2f);
            }
            #endregion
            
            #region 调用出战斗界面
            //利用战斗报告说战报
            Game.FightLogic.FightIslandRecord(response.FightRecord, new AddItems(), 0, 0, 0, 0, (uint)deltaWarPoint, !response.FightRecord.Win);

            StartCoroutine(UIManager.Instance.CoShowUI("UI_FightWindow"));
            #endregion


            #region 打硬仗，自动寻找下一个怪
            // Calls the stored follow-up action only when the server reports IsFindMonster and the
            // caller gave a non-null action.
            if (response.IsFindMonster)
            {
                if (_findMonsterAction != null)
                {
                    _findMonsterAction();    
                }
            }
            #endregion

        }

        private void CheckDistrictArmyPointFull(DistrictInfo districtInfo)
        {
            //自己阵营完成团队建设
            if (districtInfo.WarZoneEntityInfo.ArmyPoint[MyWarriorInfo.ForceType] >= districtInfo.DistrictTemplate.Point)
            {
                OnCloseAllCountryWarChildPanelAndRefreshMap();
            }
        }

        private int GetDeltaWarPoint(int responseWarPoint)
        {
            // The result is correct only while MyWarriorInfo.WarPoint still holds the old value;
            // called after the update, it returns 0. A smaller response value gives a negative
            // delta.
            return responseWarPoint - MyWarriorInfo.WarPoint;
        }

        #endregion

        #region 阵营大地图上攻击怪物
        /// <summary>
        /// 阵营大地图上攻击怪物
        /// </summary>
        /// <param name="districtInfo">攻击区域信息</param>
        /// <param name="warMonsterId">怪物ID</param>
        /// <param name="isBruteForceAttack">是否蛮力攻击</param>
        /// <returns>攻击结果，-1 表示失败</returns>
        public IEnumerator CoAttackMonster(DistrictInfo districtInfo, Guid warMonsterId, bool isBruteForceAttack)
        {
            // The district and monster id are stored for AttackMonsterCallback, which uses them to
            // update ArmyPoint and to find the monster to replace. Overlapping monster attacks
            // overwrite them.
            _districtInfoAttackMonster = districtInfo;
            _warMonsterId = warMonsterId;
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoAttackMonster(_warMonsterId, isBruteForceAttack));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                // A brute force attack costs three attempts, deducted when at least three are
                // left.
                if (isBruteForceAttack)
                {
                    // A player with 2 attempts left keeps 2 after a successful brute force attack,
                    // because nothing is deducted.
                    if (MyWarriorInfo.RemainFightWithMonsterCount>=3)
                    {
                        MyWarriorInfo.RemainFightWithMonsterCount -= 3;
                    }
                }
                else
                {
                    // A normal attack costs one attempt and never takes the count below zero.
                    if (MyWarriorInfo.RemainFightWithMonsterCount > 0)
                    {
                        MyWarriorInfo.RemainFightWithMonsterCount -= 1;
                    }
                }
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }


        private DistrictInfo _districtInfoAttackMonster;
        private Guid _warMonsterId;
        internal void AttackMonsterCallback(AttackWarMonsterResponse response)
        {
            // Same point handling as AttackEnemyCallback. The delta is read before WarPoint
            // changes, added to the player's side in the district, and then the full-district
            // check runs.
            MyWarriorInfo.LastRecoverFightWithMonsterTime = response.LastRecoverFightWithMonsterTime;

            var deltaWarPoint = GetDeltaWarPoint(response.WarPoint);
            //先改变自己的战之星
            MyWarriorInfo.WarPoint = response.WarPoint;

            //再改变区域的团队建设值
            _districtInfoAttackMonster.WarZoneEntityInfo.ArmyPoint[MyWarriorInfo.ForceType] += deltaWarPoint;
            CheckDistrictArmyPointFull(_districtInfoAttackMonster);

            //最后发各种事件
            OnWarPointChanged();


            // Every entry whose Id matches the stored monster id is replaced with the fresh server
            // entity, so its HP reflects the fight. An empty or null list shows a tip box instead.
            if (MonserList != null && MonserList.Count > 0)
            {
                for (int i = 0; i < MonserList.Count; i++)
                {
                    if (_warMonsterId == MonserList[i].Id)
                    {
                         MonserList[i] = WarMonster.CreateFromServer(response.MonsterEntity);
                    }
                }
            }
            else
            {
                UIManager.Instance.ShowTipBox("No data in MonserList.".@_(), 2f);
            }
            //奖品发放
            var addItems = new Dictionary<string,int>();
            // Each award is added to the inventory and recorded by TemplateId for the result
            // screen. Two awards with the same TemplateId in one response make Dictionary.Add
            // throw ArgumentException.
            if ((response.Awards != null) && (response.Awards.Count > 0))
            {
                foreach (var item in response.Awards)
                {
                    var gift = new Item(0, item.TemplateId, item.Count);
                    Client.CurrentPlayer.ItemInventory.AddItem(gift.TemplateId, gift.Count, LogEventTypes.ItemChangeReason.None);
                    addItems.Add(gift.TemplateId, gift.Count);
                }
            }
 

            var ad = new AddItems {Items = (addItems)};
            // The lookup runs after the replacement above, so HP is the value after the fight. The
            // last argument is true while the monster still has HP. If the monster is not in
            // MonserList, GetMonser returns null and reading HP throws.
            var monster = GetMonser(_warMonsterId);
            //利用战斗报告说战报
            Game.FightLogic.FightIslandRecord(response.FightRecord, ad, 0, 0, 0, 0, (uint)deltaWarPoint, monster.HP != 0);

            StartCoroutine(UIManager.Instance.CoShowUI("UI_FightWindow"));
        }
        #endregion

        #region 求战团帮忙
        /// <summary>
        /// 求战团帮忙
        /// </summary>
        /// <param name="guid">怪物ID</param>
        /// <returns></returns>
        public IEnumerator CoAskGuildForHelp(Guid guid)
        {
            // On Ok, the monster is looked up through Game.CountryWarLogic.GetMonser and flagged
            // as already helped by the guild. A monster that is not in the cached list gives null,
            // and the flag write then throws.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoAskGuildForHelp(guid));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                var  warMonster = Game.CountryWarLogic.GetMonser(guid);
                warMonster.HasAskGuildForHelp = true;
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void AskGuildForHelpCallback(ErrorCodeResponse response)
        {
        }
        #endregion

        #region 求阵营帮忙
        /// <summary>
        /// 求阵营帮忙
        /// </summary>
        /// <param name="guid">怪物ID</param>
        /// <returns></returns>
        public IEnumerator CoAskForceForHelp(Guid guid)
        {
            // Same flow as CoAskGuildForHelp, but it sets HasAskForceForHelp.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoAskForceForHelp(guid));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                var warMonster = Game.CountryWarLogic.GetMonser(guid);
                warMonster.HasAskForceForHelp = true;
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void AskForceForHelpCallback(ErrorCodeResponse response)
        {
        }
        #endregion
        
        #region 战斗历程

        public List<WarEventInfo> WarEvents { get; private set; } 

        /// <summary>
        /// 获取赛事历史
        /// </summary>
        /// <returns>赛事历史</returns>
        public IEnumerator CoGetWarHistory()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarHistory());
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetWarHistoryCallback(GetWarHistoryResponse response)
        {
            // Keeps the response's list and sorts it in place. The comparer returns right minus
            // left, so the latest TriggerTime comes first.
            WarEvents = response.HistoryEntity.WarEvents;
            WarEvents.Sort((left, right) => (right.TriggerTime.ToTimestamp() - left.TriggerTime.ToTimestamp()));   
        }
        #endregion

        #region 购买发现怪物数

        /// <summary>
        /// Charges BuyFightWithWarEnemyGameMoneyCost to the current player's local data through
        /// PlayerOperator. It is called only after the server accepts the purchase.
        /// </summary>
        private void CosumeGameMoney()
        {
            var playerOperator = new PlayerOperator(Client.CurrentPlayer);
            var cost = (ulong) OperatorBase.CoreSetting.BuyFightWithWarEnemyGameMoneyCost;
            playerOperator.UseGameMoney(cost, cost, LogEventTypes.GameMoneyChangeReasons.BuyAttackWarEnemyCount);
        }

        /// <summary>
        /// 购买发现怪物数
        /// </summary>
        public IEnumerator CoBuyAttackEnemyCount()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoBuyAttackEnemyCount());
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                // On Ok, one enemy attack is added and the game money is charged locally. On
                // failure, neither the count nor the money changes.
                MyWarriorInfo.RemainFightWithEnemyCount += 1;
                CosumeGameMoney();
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void BuyAttackEnemyCountCallback(ErrorCodeResponse response)
        {
        }

        #endregion

        #region 购买发现敌人

        /// <summary>
        /// Charges BuyFightWithWarMonsterRealMoneyCost through PlayerOperator.UseRealMoney with the
        /// reason BuyAttackMonsterCount and two empty strings.
        /// </summary>
        private void CosumeRealMoney()
        {
            var playerOperator = new PlayerOperator(Client.CurrentPlayer);
            var cost = (uint) OperatorBase.CoreSetting.BuyFightWithWarMonsterRealMoneyCost;
            playerOperator.UseRealMoney(cost, cost, LogEventTypes.RealMoneyChangeReasons.BuyAttackMonsterCount, "", "");
        }

        /// <summary>
        /// 购买发现敌人
        /// </summary>
        public IEnumerator CoBuyAttackMonsterCount()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoBuyAttackMonsterCount());
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                // On Ok, one monster attack is added and the real money is charged locally.
                MyWarriorInfo.RemainFightWithMonsterCount += 1;
                CosumeRealMoney();
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void BuyAttackMonsterCountCallback(ErrorCodeResponse response)
        {
        }

        #endregion

        #region 阵营大地图上某一个阵地怪物列表
        /// <summary>
        /// Replaced by GetWarMonsterListCallback with the monsters of one district, sorted by HP
        /// from high to low. AttackMonsterCallback replaces entries in place.
        /// </summary>
        public List<WarMonster> MonserList { get; private set; }

        public WarMonster GetMonser(Guid id)
        {
            // A linear search by Id that returns the first match. It returns null for a null or
            // empty list, or when no monster has that id.
            if (MonserList != null && MonserList.Count > 0)
            {
                for (int i = 0; i < MonserList.Count; i++)
                {
                    if (id == MonserList[i].Id)
                    {
                        return MonserList[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 阵营大地图上某一个阵地怪物列表
        /// </summary>
        /// <param name="districtInfo">区域</param>
        public IEnumerator CoGetWarMonsterList(DistrictInfo districtInfo)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarMonsterList(districtInfo.DistrictId));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetWarMonsterListCallback(GetWarMonsterListResponse response)
        {
            // A new list is built, so monsters from the previously loaded district are dropped.
            MonserList = new List<WarMonster>();
            foreach (WarMonsterEntity item in response.MonserList)
            {
                MonserList.Add(WarMonster.CreateFromServer(item));
            }
            // right.HP.CompareTo(left.HP) sorts by HP from high to low. Example: HP 50, 200, 0
            // become 200, 50, 0. List.Sort is not stable, so the order of equal HP values is not
            // fixed.
            MonserList.Sort((left, right) => right.HP.CompareTo(left.HP));
        }
        #endregion

        #region 获取某区域排名
        #region 获取阵地中的排名列表

        /// <summary>
        /// 获取阵地排名列表
        /// </summary>
        /// <param name="zonrId">阵地序列化ID</param>
        public IEnumerator CoGetWarZoneRankingList(int zonrId)
        {
            // The zone ranking and the overall ranking share GetWarRankingListResponse and both go
            // through SetTopPlayersMyWarRankInfo, so the last response received wins.
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarZoneRankingList(zonrId));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {

            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetWarZoneRankingListCallback(GetWarRankingListResponse response)
        {
            SetTopPlayersMyWarRankInfo(response);
        }

        private void SetTopPlayersMyWarRankInfo(GetWarRankingListResponse response)
        {
            // MyWarRankInfo takes the name, level and avatar from the current player, and its
            // points and rank from the response. ForceType comes from MyWarriorInfo, which must be
            // set.
            TopPlayers = response.TopPlayers;
            MyWarRankInfo = new WarRankInfo()
            {
                PlayerId = ClientApplication.Instance.CurrentPlayer.Id,
                AvatarIconId = ClientApplication.Instance.CurrentPlayer.AvatarIconId,
                PlayerName = ClientApplication.Instance.CurrentPlayer.Name,
                Level = ClientApplication.Instance.CurrentPlayer.Level,
                UploadAvatarTime = ClientApplication.Instance.CurrentPlayer.UploadAvatarTime,
                WarPoint = response.MyPoint,
                Rank = response.MyRank,
                ForceType = MyWarriorInfo.ForceType
            };
            // Subtracting right from left sorts TopPlayers by WarPoint from high to low.
            TopPlayers.Sort((left, right) => (right.WarPoint - left.WarPoint));
        }

        /// <summary>
        /// 获取阵地中的排名列表
        /// </summary>
        /// <param name="zonrId">阵地序列</param>
        public IEnumerator CoGetWarZoneGuildRankingList(int zonrId)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarZoneGuildRankingList(zonrId));
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {

            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }

        internal void GetWarZoneGuildRankingListCallback(GetWarGuildRankingListResponse response)
        {
            SetTopGuildsMyWarGuildRankInfo(response);
        }

        private void SetTopGuildsMyWarGuildRankInfo(GetWarGuildRankingListResponse response)
        {
            TopGuilds = response.TopGuilds;

            // Reset before the check, so a player without a guild (GuildId equal to Guid.Empty)
            // ends with a null MyWarGuildRankInfo rather than stale data.
            MyWarGuildRankInfo = null;
            if (ClientApplication.Instance.CurrentPlayer.GuildId != Guid.Empty)
            {
                MyWarGuildRankInfo = new WarGuildRankInfo()
                {
                    GuildId = ClientApplication.Instance.CurrentPlayer.GuildId,
                    GuildName = ClientApplication.Instance.CurrentPlayer.GuildName,
                    WarPoint = response.MyGuildPoint,
                    Rank = response.MyRank,
                    ForceType = MyWarriorInfo.ForceType
                };
            }

            // The WarPoint difference is cast to int for the Comparison delegate, and the result
            // is ordered from the highest WarPoint down.
            TopGuilds.Sort((left, right) => (int)(right.WarPoint - left.WarPoint));
        }

        #endregion

        public WarRankInfo MyWarRankInfo { get; private set; }
        public List<WarRankInfo> TopPlayers { get; private set; }
        /// <summary>
        /// 获取排名
        /// </summary>
        public IEnumerator CoGetWarRankingList()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarRankingList());
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {

            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }
        internal void GetWarRankingListCallback(GetWarRankingListResponse response)
        {
            SetTopPlayersMyWarRankInfo(response);
        }
        public WarGuildRankInfo MyWarGuildRankInfo { get; private set; }
        public List<WarGuildRankInfo> TopGuilds { get; private set; }

        /// <summary>
        /// 获取排名
        /// </summary>
        public IEnumerator CoGetWarGuildRankingList()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.CountryWar.CoGetWarGuildRankingList());
            yield return coroutine.ActualCoroutine;

            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {

            }
            else
            {
                DebugLog.LogDebug("[Debug] {0}", coroutine.ReturnValue);
            }
            yield return coroutine.ReturnValue;
        }
        internal void GetWarGuildRankingListCallback(GetWarGuildRankingListResponse response)
        {
            SetTopGuildsMyWarGuildRankInfo(response);
        }
        #endregion 获取某区域排名
        #region 获取34号表信息

        public WarMilitaryRankTemplate GetWarMilitaryRankTemplateByWarPoint(int warPoint)
        {
            if (_warMilitaryRankTemplateDict != null && _warMilitaryRankTemplateDict.Count > 0)
            {
                // The templates are sorted by lower limit from high to low on each call, and the
                // first one whose lower limit is at or below warPoint wins. Example: limits 0, 100
                // and 500 with warPoint 350 give the 100 template; warPoint -1 gives null.
                var templates = _warMilitaryRankTemplateDict.Values.ToList();
                templates.Sort(
                    (left, right) => (right.FightPointLowerLimit - left.FightPointLowerLimit)
                    );

                foreach (var template in templates)
                {
                    if (warPoint >= template.FightPointLowerLimit)
                    {
                        return template;                           
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Same rank lookup as above, with the title chosen by force. None or Monster forces get
        /// the unknown label, and no match gives an empty string.
        /// </summary>
        public string GetWarMilitaryRankTitle(int warPoint, ForceType dataForceType)
        {
            // Runs the same sort and scan as GetWarMilitaryRankTemplateByWarPoint, so an empty or
            // null template dictionary also returns string.Empty.
            if (_warMilitaryRankTemplateDict != null && _warMilitaryRankTemplateDict.Count > 0)
            {
                var templates = _warMilitaryRankTemplateDict.Values.ToList();
                templates.Sort(
                    (left, right) => (right.FightPointLowerLimit - left.FightPointLowerLimit)
                    );

                foreach (var template in templates)
                {
                    if (warPoint >= template.FightPointLowerLimit)
                    {
                        switch (dataForceType)
                        {
                            case ForceType.RedArmy:
                                return template.RedArmyTitle;
                            case ForceType.BlueArmy:
                                return template.BlueArmyTitle;
                            default:
                                return "未知".@_();
                        }
                    }
                }
            }

            return string.Empty;
        }

        #endregion

        #region 获取35号表信息
        // 35个人奖励

        // 36团队奖励


        public Dictionary<string,string> GetAwardItemList(WinAwardFlag winFlag, bool isPrivate)
        {
            // isPrivate picks the personal award templates; otherwise the guild templates are
            // used. winFlag picks the award column. The key is the rank label and the value is the
            // formatted gift text. Two templates with the same rank label make Add throw
            // ArgumentException, and an undefined winFlag throws ArgumentOutOfRangeException.
            var dicAwardInfo = new Dictionary<string, string>();

            if (isPrivate)
            {
                switch (winFlag)
                {
                    case WinAwardFlag.FullWin:
                        foreach (var template in _warAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.PerfectVictoryAwards));
                        }
                        break;
                    case WinAwardFlag.Win:
                        foreach (var template in _warAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.VictoryAwards));
                        }
                        break;
                    case WinAwardFlag.Draw:
                        foreach (var template in _warAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.TieAwards));
                        }
                        break;
                    case WinAwardFlag.Fail:
                        foreach (var template in _warAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.LoseAwards));
                        }
                        break;
                    case WinAwardFlag.FullFail:
                        foreach (var template in _warAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.CrashLoseAwards));
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("winFlag");
                }
            }
            else
            {
                switch (winFlag)
                {
                    case WinAwardFlag.FullWin:
                        foreach (var template in _warGuildAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.PerfectVictoryAwards));
                        }
                        break;
                    case WinAwardFlag.Win:
                        foreach (var template in _warGuildAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.VictoryAwards));
                        }
                        break;
                    case WinAwardFlag.Draw:
                        foreach (var template in _warGuildAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.TieAwards));
                        }
                        break;
                    case WinAwardFlag.Fail:
                        foreach (var template in _warGuildAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.LoseAwards));
                        }
                        break;
                    case WinAwardFlag.FullFail:
                        foreach (var template in _warGuildAwardTemplateDict.Values)
                        {
                            dicAwardInfo.Add(GetAwardRankStr(template), GetAwardRankList(template.CrashLoseAwards));
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("winFlag");
                }
            }

            return dicAwardInfo;
        }

        private string GetAwardRankStr(WarAwardTemplate template)
        {
            string strRank;
            // Equal limits give a single number. Otherwise the label is the upper limit followed
            // by "-" and the lower limit. Example: 4 and 10 give "4-10". The template that Values
            // enumerates last gets the upper limit and a fixed open-ended suffix instead of its
            // lower limit.
            if (template.RankUpperLimit == template.RankLowerLimit)
            {
                strRank = template.RankUpperLimit.ToString(CultureInfo.InvariantCulture);
            }
            else

            {
                strRank = string.Format("{0}{1}".@_(), template.RankUpperLimit,
                    (_warAwardTemplateDict.Values.Last().Id == template.Id) ? "名以下".@_() : string.Format("-{0}".@_(), template.RankLowerLimit));
            }
            return strRank;
        }

        private string GetAwardRankStr(WarGuildAwardTemplate template)
        {
            // Same labeling as the personal overload, with the guild dictionary's last entry
            // treated as the open-ended bracket.
            string strRank;
            if (template.RankUpperLimit == template.RankLowerLimit)
            {
                strRank = template.RankUpperLimit.ToString(CultureInfo.InvariantCulture);
            }
            else

            {
                strRank = string.Format("{0}{1}".@_(), template.RankUpperLimit,
                    (_warGuildAwardTemplateDict.Values.Last().Id == template.Id) ? "名以下".@_() : string.Format("-{0}".@_(), template.RankLowerLimit));
            }
            return strRank;
        }

        /// <summary>
        /// Each gift is looked up first as an item, then as a daldedor; if neither is found, only
        /// the count is shown. Entries end with a trailing space.
        /// </summary>
        private string GetAwardRankList(IEnumerable<TemplateWithCount> list)
        {
            StringBuilder strRanking = new StringBuilder();
            // Each entry is the tagged name, "×", the count and a space. Example: a rarity 2 gift
            // of count 3 becomes its colored name followed by "×3 ". An empty list gives an empty
            // string.
            foreach (var gift in list)
            {
                string strDaldedorName = "未知".@_();

                var strongestDaldedorItemTemplate =
                    TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(gift.TemplateId);
                if (strongestDaldedorItemTemplate != null)
                {
                    strDaldedorName = strongestDaldedorItemTemplate.Name;
                    strRanking.Append(GetStringByRarity(strDaldedorName, strongestDaldedorItemTemplate.Rarity));
                }
                else
                {
                    var strongestDaldedorTemplate =
                        TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(gift.TemplateId);
                    if (strongestDaldedorTemplate != null)
                    {
                        strDaldedorName = strongestDaldedorTemplate.Name;
                        strRanking.Append(GetStringByRarity(strDaldedorName, strongestDaldedorTemplate.Rarity));
                    }
                }
                strRanking.Append("×".@_());
                strRanking.Append(gift.Count);
                strRanking.Append(" ".@_());
            }
            return strRanking.ToString();
        }

        private string GetStringByRarity(string str, byte rarity)
        {
            StringBuilder rarityString = new StringBuilder();
            // Rarities 0 and 1 share one tag, and 2 through 6 each have their own. Any other
            // rarity throws ArgumentOutOfRangeException, which also stops GetAwardRankList and
            // GetAwardItemList.
            switch (rarity)
            {
                case 0:
                    rarityString.Append("[ffffff]");
                    break;
                case 1:
                    rarityString.Append("[ffffff]");
                    break;
                case 2:
                    rarityString.Append("[00CA18]");
                    break;
                case 3:
                    rarityString.Append("[06B1F1]");
                    break;
                case 4:
                    rarityString.Append("[8A3DE5]");
                    break;
                case 5:
                    rarityString.Append("[FF9900]");
                    break;
                case 6:
                    rarityString.Append("[F2D800]");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("rarity");
            }
            rarityString.Append(str);
            rarityString.Append("[-]");

            return rarityString.ToString();
        }

        #endregion 获取35号表信息

        #region 配置表查询

        public string GetWarBuffTypeStrByWarBuffType(WarBuffType warBuffType)
        {
            // None gives an empty string, each of the three buff kinds gives its label, and any
            // other value throws ArgumentOutOfRangeException.
            switch (warBuffType)
            {
                case WarBuffType.None:
                    return "";
                case WarBuffType.IncreaseDamage:
                    return "伤害".@_();
                case WarBuffType.IncreaseAttributeValue:
                    return "属性".@_();
                case WarBuffType.IncreasePoint:
                    return "胜利点数".@_();
                default:
                    throw new ArgumentOutOfRangeException("warBuffType");
            }
        }

        /// <summary>
        /// Only Red and Blue have an enemy; None and Monster return None.
        /// </summary>
        public ForceType GetEnemyForceType()
        {
            // Reads MyWarriorInfo.ForceType, so MyWarriorInfo must be set. A value outside the
            // four named forces throws ArgumentOutOfRangeException.
            switch (MyWarriorInfo.ForceType)
            {
                case ForceType.None:
                    break;
                case ForceType.RedArmy:
                    return ForceType.BlueArmy;
                case ForceType.BlueArmy:
                    return ForceType.RedArmy;
                case ForceType.Monster:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return ForceType.None;
        }

        public string GetFightAwardConditionTypeStrByFightAwardConditionType(FightAwardConditionType data)
        {
            string result;
            // FightCount is the only value with a label; any other value throws
            // ArgumentOutOfRangeException.
            switch (data)
            {
                case FightAwardConditionType.FightCount:
                    result = "战斗次数".@_();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("data");
            }
            return result;
        }

        public string GetWarMonsterEventTypeStrByWarMonsterEventType(WarMonsterEventType data)
        {
            var strWarMonsterEventType = string.Empty;
            // FindMonster and the two help requests have labels. AdjoinZoneAttack, HardFight and
            // FightWithMonster fall through to the empty string, and undefined values throw.
            switch (data)
            {
                case WarMonsterEventType.FindMonster:
                    strWarMonsterEventType = "发现".@_();
                    break;
                case WarMonsterEventType.AskGuildForHelp:
                    strWarMonsterEventType = "求援（战团）".@_();
                    break;
                case WarMonsterEventType.AskForceForHelp:
                    strWarMonsterEventType = "求援（阵营）".@_();
                    break;
                case WarMonsterEventType.AdjoinZoneAttack:
                case WarMonsterEventType.HardFight:
                case WarMonsterEventType.FightWithMonster:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("data");
            }

            return strWarMonsterEventType;
        }

        /// <summary>
        /// None and Monster return an empty string; isColor false returns the bare force name.
        /// </summary>
        public string GetColorForceNameByForceType(ForceType forceType, bool isColor = true)
        {
            var sb = new StringBuilder();
            // When isColor is true, the side name is wrapped as "[" + hex + "]" before it and
            // "[-]" after it.
            switch (forceType)
            {
                case ForceType.None:
                    break;
                case ForceType.RedArmy:
                    if (isColor) sb.Append("[");
                    if (isColor) sb.Append(Red16BitColor);
                    if (isColor) sb.Append("]");
                    sb.Append("火箭队".@_());
                    if (isColor) sb.Append("[-]");
                    break;
                case ForceType.BlueArmy:
                    if (isColor) sb.Append("[");
                    if (isColor) sb.Append(Blue16BitColor);
                    if (isColor) sb.Append("]");
                    sb.Append("银河队".@_());
                    if (isColor) sb.Append("[-]");
                    break;
                case ForceType.Monster:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("forceType");
            }

            return sb.ToString();
        }

        public string GetColorStrByForceType(ForceType forceType, string str)
        {
            // An empty or whitespace-only str is replaced by a placeholder label. A null str
            // throws NullReferenceException at Trim.
            if (str.Trim() == string.Empty)
            {
                str = "未知".@_();
            }

            var sb = new StringBuilder();
            // The opening bracket is written before the switch, so each case finishes the tag.
            // None and Monster ignore str and write fixed text of their own, and every case ends
            // with "[-]".
            sb.Append("[");
            switch (forceType)
            {
                case ForceType.None:
                    sb.Append("ff0000]未知".@_());
                    break;
                case ForceType.RedArmy:
                    sb.Append(Red16BitColor);
                    sb.Append("]");
                    sb.Append(str);
                    break;
                case ForceType.BlueArmy:
                    sb.Append(Blue16BitColor);
                    sb.Append("]");
                    sb.Append(str);
                    break;
                case ForceType.Monster:
                    sb.Append("ff0000]Monster");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("forceType");
            }

            sb.Append("[-]");
            return sb.ToString();
        }

        #endregion

        #region 业务逻辑

        /// <summary>
        /// 取得暗雷剩余时间
        /// </summary>
        /// <param name="warMonster">雷怪</param>
        /// <returns>剩余时间</returns>
        public int GetRestMonsterLeaveMinute(WarMonster warMonster)
        {
            // The monster's lifetime ends at FindMonsterTime plus Duration seconds. The method
            // returns the whole minutes left until then and 0 once that time is past. Example:
            // found at 10:00 with 1800 seconds, and the server time is 10:12:30; 17.5 minutes are
            // left, so it returns 17.
            var warMonsterLeaveTimeSpan = warMonster.FindMonsterTime.AddSeconds(warMonster.WarMonsterTemplateInfo.Duration) - GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();

            var totalMinute = warMonsterLeaveTimeSpan.TotalMinutes;
            return totalMinute < 0 ? 0 : (int)totalMinute;
        }

        /// <summary>
        /// 是否自己已经打过怪物是否打过
        /// </summary>
        /// <returns>true已经打过，false没有</returns>
        public bool HasCurrentPlayerAttackedMonster(WarMonster warMonster)
        {
            // True on the first event triggered by the current player's Id with type
            // FightWithMonster. Events of other types from the same player, such as help requests,
            // do not count.
            foreach (var eventInfo in warMonster.MonsterEvents)
            {
                if (eventInfo.Trigger == ClientApplication.Instance.CurrentPlayer.Id && eventInfo.EventType == WarMonsterEventType.FightWithMonster)
                {
                    return true;
                }
            }

            return false;
        }

        public int GetDistrictNum(ForceType forceType)
        {
            // Counts the districts whose DistrictForceType equals forceType in the last war info
            // map. It throws if the map has not been built yet.
            var count = 0;

            foreach (var item in DistrictInfoDictionary)
            {
                if (item.Value.DistrictForceType == forceType)
                {
                    count++;
                }
            }

            return count;
        }

        #endregion 业务逻辑
        #endregion
    }
}
