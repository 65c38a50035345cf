/*
 * Turns server fight records into queued, colored text lines that the fight UI plays one at a
 * time, and keeps live HP maps in step as each line is shown. It runs two parallel pipelines. The
 * main stage view uses Client.CurrentPlayer.FightResultInfos, CastActionShowInfo and
 * _normalFightDaldedor. The fight window uses FightWithIslandResultInfos,
 * FightWithIslandCastActionShowInfos and _windowFightDaldedor. In each pipeline a record is taken
 * off the fight queue, expanded by RecordToText, the HP map is rebuilt from it, and then each call
 * plays one line. Response handlers such as SweepStageBossAwardResult and SetQucikFightInStageData
 * store results in fields, and the request coroutines read those fields after the network call
 * finishes, so the handlers must run while the request is in flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Templates;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Network calls follow one pattern: StartCoroutine&lt;GameErrorCode&gt; wraps a Network.Fight
    /// call, the method yields its ActualCoroutine, and then reads ReturnValue. Public entry points
    /// start the coroutine and return at once, so results only ever arrive through the callback.
    /// </summary>
    public class FightOperations : OperationsBase
    {
        /// <summary>
        /// A countdown of empty-queue calls used by GetFightShowInfo. Starting from 10, the calls
        /// that bring it to 9, 8, … 0 each send a wait event, which is 10 waits. The next call
        /// takes it to -1, resets it to 10 and falls through to request a new record.
        /// </summary>
        public int Timer = 10;
        /// <summary>
        /// Names of the daldedors granted by the first boss award. SetFristFightWithBossAward fills
        /// this list and CoGetFristFightWithBossAward hands it to its callback. The same readonly
        /// list object is cleared and refilled on each award.
        /// </summary>
        private readonly List<string> _fristBossAwardDaldedors;
        /// <summary>
        /// The most recent record passed to SetFightRecord or FightBossRecord. Init replaces it
        /// with an empty Record.
        /// </summary>
        private Record _fightRecord;
        /// <summary>
        /// The most recent award, shared by the stage, boss, sweep and quick-fight handlers.
        /// Whichever handler ran last decides what CoSweepStageBossRequest and CoQuickFightInStage
        /// pass to their callbacks.
        /// </summary>
        private PlayerChangesAfterFight _playerChangesAfterFight;

        #region 扫荡Boss奖励

        /// <summary>
        /// Gold from the last sweep. SweepStageBossAwardResult sets it, and CoSweepStageBossRequest
        /// returns it.
        /// </summary>
        private ulong _sweepStageAwardGamemoney;

        #endregion

        #region 玩家挑战守关Boss

        /// <summary>
        /// Set by FightWithStageBoss and SweepStageBoss; the shown code only writes it and never
        /// reads it.
        /// </summary>
        private bool _fightWithBossUseMoney;

        /// <summary>
        /// The stage of the last boss fight or sweep request. FightBossRecord reads it to build the
        /// boss label shown as the next opponent.
        /// </summary>
        private byte _currentFightWithBossStageNum;

        #endregion

        #region 快速战斗

        /// <summary>
        /// The batch result of the last quick fight. SetQucikFightInStageData stores it and
        /// CoQuickFightInStage returns it.
        /// </summary>
        private MutipleFightRecord _mutipleFightRecord;

        #endregion

        #region 战斗信息

        /// <summary>
        /// Our team's entries as they stood at the start of the record now playing.
        /// SetFightCastInfo clears and refills this list each time it takes a new record off the
        /// queue.
        /// </summary>
        public List<FightDaldedorInfo> MyDaldedorCurrentInfo = new List<FightDaldedorInfo>();

        /// <summary>
        /// Stays false until the first GetFightShowInfo call, so that call skips the wait
        /// countdown. Nothing in this class sets it back to false.
        /// </summary>
        private bool showWaitText = false;

        #endregion

        #region 第一次挑战Boss

        /// <summary>
        /// Real money from the last first-boss award, reset to 0 before each response is applied.
        /// </summary>
        private ulong _fristBossAwardRealMoney;

        /// <summary>
        /// Game money from the last first-boss award, reset to 0 before each response is applied.
        /// </summary>
        private ulong _fristBossAwardGameMoney;

        #endregion

        #region 离线挂机奖励

        //离线挂机相关数据

        private MutipleFightRecord _offLineRecord;
        /// <summary>
        /// Award paired with _offLineRecord. Both are set together by OffLineFightingData and read
        /// by GetOffLineFightingData.
        /// </summary>
        private PlayerChangesAfterFight _offLineAward;

        #endregion

        /// <summary>
        /// Live HP by daldedor Guid for the main fight view. SetCurrentFightDaldedor rebuilds it
        /// for each record and SyncFightDaldedorHp updates it per line.
        /// GetAllFightDaldedorCurrentHp returns this same instance, so callers see later changes.
        /// </summary>
        private Dictionary<Guid, long> _normalFightDaldedor = new Dictionary<Guid, long>();

        /// <summary>
        /// Live HP for the fight window, kept the same way as _normalFightDaldedor but driven by
        /// the window queues.
        /// </summary>
        private Dictionary<Guid, long> _windowFightDaldedor = new Dictionary<Guid, long>();

        /// <summary>
        /// Fight-window record queue. FightIslandRecord appends to it and SetFightWindowCastInfo
        /// takes from its front.
        /// </summary>
        public List<FightResultInfo> FightWithIslandResultInfos = new List<FightResultInfo>();

        /// <summary>
        /// Fight-window line queue. It is filled from one expanded record at a time and drained by
        /// SendWindowFightRecordEvent or PassFightRecord.
        /// </summary>
        public Queue<ActionShowInfo> FightWithIslandCastActionShowInfos = new Queue<ActionShowInfo>();

        /// <summary>
        /// Only the award-name list is created here. The record, award and statistics objects are
        /// created in Init.
        /// </summary>
        public FightOperations()
        {
            _fristBossAwardDaldedors = new List<string>();
        }

        /// <summary>
        /// 战斗信息统计
        /// </summary>
        public FightStatistics FightStatisticsMsg { get; set; }

        /// <summary>
        /// 首次刷新战斗记录
        /// </summary>
        public bool FirstRequestFightRecord { get; private set; }

        /// <summary>
        /// 战斗相关
        /// </summary>
        internal override void Init()
        {
            // The base initialisation runs before this class sets up its own fight state.
            base.Init();

            // A fresh Record and award mean the fields are non-null before any fight response
            // arrives.
            _fightRecord = new Record();
            _playerChangesAfterFight = new PlayerChangesAfterFight();

            FightStatisticsMsg = new FightStatistics();
            // Stays true until the first CoGetFightRecordRequest completes and clears it.
            FirstRequestFightRecord = true;
        }

        /// <summary>
        /// 换地图
        /// </summary>
        /// <param name="_stageNum"></param>
        /// <param name="callback"></param>
        public void ChangeStage(byte _stageNum, Action<GameErrorCode> callback)
        {
            // Returns at once; the outcome arrives through callback once CoChangeStageRequest
            // finishes.
            StartCoroutine(CoChangeStageRequest(_stageNum, callback));
        }

        /// <summary>
        /// 换地图
        /// </summary>
        /// <param name="_stageNum"></param>
        /// <returns></returns>
        private IEnumerator CoChangeStageRequest(byte _stageNum, Action<GameErrorCode> callback)
        {
            // Send request.
            var c = StartCoroutine<GameErrorCode>(Network.Fight.CoChangeStage(_stageNum));
            // Suspends until the server answers, so everything below runs on a later frame.
            yield return c.ActualCoroutine;

            // The local stage is changed only on Ok, so a rejected change leaves CurrentStageNum
            // as it was.
            if (c.ReturnValue == GameErrorCode.Ok)
            {
                Client.CurrentPlayer.CurrentStageNum = _stageNum;
            }

            // The callback runs on success and on failure alike, with the raw error code.
            callback(c.ReturnValue);
        }

        /// <summary>
        /// 获取战斗信息
        /// </summary>
        /// <param name="callback"></param>
        public void GetOnlineStageFightRecord(Action<bool, GameErrorCode> callback)
        {
            // Starts the same coroutine that GetFightShowInfo uses, but with a callback chosen by
            // the caller.
            StartCoroutine(CoGetFightRecordRequest(callback));
        }

        /// <summary>
        /// 获取战斗信息
        /// </summary>
        /// <returns></returns>
        public IEnumerator CoGetFightRecordRequest(Action<bool, GameErrorCode> callback)
        {
            // Send request.
            var coroutine = StartCoroutine<GameErrorCode>(Network.Fight.CoGetOnlineStageFightRecord());
            // Waits for the record request; any records it brings are expected to reach the
            // player's fight queue while this wait is in progress.
            yield return coroutine.ActualCoroutine;

            // The first argument is always true, so callbacks can rely only on the error code.
            // FirstRequestFightRecord is cleared after the callback, so a callback on the first
            // request still sees true.
            callback(true, coroutine.ReturnValue);
            FirstRequestFightRecord = false;
        }

        #region  按顺序播放战斗记录

        /// <summary>
        /// 每次请求的战斗记录
        /// </summary>
        public Record CurrentShowRecord { get; private set; }

        /// <summary>
        /// 每次请求的战斗记录时获取到的战利品
        /// </summary>
        public PlayerChangesAfterFight CurrentShowFightAward { get; private set; }

        /// <summary>
        /// 设置当前战斗的所有信息
        /// </summary>
        /// <returns></returns>
        private bool SetFightCastInfo()
        {
            // These are the player's own collections, not copies, so every Remove and Enqueue
            // below changes them directly. The fight queue is used as a list from its front, and
            // the line queue is a FIFO queue.
            var _fightInfoQueue = Client.CurrentPlayer.FightResultInfos;
            var _actionInfoQueue = Client.CurrentPlayer.CastActionShowInfo;

            // Returns false only when there is no queued line and no queued fight. A new fight is
            // expanded only once the line queue is empty, so lines from two fights never mix.
            if (_actionInfoQueue.Count == 0 && _fightInfoQueue.Count == 0)
            {
                return false;
            }
            else if (_actionInfoQueue.Count == 0 && _fightInfoQueue.Count != 0)
            {
                
                // The record and award of the front entry become the ones shown until its lines
                // run out.
                CurrentShowRecord = _fightInfoQueue[0].FightRecord;
                CurrentShowFightAward = _fightInfoQueue[0].FightAward;
                // The fight is dequeued before its text is built. Each FightResultInfo is played
                // exactly once.
                _fightInfoQueue.Remove(_fightInfoQueue[0]);
                // RecordToText returns groups: the opening line, then one group per cast, then the
                // settlement group. They are flattened into the line queue in that order.
                var infolist = GameManager.Instance.FightLogic.RecordToText(CurrentShowRecord, CurrentShowFightAward);
                foreach (var ilist in infolist)
                {
                    foreach (var i in ilist)
                    {
                        _actionInfoQueue.Enqueue(i);
                    }
                }

                #region 设置一页开始前我方精灵的信息

                // Snapshots our team's info at the start of the fight, before any lines are
                // played.
                MyDaldedorCurrentInfo.Clear();
                foreach (var Daldedorinfo in CurrentShowRecord.PlayerFightDaldedorInfos)
                {
                    MyDaldedorCurrentInfo.Add(Daldedorinfo);
                }

                #endregion

                // An empty name is passed because this event describes the fight now starting, not
                // the next opponent.
                FightChangeEnemyEventArgs fightchange = new FightChangeEnemyEventArgs(CurrentShowRecord, "");
                // The HP map is rebuilt before the change-enemy event, so listeners read starting
                // HP for the new record.
                GameManager.Instance.FightLogic.SetCurrentFightDaldedor(fightchange, _normalFightDaldedor);
                LogicEventHolder.OnChangePlayerFightEnemy(fightchange);
                // Announces the next queued fight, if any, after the current one has been taken
                // off the queue.
                SetNextPlayerInfoEvent();
                return true;
            }
            // Lines from the current record are still queued, so the caller keeps playing them and
            // the fight queue is left untouched.
            return true;
        }

        /// <summary>
        /// 发送下一个玩家的信息
        /// </summary>
        public void SetNextPlayerInfoEvent()
        {
            // Peeks at the front entry without removing it, so the next SetFightCastInfo still
            // finds it there.
            var queuedFightCount = Client.CurrentPlayer.FightResultInfos.Count;
            if (queuedFightCount != 0)
            {
                // The event carries the upcoming record and its NextFightPlayerName. That name is
                // set only by FightBossRecord, so other entries carry whatever FightResultInfo
                // holds by default.
                FightChangeEnemyEventArgs fightchange = new FightChangeEnemyEventArgs(Client.CurrentPlayer.FightResultInfos[0].FightRecord, Client.CurrentPlayer.FightResultInfos[0].NextFightPlayerName);
                LogicEventHolder.OnSetNextPlayerFightInfo(fightchange);
            }
        }

        /// <summary>
        /// 获取战斗信息,自动播放战斗记录协议
        /// </summary>
        public void GetFightShowInfo()
        {
            // The first call skips the wait. After that, an empty line queue sends a null
            // "waiting" event on up to 10 calls before a new record is requested, and the
            // countdown is then reset.
            if (showWaitText)
            {
                // The countdown runs only while no line is queued. When lines are waiting, Timer
                // is left unchanged and a line is played at once.
                var queuedLineCount = Client.CurrentPlayer.CastActionShowInfo.Count;
                if (queuedLineCount == 0)
                {
                    Timer -= 1;
                    if (Timer >= 0)
                    {
                        // Both arguments are null, which marks this event as a waiting tick rather
                        // than a fight line.
                        LogicEventHolder.OnPlayerFightRecord(new FightShowInfoArgs(null, null));
                        return;
                    }
                    // The countdown has run out; it is reset here, and the code falls through to
                    // request a new record.
                    Timer = 10;
                }
            }
            else
            {
                showWaitText = true;
            }
            // If nothing is queued, a new record is requested, but only while the fight UI exists.
            // The callback plays its first line when the request succeeds.
            if (!SetFightCastInfo())
            {
                // Records are requested only while the UI named UI_Fight exists, so polling after
                // that screen closes sends no network traffic.
                if (GameManager.Instance.UIManager.IsUIExistByName("UI_Fight"))
                {
                    // Runs asynchronously; GetOnlineStageFightCallback plays the first line once
                    // the response is in.
                    StartCoroutine(CoGetFightRecordRequest(GetOnlineStageFightCallback));
                }
                return;
            }
            // Reached when lines are available, either left from before or just expanded from a
            // new record.
            SendFightRecordEvent();
        }

        /// <summary>
        /// 获取在线战斗记录后的回调
        /// </summary>
        /// <param name="isHasRecord"></param>
        /// <param name="err"></param>
        private void GetOnlineStageFightCallback(bool isHasRecord, GameErrorCode err)
        {
            if (err != GameErrorCode.Ok)
            {
                // A failed request shows the error's text in a tip box, and no line is played.
                GameManager.Instance.UIManager.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(err), 4);
            }
            else if (isHasRecord && SetFightCastInfo())
            {
                // Plays the first line only when SetFightCastInfo actually found something after
                // the response.
                SendFightRecordEvent();
            }
        }

        /// <summary>
        /// 发送战斗记录单条信息
        /// </summary>
        private void SendFightRecordEvent()
        {
            // Nothing happens on an empty queue, so repeated calls are harmless.
            if (Client.CurrentPlayer.CastActionShowInfo.Count != 0)
            {
                // Each line is removed as it is shown, so it is never shown twice.
                ActionShowInfo info = Client.CurrentPlayer.CastActionShowInfo.Dequeue();
                FightShowInfoArgs FightShowInfo = new FightShowInfoArgs(info, CurrentShowRecord);
                // HP is synced before the line event is raised, so listeners read the updated
                // values.
                GameManager.Instance.FightLogic.SyncFightDaldedorHp(FightShowInfo, _normalFightDaldedor);
                LogicEventHolder.OnPlayerFightRecord(FightShowInfo);
            }
        }

        /// <summary>
        /// 根据当前战斗的金台设置对应精灵的血量
        /// </summary>
        /// <param name="info"></param>
        /// <param name="_fightDaldedor"></param>
        public void SetCurrentFightDaldedor(FightChangeEnemyEventArgs info, Dictionary<Guid, long> _fightDaldedor)
        {
            // Rebuilt for each fight. Our team and the enemy team start at MaxHp. Add throws if
            // one Guid appears on both sides.
            _fightDaldedor.Clear();
            // Each Id must be unique across both teams, because Dictionary.Add throws on a repeat.
            foreach (var daldedorInfo in info.RecordInfo.PlayerFightDaldedorInfos)
            {
                // Our team is entered first, at full HP.
                _fightDaldedor.Add(daldedorInfo.Id, daldedorInfo.MaxHp);
            }
            foreach (var daldedorInfo in info.RecordInfo.EnemyFightDaldedorsInfos)
            {
                // The enemy team is added at full HP as well.
                _fightDaldedor.Add(daldedorInfo.Id, daldedorInfo.MaxHp);
            }
            // Pre-round buffs can already change HP. Only the last action of each entry is
            // applied, and a later victim overwrites the caster's HP.
            foreach (var daldedorAction in info.RecordInfo.AddBuffBeforeRound)
            {
                // Null entries and entries without actions are skipped.
                if (daldedorAction != null && daldedorAction.Actions.Count > 0)
                {
                    // Example: if the last action hits A, then B, A's HP is set to A's TargetHp.
                    // The caster is set to A's SelfHp, then overwritten by B's SelfHp.
                    var action = daldedorAction.Actions[daldedorAction.Actions.Count - 1];
                    foreach (var victim in action.Victims)
                    {
                        _fightDaldedor[victim.TargetId] = victim.TargetHp;
                        _fightDaldedor[action.CastId] = victim.SelfHp;
                    }
                }
            }
        }

        /// <summary>
        /// 根据战斗记录同步血量
        /// </summary>
        /// <param name="info"></param>
        /// <param name="_fightDaldedor"></param>
        public void SyncFightDaldedorHp(FightShowInfoArgs info, Dictionary<Guid, long> _fightDaldedor)
        {
            // An all-enemy or team-wide entry carries one item per target in AllDaldedorInfos. Ids
            // not in the map, including Guid.Empty on text-only lines, are ignored.
            if (info.FightShowInfo.TargetType == DaldedorTargetTypes.EnemyAll || info.FightShowInfo.TargetType == DaldedorTargetTypes.SelfAll)
            {
                // Each sub-entry can update both a self and a target HP.
                foreach (var detailDaldedorinfo in info.FightShowInfo.AllDaldedorInfos)
                {
                    if (_fightDaldedor.ContainsKey(detailDaldedorinfo.SelfId))
                    {
                        _fightDaldedor[detailDaldedorinfo.SelfId] = detailDaldedorinfo.SelfHp;
                    }
                    if (_fightDaldedor.ContainsKey(detailDaldedorinfo.TargetId))
                    {
                        _fightDaldedor[detailDaldedorinfo.TargetId] = detailDaldedorinfo.TargetHp;
                    }
                }
            }
            else
            {
                // A single-target line writes SelfHp first and TargetHp second. When SelfId equals
                // TargetId, as on heal or confusion lines, TargetHp is what remains.
                if (_fightDaldedor.ContainsKey(info.FightShowInfo.SelfId))
                {
                    _fightDaldedor[info.FightShowInfo.SelfId] = info.FightShowInfo.SelfHp;
                }

                if (_fightDaldedor.ContainsKey(info.FightShowInfo.TargetId))
                {
                    _fightDaldedor[info.FightShowInfo.TargetId] = info.FightShowInfo.TargetHp;
                }
            }
        }

        /// <summary>
        /// 获得战斗进行中本方的所有精灵的即时血量信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<Guid, long> GetAllFightDaldedorCurrentHp()
        {
            // Returns the live map rather than a copy; later syncs show through in the caller's
            // reference.
            return _normalFightDaldedor;
        }

        /// <summary>
        /// 获取小窗口战斗进行中本方的所有精灵的即时血量信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<Guid, long> GetWindowFightDaldedorCurrentHp()
        {
            // The window map is returned live as well.
            return _windowFightDaldedor;
        }

        #endregion

        #region 闯关战斗记录

        /// <summary>
        /// 闯关战斗记录
        /// </summary>
        /// <param name="_record"></param>
        public void SetFightRecord(FightInStageResponse _record)
        {
            // Overwrites the stored record and award with the newest stage fight.
            _fightRecord = _record.FightRecord;
            _playerChangesAfterFight = _record.PlayerChangesAfterFight;

            var fightResult = new FightResultInfo();
            fightResult.FightRecord = _record.FightRecord;
            fightResult.FightAward = _record.PlayerChangesAfterFight;
            // Appended at the back, so it plays only after every record already queued.
            Client.CurrentPlayer.FightResultInfos.Add(fightResult);

            // MaxStageNum takes the server value unconditionally here. Unlike FightBossRecord,
            // CurrentStageNum is not moved.
            Client.CurrentPlayer.MaxStageNum = _record.MaxStageNum;

            // The award is applied only on a win, but the record is always queued for playback and
            // always counted in the statistics.
            if (_record.FightRecord.Win)
            {
                PlayerChangeAfterFight(_record.PlayerChangesAfterFight);
            }

            //战斗统计记录增加
            FightStatisticsMsg.FightAllCount += 1;
            // Example: a record with 3 rounds adds 1 to FightAllCount and 3 to FightRoundCount.
            FightStatisticsMsg.FightRoundCount += _record.FightRecord.Rounds.Count;
        }

        #endregion

        #region 闯关boss胜利统计

        /// <summary>
        /// Filled only by StageStatusResponse; 0 until it runs.
        /// </summary>
        public int StageWinCount { get; private set; }

        public int StageLossCount { get; private set; }

        /// <summary>
        /// 获取胜利情况
        /// </summary>
        /// <returns></returns>
        public IEnumerator CoGetStageStatus(Action<GameErrorCode> callback)
        {
            // Send request.
            var coroutine = StartCoroutine<GameErrorCode>(Network.Fight.CoGetStageStatus());
            yield return coroutine.ActualCoroutine;

            // The callback gets only the error code, so the counts must be read from the
            // properties afterwards.
            callback(coroutine.ReturnValue);
        }

        /// <summary>
        /// 获取胜利情况之后的赋值
        /// </summary>
        /// <param name="winCount"></param>
        /// <param name="lossCount"></param>
        public void StageStatusResponse(int winCount,int lossCount)
        {
            // Both counts are replaced, not added to.
            StageWinCount = winCount;
            StageLossCount = lossCount;
        }
        #endregion

        #region 守关BOSS战斗以及扫荡Boss是否可用

        /// <summary>
        /// 请求挑战关口内的Boss
        /// </summary>
        /// <param name="_stageNum"></param>
        /// <param name="useMoney"></param>
        /// <param name="callback"></param>
        public void FightWithStageBoss(byte _stageNum, bool useMoney, Action<GameErrorCode> callback)
        {
            // Stored before the request starts, so FightBossRecord can label the boss while the
            // response is handled.
            _fightWithBossUseMoney = useMoney;
            _currentFightWithBossStageNum = _stageNum;
            StartCoroutine(CoFightWithStageBossRequest(_stageNum, callback));
        }

        /// <summary>
        /// 请求挑战关口内的Boss
        /// </summary>
        /// <param name="_stageNum"></param>
        /// <returns></returns>
        private IEnumerator CoFightWithStageBossRequest(byte _stageNum, Action<GameErrorCode> callback)
        {
            // Send request.
            var c = StartCoroutine<GameErrorCode>(Network.Fight.CoFightWithStageBoss(_stageNum));
            yield return c.ActualCoroutine;

            // The outcome reaches the caller only as an error code; the fight itself arrives
            // through FightBossRecord.
            callback(c.ReturnValue);
        }

        /// <summary>
        /// 挑战关口Boss的战斗记录
        /// </summary>
        /// <param name="_record"></param>
        public void FightBossRecord(FightInStageResponse _record)
        {
            // Unlike SetFightRecord, boss fights are not added to FightStatisticsMsg.
            _fightRecord = _record.FightRecord;

            var fightResult = new FightResultInfo();
            fightResult.FightRecord = _record.FightRecord;
            fightResult.FightAward = _record.PlayerChangesAfterFight;

            // Only the first enemy's group type is checked. This assumes the record has at least
            // one enemy.
            if (fightResult.FightRecord.EnemyFightDaldedorsInfos[0].GroupType == GroupTypes.Boss)
            {
                // The label uses the name of the stage template for _currentFightWithBossStageNum,
                // looked up through the one-entry cache in GetMapTemplateBySerialNum.
                fightResult.NextFightPlayerName = string.Format("{0} 守关BOSS".Localization(),
                                                                GetMapTemplateBySerialNum(_currentFightWithBossStageNum)
                                                                    .Name);
            }
            // Queued behind any stage fights still waiting, so the boss fight plays in arrival
            // order.
            Client.CurrentPlayer.FightResultInfos.Add(fightResult);
            _playerChangesAfterFight = _record.PlayerChangesAfterFight;

            // The current stage moves to the new max only when the max advances, and this must be
            // checked before MaxStageNum is overwritten below.
            if (_record.MaxStageNum > Client.CurrentPlayer.MaxStageNum)
            {
                // Example: with MaxStageNum 12, a response of 13 moves the current stage to 13,
                // while a response of 12 leaves it as it is.
                Client.CurrentPlayer.CurrentStageNum = _record.MaxStageNum;
            }
            Client.CurrentPlayer.MaxStageNum = _record.MaxStageNum;

            if (_record.FightRecord.Win)
            {
                PlayerChangeAfterFight(_record.PlayerChangesAfterFight);
            }
            // The announced fight is the front of the queue, which may be an earlier record rather
            // than this boss fight.
            SetNextPlayerInfoEvent();
            int queuedFightCount = Client.CurrentPlayer.FightResultInfos.Count;
            // The count includes the entry just added.
            LogicEventHolder.OnShowFightQueueInfo(queuedFightCount);
            LogicEventHolder.OnShowChangeMapTip();

        }

        /// <summary>
        /// 检查当前等级能否挑战关卡中的boss
        /// </summary>
        /// <param name="stageNum"></param>
        /// <returns></returns>
        public GameErrorCode CheckCanFightWithStageBoss(byte stageNum)
        {
            // The check itself lives in the shared operator, which the server side can use as
            // well.
            return GameManager.Instance.PlayerLogic.SharedPlayerOperator.CanFightWithStageBoss(stageNum);
        }

        /// <summary>
        /// 判段该关卡是否能挑战
        /// </summary>
        /// <param name="stageNum"></param>
        /// <returns></returns>
        public GameErrorCode CheckCanSweepStageBoss(byte stageNum, out uint useRealMoney, out int leftCount)
        {
            // The template may be null when no VIP template has the player's level; it is passed
            // on as it is.
            var vipTemp = GetVipTemplateByLevel(Client.CurrentPlayer.VipLevel);
            // The calculated server time is passed in, so time-based limits follow the server's
            // clock rather than the device's.
            return GameManager.Instance.PlayerLogic.SharedPlayerOperator.CanSweepStageBoss(stageNum, vipTemp, out useRealMoney, GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime(), out leftCount);
        }

        /// <summary>
        /// 事件奖励变化
        /// </summary>
        /// <param name="data"></param>
        public void PlayerChangeAfterFight(PlayerChangesAfterFight data)
        {
            // The award is split three ways: items and equipment, player exp and gold, and
            // daldedor gains with exp.
            Game.BackpackLogic.ProcessAutoFightTrophy(data.AddItems, data.AddPlayerEquipments);
            Game.PlayerLogic.ProcessAutoFightTrophy(data.PlayerAddExp, data.PlayerIncreaseGameMoney);
            Game.DaldedorLogic.ProcessAutoFightTrophy(data.AddDaldedors.DaldedorEntities, data.DaldedorIncreaseExp.Daldedors);
        }

        /// <summary>
        /// 扫荡Boss
        /// </summary>
        /// <param name="_stageNum"></param>
        /// <param name="useMoney"></param>
        /// <param name="callbackAction"></param>
        public void SweepStageBoss(byte _stageNum, bool useMoney, Action<PlayerChangesAfterFight, ulong, GameErrorCode> callbackAction)
        {
            // Shares the boss-request fields with FightWithStageBoss, so the latest of the two
            // calls decides their values.
            _fightWithBossUseMoney = useMoney;
            _currentFightWithBossStageNum = _stageNum;
            StartCoroutine(CoSweepStageBossRequest(_stageNum, callbackAction));
        }

        /// <summary>
        /// 扫荡据点Boss
        /// </summary>
        /// <param name="_stageNum"></param>
        /// <returns></returns>
        private IEnumerator CoSweepStageBossRequest(byte _stageNum, Action<PlayerChangesAfterFight, ulong, GameErrorCode> callback)
        {
            // Send request.
            var c = StartCoroutine<GameErrorCode>(Network.Fight.CoSweepStageBoss(_stageNum));
            // Waits for the sweep; SweepStageBossAwardResult is expected to run during this wait.
            yield return c.ActualCoroutine;

            // These values are read after the request completes and are expected to have been
            // stored by SweepStageBossAwardResult while the response was handled. On failure,
            // values from an earlier call are passed.
            callback(_playerChangesAfterFight, _sweepStageAwardGamemoney, c.ReturnValue);
        }

        /// <summary>
        /// 返回扫荡的结果
        /// </summary>
        /// <param name="award"></param>
        /// <param name="GameMoney"></param>
        public void SweepStageBossAwardResult(PlayerChangesAfterFight award, ulong GameMoney)
        {
            // The sweep award replaces the shared award field that quick fight and stage fights
            // also use.
            _playerChangesAfterFight = award;
            _sweepStageAwardGamemoney = GameMoney;
            PlayerChangeAfterFight(_playerChangesAfterFight);
            // The award is applied before SweepFightWinBoss on the player logic is called.
            GameManager.Instance.PlayerLogic.SweepFightWinBoss();
        }
        #endregion

        #region 快速战斗清障

        /// <summary>
        /// 快速战斗
        /// </summary>
        /// <param name="callback"></param>
        public void QuickFightInStage(Action<MutipleFightRecord, PlayerChangesAfterFight, GameErrorCode> callback)
        {
            // Returns at once; the batch result arrives through the callback.
            StartCoroutine(CoQuickFightInStage(callback));
        }

        /// <summary>
        /// 快速战斗
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        private IEnumerator CoQuickFightInStage(Action<MutipleFightRecord, PlayerChangesAfterFight, GameErrorCode> callback)
        {
            // Send request.
            var coroutine = StartCoroutine<GameErrorCode>(Network.Fight.CoQuickFightInStage());
            // Waits for the quick-fight response that fills _mutipleFightRecord.
            yield return coroutine.ActualCoroutine;
            // Returns the fields set by SetQucikFightInStageData during the request; on failure
            // they hold earlier data.
            callback(_mutipleFightRecord, _playerChangesAfterFight, coroutine.ReturnValue);
        }

        /// <summary>
        /// 设置并刷新快速战斗数据
        /// </summary>
        /// <param name="response"></param>
        public void SetQucikFightInStageData(QuickFightResponse response)
        {
            // Stored for CoQuickFightInStage to hand back once its wait ends.
            _mutipleFightRecord = response.MutipleFightRecord;
            _playerChangesAfterFight = response.PlayerChangesAfterFight;

            //只有当成功几次的时候才增物品
            Game.PlayerLogic.SharedPlayerOperator.UseRealMoney(response.UseRealMoney, response.UseRealMoney, LogEventTypes.RealMoneyChangeReasons.QuickFightInStage);
            Client.CurrentPlayer.RealMoney = response.RealMoney;
            // The usage count and last-use time come straight from the server, so the next
            // CheckCanQuickFightInStage sees the server's limits.
            Client.CurrentPlayer.UseQuickFightCount = response.UseQuickFightCount;
            Client.CurrentPlayer.LastUseQuickFightTime = response.LastUseQuickFightTime;
            // Rewards are applied only when at least one fight in the batch was won.
            if (response.MutipleFightRecord.WinCount > 0)
            {
                // Example: a batch of 5 fights with 0 wins applies no award, while 1 win applies
                // the whole PlayerChangesAfterFight once.
                PlayerChangeAfterFight(response.PlayerChangesAfterFight);
            }
        }

        #endregion

        #region 在线战斗分解设置

        /// <summary>
        /// 发送在线战斗的分解设置
        /// </summary>
        /// <param name="value"></param>
        /// <param name="callback"></param>
        public IEnumerator CoSetOnlineFightSellEquipment(byte value, Action<GameErrorCode> callback)
        {
            // Send request.
            var coroutine = StartCoroutine<GameErrorCode>(Network.Fight.CoSetOnlineFightSellEquipment(value));
            // Waits for the server to accept the new setting.
            yield return coroutine.ActualCoroutine;
            if (coroutine.ReturnValue == GameErrorCode.Ok)
            {
                // The local setting changes only on Ok, so a failure keeps the previous value.
                Client.CurrentPlayer.OnlineFightSellEquipmentSettings = value;
            }
            // The callback runs in every case.
            callback(coroutine.ReturnValue);
        }

        #endregion

        #region 战斗信息文字转化

        /// <summary>
        /// 将一场战斗信息转化成界面所需的文字区域形式
        /// </summary>
        /// <param name="record"></param>
        /// <param name="award"></param>
        /// <returns></returns>
        public List<List<ActionShowInfo>> RecordToText(Record record, PlayerChangesAfterFight award)
        {
            // Each inner list is one group of lines for a single step of the fight. The UI later
            // flattens the groups into one queue.
            var allInfo = new List<List<ActionShowInfo>>();
            string text = "";

            // Only the first enemy decides the opening text. Group types not listed here leave an
            // empty first line.
            switch (record.EnemyFightDaldedorsInfos[0].GroupType)
            {
                case GroupTypes.Boss:
                    text = "正在准备挑战BOSS......".Localization();
                    break;
                case GroupTypes.FirstKillStageNum:
                    text = "正在准备挑战BOSS......".Localization();
                    break;
                case GroupTypes.GuildBoss:
                    text = "正在准备挑战公会BOSS......".Localization();
                    break;
                case GroupTypes.IslandBoss:
                    text = "战斗开始...".Localization();
                    break;
                case GroupTypes.Player:
                    text = string.Format("正在准备向 {0} 发起挑战...".Localization(), record.EnemeyName);
                    break;
            }
            List<ActionShowInfo> one = new List<ActionShowInfo>();
            ActionShowInfo OneLine = new ActionShowInfo();
            OneLine.Message = text;
            // Guid.Empty ids and zero HP mean SyncFightDaldedorHp finds no key for this line, so
            // the opening text changes no HP.
            OneLine.TargetId = OneLine.SelfId = Guid.Empty;
            OneLine.SelfHp = OneLine.TargetHp = 0;
            one.Add(OneLine);
            allInfo.Add(one);
            // Casts are expanded in record order, round by round and action by action, so playback
            // follows the server's sequence.
            foreach (var round in record.Rounds)
            {
                foreach (var daldedorAction in round.DaldedorActions)
                {
                    foreach (var cast in daldedorAction.Actions)
                    {
                        var actionInfoList = GetCastActionShowList(cast, record);
                        allInfo.Add(actionInfoList);
                    }
                }
            }
            // The settlement entry is always last and is the only one with GameOver set.
            allInfo.Add(FightAwardToText(award, record.Win, record.Escaped));
            return allInfo;
        }

        /// <summary>
        /// 获取本局战斗结算文字描述
        /// </summary>
        /// <param name="award"></param>
        /// <param name="iswin"></param>
        /// <returns></returns>
        private static List<ActionShowInfo> FightAwardToText(PlayerChangesAfterFight award, bool iswin, bool isEscaped)
        {
            // The settlement text is built in one StringBuilder, so the whole summary arrives as a
            // single line.
            StringBuilder sb = new StringBuilder();
            if (iswin)
            {
                sb.Append("\n战斗胜利！\n".Localization());
            }
            else
            {
                // An escape counts as a loss, and its line is written before the loss line.
                if (isEscaped)
                {
                    sb.Append("\n敌人逃跑了！\n".Localization());
                    sb.Append("战斗失败！\n".Localization());
                }
                else
                {
                    sb.Append("\n战斗失败！\n".Localization());
                }

            }
            string str;
            // Each award part is added only when it is non-zero. Example: 150 gold and 0 exp give
            // a result line followed by one gold line.
            if (award.PlayerIncreaseGameMoney.AddGameMoney != 0)
            {
                str = "获得金币：".Localization() + award.PlayerIncreaseGameMoney.AddGameMoney;
                sb.Append(GetTextColorByType(str, TextColorType.GameMoney) + "\n");
            }
            if (award.PlayerAddExp.AddExp != 0)
            {
                str = "战斗经验：".Localization() + award.PlayerAddExp.AddExp;
                sb.Append(GetTextColorByType(str, TextColorType.Exp) + "\n");
            }
            // Items, equipment and daldedors all use the Exp color type; only gold uses the
            // GameMoney type.
            if (award.AddItems.Items.Count != 0)
            {
                str = string.Format("获得物品：{0}件".Localization(), award.AddItems.Items.Count);
                sb.Append(GetTextColorByType(str, TextColorType.Exp) + "\n");
            }
            if (award.AddPlayerEquipments.PlayerEquipmentEntities.Count != 0)
            {
                str = string.Format("获得训练师装备：{0}件".Localization(), award.AddPlayerEquipments.PlayerEquipmentEntities.Count);
                sb.Append(GetTextColorByType(str, TextColorType.Exp) + "\n");
            }
            if (award.AddDaldedors.DaldedorEntities.Count != 0)
            {
                str = string.Format("获得精灵：{0}个".Localization(), award.AddDaldedors.DaldedorEntities.Count);
                sb.Append(GetTextColorByType(str, TextColorType.Exp) + "\n");
            }

            var one = new List<ActionShowInfo>();
            var oneLine = new ActionShowInfo();
            // The message keeps its leading and trailing newlines, and is not passed through the
            // comma trim at the end of GetCastActionShowList.
            oneLine.Message = sb.ToString();
            oneLine.TargetId = oneLine.SelfId = Guid.Empty;
            oneLine.SelfHp = oneLine.TargetHp = 0;
            oneLine.IsWin = iswin;
            // GameOver marks this line as the final one of the record.
            oneLine.GameOver = true;
            one.Add(oneLine);
            return one;
        }
        /// <summary>
        /// 根据Id获取带颜色的精灵名称
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        private static string GetDaldedorColorNameById(Guid Id, Record record)
        {
            // Our team is searched first, so if an Id appeared on both sides the player-side color
            // tag would win.
            string text = "";
            foreach (var FpInfo in record.PlayerFightDaldedorInfos)
            {
                if (FpInfo.Id == Id)
                {
                    // The name is wrapped in the player-side color tag, closed by [-].
                    text = string.Format("[00ca18]{0}[-]", FpInfo.Name);
                    return text;
                }
            }
            foreach (var FpInfo in record.EnemyFightDaldedorsInfos)
            {
                if (FpInfo.Id == Id)
                {
                    // The name is wrapped in the enemy-side color tag.
                    text = string.Format("[ff0000]{0}[-]", FpInfo.Name);
                    return text;
                }
            }
            // An Id not found on either side gives an empty string, for example Guid.Empty.
            return text;
        }

        /// <summary>
        /// 根据字体类型返回不同颜色文字
        /// </summary>
        /// <param name="str"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTextColorByType(string str, TextColorType type)
        {
            // None, and any value without a case, returns the text unchanged.
            var returnstr = str;
            switch (type)
            {
                case TextColorType.PlayerDaldedor:
                    returnstr = string.Format("[00ca18]{0}[-]", str);
                    break;
                case TextColorType.EnemyDaldedor:
                    returnstr = string.Format("[ff0000]{0}[-]", str);
                    break;
                case TextColorType.MapName:
                    returnstr = string.Format("[0888d9]{0}[-]", str);
                    break;
                case TextColorType.SkillName:
                    returnstr = string.Format("[8400ff]{0}[-]", str);
                    break;
                case TextColorType.GameMoney:
                    returnstr = string.Format("[f2d800]{0}[-]", str);
                    break;
                case TextColorType.Exp:
                    returnstr = string.Format("[0cd5ed]{0}[-]", str);
                    break;
                // Attrubute uses the same tag as GameMoney.
                case TextColorType.Attrubute:
                    returnstr = string.Format("[f2d800]{0}[-]", str);
                    break;
                // OffLineFight uses the same tag as Exp.
                case TextColorType.OffLineFight:
                    returnstr = string.Format("[0cd5ed]{0}[-]", str);
                    break;
            }
            return returnstr;
        }
        /// <summary>
        /// Selects the color tag that GetTextColorByType wraps around a piece of text.
        /// </summary>
        public enum TextColorType
        {
            None,
            PlayerDaldedor,
            EnemyDaldedor,
            MapName,
            SkillName,
            GameMoney,
            Exp,
            Attrubute,
            OffLineFight
        }

        /// <summary>
        /// 对CastAction中不同的释放类型做解析分开
        /// </summary>
        /// <param name="cast"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        private List<ActionShowInfo> GetCastActionShowList(CastAction cast, Record record)
        {
            // Every line built below goes into this list, and the list is returned as a single
            // group of RecordToText.
            var actionInfoList = new List<ActionShowInfo>();

            // CastType is a flag set, so several conditions can hold at once. Berserk is checked
            // on its own, and the rest form one else-if chain.
            var canExcueAction = cast.CastType;
            // The Berserk line stands alone and can come before whichever line the chain produces
            // for the same cast.
            if (canExcueAction.HasFlag(CastType.Berserk))
            {
                var actionInfo = new ActionShowInfo();
                var text = string.Format("{0} 陷入狂暴状态,伤害增加".Localization(), GetDaldedorColorNameById(cast.CastId, record));
                actionInfo.Message = text;
                actionInfoList.Add(actionInfo);
            }
            // Burn and poison ticks from all victims are summed into one line. For example, a burn
            // of -12 and a poison of -8 show as 20 damage with ChangeValue -20. The last victim's
            // SelfHp is taken as the caster's resulting HP.
            if (canExcueAction.HasFlag(CastType.SelfEffectActive) && cast.Victims.Count > 0)
            {
                //累加烧伤、中毒造成的伤害
                var stateinfo = new StringBuilder();
                // HpChange holds the summed burn and poison damage as a positive number.
                long HpChange = 0;
                Victim victinTempaory = null;
                foreach (var victim in cast.Victims)
                {
                    // Kept after the loop so the last victim's SelfHp can be read.
                    victinTempaory = victim;
                    if (victim.ActionType.HasFlag(ActionType.Burn))
                    {
                        stateinfo.Append("烧伤、".Localization());
                        HpChange += Math.Abs(victim.ChangeValue);
                    }
                    if (victim.ActionType.HasFlag(ActionType.Poison))
                    {
                        stateinfo.Append("中毒、".Localization());
                        HpChange += Math.Abs(victim.ChangeValue);
                    }
                }
                // The 、 separator is appended after each status name, so it is trimmed at the end.
                // The same separator is used as the join character elsewhere.
                string text = string.Format("{0} 因{1}受到{2}点伤害".Localization(), GetDaldedorColorNameById(cast.CastId, record), stateinfo.ToString().TrimEnd('、'), HpChange);
                var actionInfo = new ActionShowInfo();
                actionInfo.Message = text;
                actionInfo.ChangeValue = -HpChange;
                actionInfo.TargetId = cast.CastId;
                // Example: if the last victim's SelfHp is 40, both TargetHp and SelfHp are 40, so
                // SyncFightDaldedorHp sets the caster to 40.
                actionInfo.TargetHp = actionInfo.SelfHp = victinTempaory.SelfHp;
                actionInfoList.Add(actionInfo);
                // A caster left at 0 gets a separate line after the damage line.
                if (victinTempaory.SelfHp == 0)
                {
                    var LastActionInfo = new ActionShowInfo();
                    LastActionInfo.Message = string.Format("{0}倒下".Localization(), GetDaldedorColorNameById(cast.CastId, record));
                    actionInfoList.Add(LastActionInfo);
                }
            }
            else if (canExcueAction.HasFlag(CastType.Dead))
            {
                StringBuilder str = new StringBuilder();
                // The builder from the line above is replaced at once with one that starts with
                // the death text.
                str = new StringBuilder(string.Format("因为 {0} 的死亡，".Localization(), GetDaldedorColorNameById(cast.CastId, record)));
                foreach (var victim in cast.Victims)
                {
                    if (victim.ActionType.HasFlag(ActionType.RemoveEnemyEffects))
                    {
                        // Each victim flagged RemoveEnemyEffects adds one clause naming its target
                        // and the effects removed.
                        str.Append(string.Format("移除 {0} 的 {1} 异常状态，".Localization(), GetDaldedorColorNameById(victim.TargetId, record), GenerateEffectString(victim).TrimEnd('、')));
                    }
                }
                var actionInfo = new ActionShowInfo();
                actionInfo.Message = str.ToString().TrimEnd(',');
                actionInfoList.Add(actionInfo);
            }
            else if (canExcueAction.HasFlag(CastType.ReleaseSkill))
            {
                // Looked up before the blocked-status checks, because each of their messages shows
                // the skill's name.
                var skillTemp = GetDaldedorSkillTempBySkillId(cast.SkillId);
                // The blocking statuses are checked in the order paralysis, infatuation, freeze,
                // fear, and only the first one present produces a line.
                if (canExcueAction.HasFlag(CastType.Paralysis))
                {
                    var str = string.Format("{0} 由于麻痹效果，无法释放{1}技能".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skillTemp.Name, TextColorType.SkillName));
                    var actionInfo = new ActionShowInfo();
                    actionInfo.Message = str;
                    actionInfoList.Add(actionInfo);
                }
                else if (canExcueAction.HasFlag(CastType.Infatuated))
                {
                    var str = string.Format("{0} 由于着迷效果，无法释放{1}技能".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skillTemp.Name, TextColorType.SkillName));
                    var actionInfo = new ActionShowInfo();
                    actionInfo.Message = str;
                    actionInfoList.Add(actionInfo);
                }
                else if (canExcueAction.HasFlag(CastType.Freeze))
                {
                    var str = string.Format("{0} 由于冰冻效果，无法释放{1}技能".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skillTemp.Name, TextColorType.SkillName));
                    var actionInfo = new ActionShowInfo();
                    actionInfo.Message = str;
                    actionInfoList.Add(actionInfo);
                }
                else if (canExcueAction.HasFlag(CastType.Afraid))
                {
                    var str = string.Format("{0} 由于害怕效果，无法释放{1}技能".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skillTemp.Name, TextColorType.SkillName));
                    var actionInfo = new ActionShowInfo();
                    actionInfo.Message = str;
                    actionInfoList.Add(actionInfo);
                }
                else
                {
                    // The same skill template is fetched again through Game.TemplateManager, and
                    // this one drives the confused, status and damage branches.
                    var skilltemp = Game.TemplateManager.FindTemplateFromCache<DaldedorSkillTemplate>(cast.SkillId);

                    //判断混乱
                    if (skilltemp.ConfusedSkill)
                    {
                        // Only the first victim is read for a confusion self-hit. Reading it
                        // assumes the cast has at least one victim.
                        string str = string.Format("{0} 处于混乱状态，对自己造成{1}点伤害".Localization(), GetDaldedorColorNameById(cast.CastId, record), Math.Abs(cast.Victims[0].ChangeValue));
                        // The message, ChangeValue and both ids all come from the first victim
                        // only.
                        var actionInfo = new ActionShowInfo();
                        actionInfo.Message = str;
                        actionInfo.ChangeValue = cast.Victims[0].ChangeValue;
                        actionInfo.TargetId = actionInfo.SelfId = cast.Victims[0].TargetId;
                        actionInfo.TargetHp = actionInfo.SelfHp = cast.Victims[0].TargetHp;
                        actionInfoList.Add(actionInfo);
                        // When the first victim is left at 0, a second line follows the
                        // self-damage line.
                        if (cast.Victims[0].TargetHp == 0)
                        {
                            var LastActionInfo = new ActionShowInfo();
                            LastActionInfo.Message = string.Format("{0}倒下".Localization(), GetDaldedorColorNameById(cast.CastId, record));
                            actionInfoList.Add(LastActionInfo);
                        }
                    } //自己加buff
                    else if (skilltemp.Type == DaldedorSkillTypes.StatusMove)
                    {
                        if (skilltemp.TargetType == DaldedorTargetTypes.Self)
                        {
                            // Each victim is handled on its own, so one cast can produce several
                            // self lines.
                            foreach (var victim in cast.Victims)
                            {
                                //加回复血量 或者死亡大招
                                if (victim.ActionType.HasFlag(ActionType.SkillHpChange))
                                {
                                    // Math.Abs shows the amount as positive whatever the sign of
                                    // ChangeValue.
                                    string str = string.Format("{0} 对自己使用 {1},回复{2}点生命,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), Math.Abs(victim.ChangeValue));
                                    var actionInfo = new ActionShowInfo();
                                    actionInfo.Message = str;
                                    actionInfo.ChangeValue = victim.ChangeValue;
                                    actionInfo.TargetId = actionInfo.SelfId = victim.TargetId;
                                    actionInfo.TargetHp = actionInfo.SelfHp = victim.TargetHp;
                                    actionInfo.SkillTempName = skilltemp.Name;
                                    actionInfoList.Add(actionInfo);
                                }
                                else
                                {
                                    //清异常状态
                                    if (victim.ActionType.HasFlag(ActionType.RemoveSelfFreeze))
                                    {
                                        // Removing freeze and adding a buff are checked
                                        // separately, so one victim can yield both lines.
                                        string str = string.Format("{0} 施放 {1},解除自身冰冻,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName));
                                        var actionInfo = new ActionShowInfo();
                                        actionInfo.Message = str;
                                        actionInfo.SkillTempName = skilltemp.Name;
                                        actionInfoList.Add(actionInfo);
                                    }
                                    //加Buff
                                    if (victim.ActionType.HasFlag(ActionType.AddSelfBuff))
                                    {
                                        // SelfAttributes is inserted into the text as it is.
                                        string str = string.Format("{0} 对自己使用 {1},使自己 {2},".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), skilltemp.SelfAttributes);
                                        var actionInfo = new ActionShowInfo();
                                        actionInfo.Message = str;
                                        actionInfo.SkillTempName = skilltemp.Name;
                                        actionInfoList.Add(actionInfo);
                                    }
                                }
                            }
                        }
                        else if (skilltemp.TargetType == DaldedorTargetTypes.SelfSingle)
                        {

                            //效果 一人
                            foreach (var victim in cast.Victims)
                            {
                                // Only victims flagged SkillHpChange produce a line; any others in
                                // this cast are ignored.
                                if (victim.ActionType.HasFlag(ActionType.SkillHpChange))
                                {
                                    string str = string.Format("{0} 对 {1} 使用 {2},回复{3}点生命,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetDaldedorColorNameById(victim.TargetId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), Math.Abs(victim.ChangeValue));
                                    var actionInfo = new ActionShowInfo();
                                    actionInfo.Message = str;
                                    actionInfo.ChangeValue = victim.ChangeValue;
                                    actionInfo.SelfHp = victim.SelfHp;
                                    // Both ids point to the healed target. SyncFightDaldedorHp
                                    // writes SelfHp and then TargetHp to it, so the target ends at
                                    // TargetHp.
                                    actionInfo.TargetId = actionInfo.SelfId = victim.TargetId;
                                    actionInfo.TargetHp = victim.TargetHp;
                                    actionInfo.SkillTempName = skilltemp.Name;
                                    actionInfoList.Add(actionInfo);
                                }
                            }
                        }
                        else if (skilltemp.TargetType == DaldedorTargetTypes.SelfAll)
                        {
                            // SelfHpChange is a fraction shown as a percent. For example, 0.25 is
                            // displayed as 25.
                            string str = string.Format("{0} 对我方全部精灵使用 {1},回复{2}%生命,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), Math.Round(skilltemp.SelfHpChange * 100));
                            var actionInfo = new ActionShowInfo();
                            actionInfo.Message = str;
                            // One entry stands for the whole team-wide heal, and each healed
                            // target becomes a sub-entry of it.
                            actionInfo.SelfId = cast.CastId;
                            actionInfo.SkillTempName = skilltemp.Name;
                            actionInfo.TargetType = skilltemp.TargetType;
                            foreach (var victim in cast.Victims)
                            {
                                var victimInfo = new ActionShowInfo();
                                victimInfo.ChangeValue = victim.ChangeValue;
                                // The entry's SelfHp is overwritten once per victim, so it ends
                                // with the last victim's SelfHp.
                                actionInfo.SelfHp = victim.SelfHp;
                                victimInfo.TargetId = victim.TargetId;
                                victimInfo.TargetHp = victim.TargetHp;
                                // Sub-entries carry ChangeValue, TargetId and TargetHp, which
                                // SyncFightDaldedorHp reads when TargetType is SelfAll.
                                actionInfo.AllDaldedorInfos.Add(victimInfo);
                            }
                            actionInfoList.Add(actionInfo);
                        }
                    } //伤敌技能
                    else
                    {
                        if (skilltemp.TargetType == DaldedorTargetTypes.Self)
                        {
                            // A damaging skill with a Self target is not expected in a record; it
                            // throws rather than rendering.
                            throw new Exception("找李明");
                        }
                        // Collects consecutive hits on one target into one summary. It is reset
                        // whenever the victim's TargetId changes, so the victims of one target
                        // must be contiguous in cast.Victims for their hits to merge.
                        OneEnemyInfo oneE = new OneEnemyInfo();
                        //记录此技能有几个伤害目标
                        int Sum = cast.Victims.Count;

                        //用来记录目标数量，主要是在目标生命去小于0的时候需要Count不需要增减，但是
                        //是敌方生命小于0的时候也必须要跳出循环显示生命不足的内容。
                        int victimNum = 0;
                        //存储加Buff的回调string
                        ActionShowInfo addBuffStringInfo = new ActionShowInfo();
                        //存储伤害的回调string
                        ActionShowInfo damageStringInfo = new ActionShowInfo();
                        //存储死亡的回调string
                        ActionShowInfo deadStringInfo = new ActionShowInfo();
                        // These holders start out blank and are replaced by real entries as
                        // victims are read. Only the ones with a non-empty Message are output.
                        ActionShowInfo changeHpInfo = new ActionShowInfo();
                        // A running total across all targets of this cast, used only in the
                        // all-enemy message.
                        long AllTotalDamage = 0;
                        foreach (var victim in cast.Victims)
                        {
                            // The victim is held in its own variable for use after the grouping
                            // checks below.
                            var victinTempaory = victim;
                            // Incremented first, so within the loop victimNum equals the current
                            // index plus one, and cast.Victims[victimNum] is the next victim.
                            victimNum++;
                            // A victim whose TargetId equals the caster is the caster's own side
                            // effect, such as HP loss or self status. It is kept out of the
                            // per-target hit grouping.
                            if (victinTempaory.TargetId == cast.CastId)//收到自伤
                            {
                                // A self HP change becomes changeHpInfo; a later self HP change in
                                // the same cast replaces it.
                                if (victim.ActionType.HasFlag(ActionType.SkillHpChange))
                                {
                                    string str = string.Format("{0}因施放{1}生命降低{2},".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), Math.Abs(victinTempaory.ChangeValue));
                                    if (victinTempaory.SelfHp == 0)
                                    {
                                        // The fall text is passed through Localization twice, once
                                        // for the template and once for the formatted result.
                                        str += (string.Format("{0}倒下".Localization(), GetDaldedorColorNameById(cast.CastId, record))).Localization();
                                    }
                                    var actionInfo = new ActionShowInfo();
                                    actionInfo.Message = str;
                                    actionInfo.ChangeValue = victinTempaory.ChangeValue;
                                    actionInfo.TargetId = actionInfo.SelfId = victinTempaory.TargetId;
                                    actionInfo.TargetHp = actionInfo.SelfHp = victinTempaory.TargetHp;
                                    actionInfo.SkillTempName = skilltemp.Name;
                                    changeHpInfo = actionInfo;
                                }
                                else
                                {
                                    // Collects the names of statuses removed from the caster,
                                    // joined with 、 in the message.
                                    List<string> behindFouStr = new List<string>();
                                    StringBuilder reInfo = new StringBuilder();
                                    if (victim.ActionType.HasFlag(ActionType.RemoveSelfFreeze))
                                    {
                                        behindFouStr.Add("冰冻".Localization());
                                    }
                                    if (victim.ActionType.HasFlag(ActionType.RemoveSelfBurn))
                                    {
                                        behindFouStr.Add("烧伤".Localization());
                                    }
                                    if (victim.ActionType.HasFlag(ActionType.RemoveSelfPosion))
                                    {
                                        behindFouStr.Add("中毒".Localization());
                                    }

                                    // Example: freeze and burn removed together with a buff give
                                    // one line that lists both removals and the buff.
                                    if (victim.ActionType.HasFlag(ActionType.AddSelfBuff))
                                    {
                                        if (behindFouStr.Count >0)
                                        {
                                            reInfo.AppendFormat("{0} 施放 {1},解除自身 {2} 状态,使自己 {3},".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), String.Join("、", behindFouStr.ToArray()), skilltemp.SelfAttributes);
                                        }
                                        else
                                        {
                                            reInfo.AppendFormat("{0} 施放 {1},使自己 {2},".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), skilltemp.SelfAttributes);
                                        }
                                        ActionShowInfo actionInfo = new ActionShowInfo();
                                        actionInfo.Message = reInfo.ToString();
                                        actionInfo.SkillTempName = skilltemp.Name;
                                        addBuffStringInfo = actionInfo;
                                    }
                                    else
                                    {
                                        // With no buff and no removal, nothing is produced for
                                        // this self victim.
                                        if (behindFouStr.Count >0)
                                        {
                                            reInfo.AppendFormat("{0} 施放 {1},解除自身 {2} 状态,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), String.Join("、", behindFouStr.ToArray()));
                                            ActionShowInfo actionInfo = new ActionShowInfo();
                                            actionInfo.Message = reInfo.ToString();
                                            actionInfo.SkillTempName = skilltemp.Name;
                                            addBuffStringInfo = actionInfo;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                //遍历战斗目标传来的数组 不断判断其增益属性 每次到达一个新的ID则生成一个totalDsxt 并且加到對戰記錄那裏去
                                if (oneE.TargetId != victinTempaory.TargetId)
                                {
                                    //之前也有说到受击者的Id不在该OneEnemyInfo中，需要重置
                                    oneE.Reset(cast.CastId, victinTempaory.TargetId);
                                }
                                // Only hits add to HitCount and damage; anything else counts as a
                                // miss.
                                if (victinTempaory.ActionType.HasFlag(ActionType.Hit))
                                {
                                    if (oneE.HitCount == 0)
                                    {
                                        // The buff and status text and the EffectLevel come from
                                        // the first hit of the group only.
                                        oneE.FirstHitString = FristHitEnemyString(victinTempaory, record, skilltemp);
                                        oneE.EffectLevel = victinTempaory.EffectLevel;
                                    }
                                    oneE.HitCount += 1;
                                    if (victinTempaory.ActionType.HasFlag(ActionType.OneHitKo))
                                    {
                                        oneE.OneHitKo = true;
                                    }
                                    if (victinTempaory.ActionType.HasFlag(ActionType.Critical))
                                    {
                                        oneE.Critical = true;
                                    }
                                    if (victinTempaory.ActionType.HasFlag(ActionType.SelfDrain))
                                    {
                                        oneE.Drain = true;
                                        // Drain is summed as an absolute value across all hits of
                                        // the group.
                                        oneE.DrainValue += Math.Abs(victinTempaory.DrainHp);
                                    }
                                    if (victinTempaory.ActionType.HasFlag(ActionType.SelfRecoil))
                                    {
                                        oneE.DamageSelf = true;
                                        // Recoil is summed the same way, as an absolute value.
                                        oneE.DamageSelfValue += Math.Abs(victinTempaory.RecoilHp);
                                    }
                                    // Damage is summed as an absolute value, so the ChangeValue
                                    // assigned below is negative. For example, hits of -30 and -45
                                    // give TotalDamge 75 and ChangeValue -75.
                                    oneE.TotalDamge += Math.Abs(victinTempaory.ChangeValue);
                                }
                                else
                                {
                                    // A miss adds no damage, but it still updates the HP values
                                    // below.
                                    oneE.MissCount += 1;
                                }
                                // The HP values come from the latest victim of the group, so the
                                // summary shows the state after its last hit.
                                oneE.TargetHp = victinTempaory.TargetHp;
                                oneE.SelfHp = victinTempaory.SelfHp;
                                //在数据正式结束之后就不需要 结算了，因为之后cast.Victims[victimNum]也就是空不存在
                                if (victimNum == Sum || (cast.Victims[victimNum].TargetId != oneE.TargetId))
                                {
                                    // A group is flushed when the current victim is the last one,
                                    // or when the next victim has a different target. Example: for
                                    // victims A, A, B, A is flushed at victimNum 2 and B at
                                    // victimNum 3, which equals Sum. A self victim that follows
                                    // also triggers a flush.
                                    ActionShowInfo actionInfo = new ActionShowInfo();
                                    // Text comes from GenerateString, built from the group's
                                    // counts and flags.
                                    actionInfo.Message = oneE.GenerateString(cast, record, victinTempaory.TargetId, skilltemp);
                                    // ChangeValue is the group's total damage made negative.
                                    actionInfo.ChangeValue = -oneE.TotalDamge;
                                    actionInfo.TargetHp = oneE.TargetHp;
                                    actionInfo.TargetId = oneE.TargetId;
                                    actionInfo.SelfId = oneE.SelfId;
                                    actionInfo.SelfHp = oneE.SelfHp;
                                    actionInfo.SkillTempName = skilltemp.Name;
                                    actionInfo.Critical = oneE.Critical;
                                    actionInfo.TargetType = skilltemp.TargetType;

                                    // AllTotalDamage sums the negative ChangeValues, so the
                                    // team-wide message negates it back. For example, targets
                                    // taking 75 and 40 give -115, shown as 115.
                                    AllTotalDamage += actionInfo.ChangeValue;
                                    if (skilltemp.TargetType == DaldedorTargetTypes.EnemyAll)
                                    {
                                        // The message is rebuilt at every flush with the running
                                        // total, so the last flush carries the full sum. The
                                        // scalar fields hold the last target's values.
                                        damageStringInfo.Message = string.Format("{0} 使用 {1} 对敌方全体攻击,造成 {2} 点伤害".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skilltemp.Name, TextColorType.SkillName), -AllTotalDamage);
                                        damageStringInfo.ChangeValue = -oneE.TotalDamge;
                                        damageStringInfo.SelfId = cast.CastId;
                                        damageStringInfo.SelfHp = oneE.SelfHp;
                                        damageStringInfo.TargetHp = oneE.TargetHp;
                                        damageStringInfo.TargetId = oneE.TargetId;
                                        damageStringInfo.SkillTempName = skilltemp.Name;
                                        damageStringInfo.Critical = oneE.Critical;
                                        damageStringInfo.TargetType = DaldedorTargetTypes.EnemyAll;
                                        // For an all-enemy skill, every target's summary is added
                                        // to AllDaldedorInfos of one shared entry.
                                        // SyncFightDaldedorHp later walks that list to update each
                                        // target's HP.
                                        damageStringInfo.AllDaldedorInfos.Add(actionInfo);
                                    }
                                    else
                                    {
                                        // Only the single-target branch replaces the shared entry.
                                        damageStringInfo.TargetType = DaldedorTargetTypes.EnemySingle;
                                        // For a single-target skill, the shared entry is replaced
                                        // by this target's summary. The TargetType set on the line
                                        // above lands on the discarded object.
                                        damageStringInfo = actionInfo;
                                    }
                                    // deadStringInfo is replaced at each flush where someone
                                    // falls, so only the most recent death line is output.
                                    if (oneE.TargetHp == 0)
                                    {
                                        var deadInfo = new ActionShowInfo();
                                        var infoStr = string.Format("{0}倒下,".Localization(), GetDaldedorColorNameById(victinTempaory.TargetId, record));
                                        if (skilltemp.TargetType == DaldedorTargetTypes.EnemyAll)
                                        {
                                            deadInfo.Message += infoStr;
                                            deadInfo.TargetType = DaldedorTargetTypes.EnemyAll;
                                            deadStringInfo = deadInfo;
                                        }
                                        else
                                        {
                                            deadInfo.Message = infoStr;
                                            deadStringInfo = deadInfo;
                                        }
                                    }
                                    // The caster is checked after the target. If both are at 0,
                                    // the caster's fall line is the one kept.
                                    if (oneE.SelfHp == 0)
                                    {
                                        var deadInfo = new ActionShowInfo();
                                        var infoStr = string.Format("{0}倒下,".Localization(), GetDaldedorColorNameById(cast.CastId, record));
                                        if (skilltemp.TargetType == DaldedorTargetTypes.EnemyAll)
                                        {
                                            deadInfo.Message += infoStr;
                                            deadInfo.TargetType = DaldedorTargetTypes.EnemyAll;
                                            deadStringInfo = deadInfo;
                                        }
                                        else
                                        {
                                            deadInfo.Message = infoStr;
                                            deadStringInfo = deadInfo;
                                        }
                                    }
                                }
                            }
                        }
                        // Order of output: buff line, then damage, then death, then the
                        // self-damage line. The blank entries created above are skipped by this
                        // message check.
                        if (addBuffStringInfo.Message != "")
                            actionInfoList.Add(addBuffStringInfo);
                        if (damageStringInfo.Message != "")
                            actionInfoList.Add(damageStringInfo);
                        if (deadStringInfo.Message != "")
                            actionInfoList.Add(deadStringInfo);
                        if (changeHpInfo.Message != "")
                            actionInfoList.Add(changeHpInfo);
                    }
                }
            }
            else if (canExcueAction.HasFlag(CastType.Pass))
            {
                // Reached only when none of the earlier chain flags apply.
                var text = string.Format("{0} 没有可施放的技能,".Localization(), GetDaldedorColorNameById(cast.CastId, record));
                var actionInfo = new ActionShowInfo();
                actionInfo.Message = text;
                actionInfoList.Add(actionInfo);
            }
            else if (canExcueAction.HasFlag(CastType.Sleep))
            {
                // Sleep is checked last in the chain, so it produces a line only when none of the
                // other listed flags is set.
                var text = string.Format("{0} 睡着了，无法行动,".Localization(), GetDaldedorColorNameById(cast.CastId, record));
                var actionInfo = new ActionShowInfo();
                actionInfo.Message = text;
                actionInfoList.Add(actionInfo);
            }
            // Many message templates end with a comma so that fragments can be appended to them;
            // the trailing commas are stripped from every line here.
            var _endKeychar = new[] { ',' };
            foreach (var actionInfo in actionInfoList)
            {
                // TrimEnd removes every trailing ',' character, not just one.
                actionInfo.Message = actionInfo.Message.TrimEnd(_endKeychar);
            }
            return actionInfoList;
        }
        /// <summary>
        /// 生成在判断克制属性之后的文字
        /// </summary>
        /// <param name="victim"></param>
        /// <param name="record"></param>
        /// <param name="skillTemp"></param>
        /// <returns></returns>
        private string FristHitEnemyString(Victim victim, Record record, DaldedorSkillTemplate skillTemp)
        {
            // The clauses are added in a fixed order: buff, status added, status removed. The
            // result is empty when the victim has none of these.
            StringBuilder _str = new StringBuilder();
            if (victim.ActionType.HasFlag(ActionType.AddEnemyBuff))
            {
                _str.AppendFormat("使 {0} {1},".Localization(), GetDaldedorColorNameById(victim.TargetId, record), skillTemp.TargetAttributes);
            }
            if (victim.ActionType.HasFlag(ActionType.AddEnemyEffect))
            {
                _str.AppendFormat("对 {0} 施加 {1} 状态,".Localization(), GetDaldedorColorNameById(victim.TargetId, record), GenerateEffectString(victim).TrimEnd('、'));
            }
            // Room is reserved for the two possible removals, freeze and burn.
            List<string> removeChar = new List<string>(2);
            if (victim.ActionType.HasFlag(ActionType.RemoveEnemyFreeze))
            {
                removeChar.Add("冰冻".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.RemoveEnemyBurn))
            {
                removeChar.Add("烧伤".Localization());
            }
            if (removeChar.Count > 0)
            {
                // The removals are joined with 、 into one clause.
                _str.AppendFormat("解除 {0} {1} 状态,".Localization(), GetDaldedorColorNameById(victim.TargetId, record), String.Join("、", removeChar.ToArray()));
            }
            return _str.ToString();
        }

        /// <summary>
        /// 生成状态字符串
        /// </summary>
        /// <param name="victim"></param>
        /// <returns></returns>
        private string GenerateEffectString(Victim victim)
        {
            // Statuses are listed in a fixed order, each followed by 、, which callers trim from
            // the end.
            StringBuilder str = new StringBuilder();
            if (victim.ActionType.HasFlag(ActionType.Confused))
            {
                str.AppendFormat("混乱、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Paralysis))
            {
                str.AppendFormat("麻痹、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Sleep))
            {
                str.AppendFormat("睡眠、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Burn))
            {
                str.AppendFormat("烧伤、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Freeze))
            {
                str.AppendFormat("冰冻、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Infatuated))
            {
                str.AppendFormat("着迷、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Poison))
            {
                str.AppendFormat("中毒、".Localization());
            }
            if (victim.ActionType.HasFlag(ActionType.Afraid))
            {
                str.AppendFormat("害怕、".Localization());
            }
            return str.ToString();
        }

        private static string GetStringByAttribute(DaldedorAttributes Attribute)
        {
            // None maps to an empty string, and any value without a case throws
            // ArgumentOutOfRangeException.
            string text = string.Empty;
            switch (Attribute)
            {
                case DaldedorAttributes.Fire:
                    text = "火".Localization();
                    break;
                case DaldedorAttributes.Water:
                    text = "水".Localization();
                    break;
                case DaldedorAttributes.Grass:
                    text = "草".Localization();
                    break;
                case DaldedorAttributes.Light:
                    text = "电".Localization();
                    break;
                case DaldedorAttributes.Darkness:
                    text = "恶".Localization();
                    break;
                case DaldedorAttributes.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Attribute");
            }
            return text;
        }
        #endregion

        #region 首次击败明教Boss

        /// <summary>
        /// Returns the stored award after the request completes.
        /// </summary>
        public IEnumerator CoGetFristFightWithBossAward(Action<GameErrorCode, ulong, ulong, List<string>> callback)
        {
            // Send request.
            var coroutine = StartCoroutine<GameErrorCode>(Network.Fight.CoGetFristFightWithBossAward());
            yield return coroutine.ActualCoroutine;
            // Process received messages.
            if (coroutine.ReturnValue == GameErrorCode.Ok)
                callback(coroutine.ReturnValue, _fristBossAwardRealMoney, _fristBossAwardGameMoney, _fristBossAwardDaldedors);
            else
                callback(coroutine.ReturnValue, 0, 0, null);
        }

        public void SetFristFightWithBossAward(FristFightWithBossAwardResponse response)
        {
            // The stored award fields are reset before being refilled, so a response without
            // daldedors leaves the list empty rather than holding an earlier list.
            Client.CurrentPlayer.AwardedStageNum += 1;

            // The fields are cleared first, so stale amounts never leak into this award.
            _fristBossAwardRealMoney = 0;
            _fristBossAwardGameMoney = 0;
            _fristBossAwardDaldedors.Clear();
            if (response.AddDaldedor.DaldedorEntities.Count > 0)
            {
                var entities = response.AddDaldedor.DaldedorEntities;
                for (int i = 0; i < entities.Count; i++)
                {
                    // Each entity becomes a client daldedor and is added to the inventory under
                    // its own Id.
                    var poke = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor.FromServer(entities[i]);
                    Client.CurrentPlayer.DaldedorInventory.AddDaldedor(poke.Id, poke);
                    // The callback reports the template name of each granted daldedor.
                    _fristBossAwardDaldedors.Add(poke.Temeplate.Name);
                }
            }
            // GameMoney is replaced with the server's total, not increased by AddGameMoney.
            Client.CurrentPlayer.GameMoney = response.GameMoney;
            // The real money is first raised through the shared operator, and then overwritten
            // with the server's balance on the next line.
            Game.PlayerLogic.SharedPlayerOperator.IncreaseRealMoney(response.AddRealMoney, response.AddRealMoney, LogEventTypes.RealMoneyChangeReasons.FristFightWithBossAward);
            Client.CurrentPlayer.RealMoney = response.RealMoney;
            // The added amounts, not the totals, are what the callback later reports.
            _fristBossAwardRealMoney = response.AddRealMoney;
            _fristBossAwardGameMoney = response.AddGameMoney;
        }
        #endregion

        #region 对战信息

        public int FightTimeInterval
        {
            get
            {
                // A fixed 10, separate from the mutable Timer field.
                return 10;
            }
        }
        #endregion

        #region 玩家离线挂机奖励
        public void OffLineFightingData(MutipleFightRecord Record, PlayerChangesAfterFight PlayerChangesAfterFight)
        {
            // The record and award are stored together and read together later.
            _offLineRecord = Record;
            _offLineAward = PlayerChangesAfterFight;
        }
        public OffLineFightingUIParameter GetOffLineFightingData()
        {
            // Expects OffLineFightingData to have been called first. FightCount is wins plus
            // losses, for example 7 + 3 gives 10.
            OffLineFightingUIParameter uiparameter = new OffLineFightingUIParameter()
            {
                LossCount = _offLineRecord.LossCount,
                WinCount = _offLineRecord.WinCount,
                FightCount = _offLineRecord.WinCount + _offLineRecord.LossCount,
                TimeInSecond = _offLineRecord.TimeInSecond,
                PlayerChangesAfterFight = _offLineAward
            };
            // A new parameter object is built on each call, so the UI can keep it without it
            // changing later.
            return uiparameter;
        }
        #endregion

        #region PublicMethod

        /// <summary>
        /// 通过SkillId获得技能模板
        /// </summary>
        /// <param name="SkillId"></param>
        /// <returns></returns>
        public DaldedorSkillTemplate GetDaldedorSkillTempBySkillId(String SkillId)
        {
            // A thin wrapper over the template cache, keyed by skill id.
            return Game.TemplateManager.FindTemplateFromCache<DaldedorSkillTemplate>(SkillId);
        }
        /// <summary>
        /// 检查是否能够快速战斗
        /// </summary>
        public GameErrorCode CheckCanQuickFightInStage()
        {
            var qfTemp = GetVipTemplateByLevel(Client.CurrentPlayer.VipLevel);
            // The VIP template found here may be null and is passed on to CanQuickFight as it is.
            return GameManager.Instance.PlayerLogic.SharedPlayerOperator.CanQuickFight(qfTemp, GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime());
        }
        /// <summary>
        /// 玩家使用某一次快速战斗要花出的钱
        /// </summary>
        /// <returns></returns>
        public uint QuickFightRealMoney()
        {
            // The price is computed by the shared operator, not by this class.
            return GameManager.Instance.PlayerLogic.SharedPlayerOperator.QuickFightMoney();
        }

        public VipTemplate GetVipTemplateByLevel(byte VipLevel)
        {
            var vipTempSet = GameManager.Instance.TemplateManager.FindTemplateFromCache<VipTemplate>();
            foreach (var vipTemp in vipTempSet)
            {
                if (vipTemp.Level == VipLevel)
                {
                    // The first template whose Level matches is returned.
                    return vipTemp;
                }
            }
            // Returns null when no VIP template has this level.
            return null;
        }

        /// <summary>
        /// Static, so the cached stage is shared by every FightOperations instance.
        /// </summary>
        static byte currentNum = 0;
        static StageTemplate currentTemplate = null;
        public static StageTemplate GetMapTemplateBySerialNum(byte serialNum = 0)
        {
            // Caches only the most recent lookup. A serialNum of 0, or a repeat of the same one, returns
            // the cached template, which is null before the first match.
            if (serialNum != 0 && currentNum != serialNum)
            {
                currentNum = serialNum;
                var templateSet = TemplateManager.Instance.FindTemplateFromCache<StageTemplate>();
                foreach (var template in templateSet)
                {
                    // The loop does not stop at a match, so if several templates share a SerialNum
                    // the last one is kept.
                    if (template.SerialNum == serialNum)
                    {
                        currentTemplate = template;
                    }
                }
            }
            // The cached template is returned whether or not the search above ran.
            return currentTemplate;
        }
        #endregion

        #region 战斗窗口

        public void GetFightWindowShowInfo()
        {
            // The window has no wait countdown and no refetch. With nothing queued it sends a null
            // event straight away.
            if (!SetFightWindowCastInfo())
            {
                LogicEventHolder.OnUpdateFightWindowRecord(new FightShowInfoArgs(null, null));
            }
            else
            {
                // Plays the next window line, taking a new record first when the line queue is
                // empty.
                SendWindowFightRecordEvent();
            }
        }
        /// <summary>
        /// 发送战斗窗口记录数据
        /// </summary>
        private void SendWindowFightRecordEvent()
        {
            if (FightWithIslandCastActionShowInfos.Count != 0)
            {
                var info = FightWithIslandCastActionShowInfos.Dequeue();
                // The record paired with the line is the window's current record, not the main
                // view's.
                FightShowInfoArgs FightShowInfo = new FightShowInfoArgs(info, CurrentWindowShowRecord);
                // HP is synced in the window map before listeners hear of the line.
                SyncFightDaldedorHp(FightShowInfo, _windowFightDaldedor);
                LogicEventHolder.OnUpdateFightWindowRecord(FightShowInfo);
            }
        }

        /// <summary>
        /// 跳过战斗记录
        /// </summary>
        public void PassFightRecord()
        {
            int queuedLineCount = FightWithIslandCastActionShowInfos.Count;
            if (queuedLineCount != 0)
            {
                // Every entry except the final one is dequeued and synced silently, and only the
                // last entry raises an event, so HP ends at its final state. With one entry the
                // loop runs zero times and the final Dequeue still has an item.
                for (int i = 0; i < queuedLineCount - 1; i++)
                {
                    var info = FightWithIslandCastActionShowInfos.Dequeue();
                    FightShowInfoArgs FightShowInfo = new FightShowInfoArgs(info, CurrentWindowShowRecord);
                    SyncFightDaldedorHp(FightShowInfo, _windowFightDaldedor);
                }
                // Only the final line raises an event, so listeners jump straight to the end of
                // the record.
                var lastinfo = FightWithIslandCastActionShowInfos.Dequeue();
                FightShowInfoArgs lastShowInfo = new FightShowInfoArgs(lastinfo, CurrentWindowShowRecord);
                SyncFightDaldedorHp(lastShowInfo, _windowFightDaldedor);
                LogicEventHolder.OnUpdateFightWindowRecord(lastShowInfo);
            }
        }

        /// <summary>
        /// 每次请求的战斗记录
        /// </summary>
        public Record CurrentWindowShowRecord { get; private set; }


        /// <summary>
        /// 战斗界面的首次击杀信息
        /// </summary>
        public FirstBloodUIParameter FirstBloodUIParameterInFightWindow { get; private set; }

        /// <summary>
        /// 设置战斗窗口战斗动作信息
        /// </summary>
        /// <returns></returns>
        private bool SetFightWindowCastInfo()
        {
            // Mirrors SetFightCastInfo for the window queues. It takes no team snapshot and sends
            // no next-player event.
            var _fightInfoQueue = FightWithIslandResultInfos;
            var _actionInfoQueue = FightWithIslandCastActionShowInfos;
            if (_actionInfoQueue.Count == 0 && _fightInfoQueue.Count == 0)
            {
                return false;
            }
            else if (_actionInfoQueue.Count == 0 && _fightInfoQueue.Count != 0)
            {
                CurrentWindowShowRecord = _fightInfoQueue[0].FightRecord;
                var award = _fightInfoQueue[0].FightAward;
                // The record is removed before its lines are queued, so each one plays only once.
                _fightInfoQueue.Remove(_fightInfoQueue[0]);
                var infolist = GameManager.Instance.FightLogic.RecordToText(CurrentWindowShowRecord, award);
                foreach (var ilist in infolist)
                {
                    foreach (var i in ilist)
                    {
                        _actionInfoQueue.Enqueue(i);
                    }
                }

                FightChangeEnemyEventArgs fightchange = new FightChangeEnemyEventArgs(CurrentWindowShowRecord, "");
                // The window HP map is rebuilt for this record before its page event is raised.
                GameManager.Instance.FightLogic.SetCurrentFightDaldedor(fightchange, _windowFightDaldedor);
                LogicEventHolder.OnSetFightWindowPageInfo(fightchange);
                return true;
            }
            // Lines are still queued from the current record, so nothing new is taken from the
            // fight queue.
            return true;
        }
        #endregion

        /// <summary>
        /// Every argument after AddItems is optional, so a call with only a record and items shows
        /// zeros in the first-kill panel.
        /// </summary>
        public void FightIslandRecord(Record FightRecord, AddItems AddItems, uint AddExp = 0, uint AddRealMoney = 0, ulong AddGameMoney = 0, uint emblems = 0, uint winPoint = 0, bool isLose = false)
        {
            FightResultInfo fightResult = new FightResultInfo();
            fightResult.FightRecord = FightRecord;
            // Only the items go into the queued record's award. The other amounts go only to the
            // first-kill parameters.
            fightResult.FightAward.AddItems = AddItems;
            // The record plays only after any window records already queued.
            FightWithIslandResultInfos.Add(fightResult);
            // Replaced on every call, so it describes the most recently queued island fight, which
            // may not be the one now playing.
            FirstBloodUIParameterInFightWindow = new FirstBloodUIParameter()
            {
                ShowEntryType = FirstBloodUIParameter.EntryType.AfterFightWindow,
                GameMoney = AddGameMoney,
                Items = AddItems.Items,
                AddExp = AddExp,
                RealMoney = AddRealMoney,
                Emblems = emblems,
                WinPoint = winPoint,
                IsLose=isLose
            };
        }
        /// <summary>
        /// Summary of one caster's consecutive hits on one target within a single cast.
        /// </summary>
        private class OneEnemyInfo
        {
            /// <summary>
            /// Starts from the same blank state that Clear produces.
            /// </summary>
            public OneEnemyInfo()
            {
                Clear();
            }
            /// <summary>
            /// Guid.Empty after Clear, so the first real victim always differs and triggers a
            /// Reset.
            /// </summary>
            public Guid TargetId { get; set; }
            public Guid SelfId { get; set; }
            public string FirstHitString { get; set; }
            /// <summary>
            /// Counts hits on this target within one cast; 0 until a Hit victim arrives.
            /// </summary>
            public int HitCount { get; set; }
            public bool Critical { get; set; }
            public bool OneHitKo { get; set; }
            public bool Drain { get; set; }
            public bool DamageSelf { get; set; }
            /// <summary>
            /// 最终对于该精灵的总伤害
            /// </summary>
            public long TotalDamge { get; set; }
            /// <summary>
            /// The summed absolute drain, shown only when Drain is set.
            /// </summary>
            public long DrainValue { get; set; }
            /// <summary>
            /// The summed absolute recoil, shown only when DamageSelf is set.
            /// </summary>
            public long DamageSelfValue { get; set; }
            /// <summary>
            /// Added to HitCount to give the number of attempts shown.
            /// </summary>
            public int MissCount { get; set; }
            public long SelfHp { get; set; }
            public long TargetHp { get; set; }
            /// <summary>
            /// Only stored; it is not read in the shown code.
            /// </summary>
            public EffectLevels EffectLevel { set; private get; }
            /// <summary>
            /// Returns every field to its starting value, with EffectLevel back at Normal.
            /// </summary>
            public void Clear()
            {
                TargetId = Guid.Empty;
                SelfId = Guid.Empty;
                FirstHitString = string.Empty;
                HitCount = 0;
                Critical = false;
                OneHitKo = false;
                Drain = false;
                DamageSelf = false;
                TotalDamge = 0;
                DrainValue = 0;
                DamageSelfValue = 0;
                MissCount = 0;
                EffectLevel = EffectLevels.Normal;
                SelfHp = 0;
                TargetHp = 0;
            }
            /// <summary>
            /// Clearing first means counts and flags from the previous target never carry over into
            /// the new one.
            /// </summary>
            public void Reset(Guid selfId, Guid targetId)
            {
                Clear();
                SelfId = selfId;
                TargetId = targetId;
            }
            /// <summary>
            /// Builds the summary line for one target, with a comma ending each clause.
            /// </summary>
            public string GenerateString(CastAction cast, Record record, Guid targetId, DaldedorSkillTemplate skill)
            {
                var txt = new StringBuilder();
                if (OneHitKo)
                {
                    // A one-hit KO replaces the attack, hit, critical and damage text, and
                    // FirstHitString is left out.
                    txt.AppendFormat("{0} 使用 {1} 将 {2} 一击必杀,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skill.Name, TextColorType.SkillName), GetDaldedorColorNameById(targetId, record));
                }
                else
                {
                    // The attempt count is hits plus misses. For example, 2 hits and 1 miss show
                    // as 3 attacks, 2 hits.
                    txt.AppendFormat("{0} 使用 {1} 攻击 {2} {3}次,".Localization(), GetDaldedorColorNameById(cast.CastId, record), GetTextColorByType(skill.Name, TextColorType.SkillName), GetDaldedorColorNameById(targetId, record), MissCount + HitCount);
                    if (HitCount == 0)
                    {
                        // With zero hits the line says it missed, and the damage clause below
                        // still reports the total, which is 0.
                        txt.AppendFormat("没有命中,".Localization());
                    }
                    else
                    {
                        txt.AppendFormat("命中{0}次,".Localization(), HitCount);
                    }
                    if (Critical)
                    {
                        // One critical hit anywhere in the group marks the whole summary.
                        txt.AppendFormat("发生会心一击,".Localization());
                    }
                    txt.AppendFormat("造成{0}点伤害,".Localization(), TotalDamge);
                    // Status and buff text comes from the first hit only, and appears after the
                    // damage text.
                    txt.Append(FirstHitString);
                }
                if (Drain)
                {
                    // Drain and recoil clauses are added after either branch, so they also appear
                    // with a one-hit KO.
                    txt.AppendFormat("吸取{0}点生命,".Localization(), DrainValue);
                }
                if (DamageSelf)
                {
                    txt.AppendFormat("受到{0}点伤害,".Localization(), DamageSelfValue);
                }
                return txt.ToString();
            }
        }
    }
}
