/*
 * Drives the country-war map screen. On load it wires the buttons and district entries, fetches
 * the war state through the war logic, then fills the labels and each district from that data.
 * Every successful fetch goes through UpdateData, which drops and re-registers the end-of-phase
 * server timer and the logic events, so phase ends and count changes lead to a refresh or a label
 * update without stacking handlers. The district dictionary built once in InitUi links map entries
 * to the server's district data, which must match it in count and keys. Destroying the screen
 * unbinds everything and resets the mask background.
 */
namespace Assets.Scripts.UI.UICountryWar
{
    using Assets.Scripts.UI.Tools;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
    using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;
    using Dalnolio.Daldedor.ServerClientShared.Definations;

    public class UICountryWar : UIBase
    {
        public UILabel LblDayNum;
        public UILabel LblForceName;
        public UILabel LblStrengthStr;
        public UIButton BtnStrength;
        UILabel _lblStrength;//体力
        public Transform TfmDistrictRoot;
        /// <summary>
        /// Keys run from 1 to N in the sorted order of the map's district objects. UpdateMapData
        /// looks up the server's district info by each key, so the two sets of keys must line up.
        /// </summary>
        Dictionary<int, UIDistrictEntry> _districtEntryDict;//地区索引=》地区信息
        public UIButton BtnHelp;
        public UIButton BtnConquest;
        public UIButton BtnRank;
        public UISprite PfbSprBattle;//小战旗
        public UISprite PfbSprBunker;//碉堡
        public UISprite PfbSprHq;//大本营
        public UISprite PfbSprMonster;//守城石像
        public UISprite PfbSprVote;//投票
        public UISprite PfbSprCalculate;//结算
        public UILabel LblVoteStr;
        public override bool NeedMainMenuMask { get { return true; } }
        /// <summary>
        /// Handle of the one timer that fires half a second after the current phase ends.
        /// UnBindEvents cancels it before BindEvents replaces it.
        /// </summary>
        Guid _endRefreshDataEventGuid = Guid.Empty;//地区战结束后刷新客户端的命令
        /// <summary>
        /// Handle of the repeating recovery timer that keeps the strength label current while the
        /// count is below the maximum.
        /// </summary>
        Guid _addRemainFightWithEnemyCountChangedEventGuid = Guid.Empty;//增加剩余次数的命令

        /// <summary>
        /// InitUi runs before the fetch so that the district dictionary exists when a successful
        /// fetch calls UpdateMapData.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            InitUi();

            var co = StartCoroutine<GameErrorCode>(CoGetWarInfo());
            yield return co.ActualCoroutine;
            if (co.ReturnValue == GameErrorCode.Ok)
            {
                switch (GameLogic.CountryWarLogic.WarStateType)
                {
                    case WarStateType.Calculating:
                        break;
                    case WarStateType.Fighting:
                        //正常逻辑^_^
                        break;
                    case WarStateType.Voting:
                        break;
                    case WarStateType.Closed:
                        // In the Closed state the fetch itself has already shown a tip and hidden
                        // the screen; CancelLoad also aborts the load.
                        CancelLoad();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else if (co.ReturnValue == GameErrorCode.PlayerNotJoinForce)
            {
                // Ending here lets the load complete, so OnStartInternal still runs and checks the
                // player's force.
                yield break;
            }
            else//其他所有错误都结束
            {
                // The fetch has already shown a tip for this error; cancelling the load stops the
                // screen from opening.
                CancelLoad();
            }
        }
        protected override void InitializeComponents()
        {

            // Fills the force name from the cached warrior info. UpdateData writes the same label
            // again after each fetch.
            string forceName = GameLogic.CountryWarLogic.GetColorForceNameByForceType(GameLogic.CountryWarLogic.MyWarriorInfo.ForceType);
            LblForceName.text = forceName._();
        }
        protected override void OnStartInternal(IUIParameter param)
        {
            // A player on neither side skips the guidance and is sent to force selection instead.
            if (GameLogic.CountryWarLogic.MyWarriorInfo.ForceType != ForceType.RedArmy && GameLogic.CountryWarLogic.MyWarriorInfo.ForceType != ForceType.BlueArmy)
            {
                StartCoroutine(CoOpenSelectForceAndHideThis());
                return;
            }

            // Flag 9 is the same step number that the guidance screen passes to CoTutorialFinished
            // when it is closed.
            var guidanceDone = ClientApplication.Instance.CurrentPlayer.TutorialStatus.HasFlag(9);
            if (!guidanceDone)
            {
                StartCoroutine(UIManager.Instance.CoShowUI("UI_CountryWarGuidance", this, null));
            }


        }
        protected override void OnEnableInternal()
        {
        }
        protected override void OnDisableInternal()
        {
        }
        protected override void OnDestroyInternal()
        {
            // Cancels both timers and removes every handler, so no callback reaches this screen
            // after it is gone.
            UnBindEvents();
            //隐藏UiMask
            EventSenders.UIEventHolder.OnShowUIChangeMaskBackGround(
                new ShowUIChangeMaskBGArgs(ShowUIChangeMaskBGArgs.BackGroundType.Normal));
        }

        IEnumerator CoOpenSelectForceAndHideThis()
        {
            // The selection screen opens under this screen's parent and is fully shown before this
            // one hides.
            yield return StartCoroutine(UIManager.Instance.CoShowUI("UI_CountryWarSelectForce", Parent, null));
            UIManager.Instance.HideUI(Id);
        }
        void InitUi()
        {

            // 显示天数
            UIEventListener.Get(LblDayNum.gameObject).onClick = OnClickLblDayNum;
            //体力
            LblStrengthStr.text = "体力"._();
            UIEventListener.Get(BtnStrength.gameObject).onClick = OnClickBtnStrength;
            // The child label named lblStrength carries the count text that UpdateLblStrength
            // writes.
            _lblStrength = BtnStrength.transform.FindChild("lblStrength").GetComponent<UILabel>();
            //帮助
            UIEventListener.Get(BtnHelp.gameObject).onClick = OnClickBtnHelp;
            //征服度
            UIEventListener.Get(BtnConquest.gameObject).onClick = OnClickBtnConquest;
            //排行榜
            UIEventListener.Get(BtnRank.gameObject).onClick = OnClickBtnRank;

            //地区
            // The map's districts, as the editor placed them: one entry a war zone, named so that
            // they sort in the zones' order.
            foreach (var serialNumber in GameLogic.CountryWarLogic.WarZoneTemplateDict.Keys)
            {
                TfmDistrictRoot.FindChild("District" + serialNumber.ToString("D2")).GetComponent<UIDistrictEntry>();
            }
            var districtEntries = TfmDistrictRoot.GetComponentsInChildren<UIDistrictEntry>().ToList();
            //给地区排序
            districtEntries.Sort((entry, districtEntry) => string.Compare(entry.gameObject.name, districtEntry.gameObject.name, StringComparison.OrdinalIgnoreCase));
            // Each key is the entry's 1-based position after sorting, for example District01 gives
            // 1 and District02 gives 2.
            _districtEntryDict = districtEntries.ToDictionary(entry => districtEntries.IndexOf(entry) + 1, entry => entry);
            foreach (var kv in _districtEntryDict)
            {
                // Gives every entry a back reference to this screen.
                kv.Value.SetInstanceScript(this);
            }
        }
        /// <summary>
        /// Registers a timer that first fires half a second after the current phase's end time and
        /// then repeats once a day. Calculating and Voting re-fetch through AutoRefresh, Fighting
        /// calls the logic's close-panels-and-refresh method, and Closed registers no timer.
        /// UpdateData calls this right after UnBindEvents, so the handlers are not added twice.
        /// </summary>
        void BindEvents()
        {
            switch (GameLogic.CountryWarLogic.WarStateType)
            {
                case WarStateType.Calculating:
                    _endRefreshDataEventGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(
                        GameLogic.CountryWarLogic.GetDistrictCalculateEndTime().AddSeconds(0.5),
                        new TimeSpan(1, 0, 0, 0), AutoRefresh);
                    break;
                case WarStateType.Fighting:
                    _endRefreshDataEventGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(
                        GameLogic.CountryWarLogic.GetDistrictFightEndTime().AddSeconds(0.5),
                        new TimeSpan(1, 0, 0, 0), GameLogic.CountryWarLogic.OnCloseAllCountryWarChildPanelAndRefreshMap);
                    break;
                case WarStateType.Voting:
                    _endRefreshDataEventGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(
                        GameLogic.CountryWarLogic.GetDistrictVotingEndTime().AddSeconds(0.5),
                        new TimeSpan(1, 0, 0, 0), AutoRefresh);
                    break;
                case WarStateType.Closed:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            //体力恢复
            GameLogic.CountryWarLogic.MyWarriorInfoRemainFightWithEnemyCountChanged += UpdateLblStrength;
            // Each change in the remaining count also re-arms the recovery timer.
            GameLogic.CountryWarLogic.MyWarriorInfoRemainFightWithEnemyCountChanged += BindEventRemainFightWithEnemyCountChanged;

            GameLogic.CountryWarLogic.CloseAllCountryWarChildPanelAndRefreshMap += AutoRefresh;

            GameLogic.CountryWarLogic.WarPointChanged += UpdateLblStrength;

        }

        void UnBindEvents()
        {
            GameLogic.ServerTimerLogic.CancelEvent(_endRefreshDataEventGuid);
            GameLogic.ServerTimerLogic.CancelEvent(_addRemainFightWithEnemyCountChangedEventGuid);
            GameLogic.CountryWarLogic.MyWarriorInfoRemainFightWithEnemyCountChanged -= UpdateLblStrength;
            GameLogic.CountryWarLogic.MyWarriorInfoRemainFightWithEnemyCountChanged -= BindEventRemainFightWithEnemyCountChanged;
            GameLogic.CountryWarLogic.CloseAllCountryWarChildPanelAndRefreshMap -= AutoRefresh;
            GameLogic.CountryWarLogic.WarPointChanged -= UpdateLblStrength;

        }

        /// <summary>
        /// While the count is below the maximum, the timer first fires half a second after the next
        /// recovery is due and then once every recovery period. For example, a last recovery at
        /// 10:00:00 and a period of 1800 seconds give a first run at 10:30:00.5.
        /// </summary>
        void BindEventRemainFightWithEnemyCountChanged()
        {
            if (GameLogic.CountryWarLogic.MyWarriorInfo.RemainFightWithEnemyCount < CoreSetting.MaxFightWithWarEnemyCount)
            {
                // The previous timer is cancelled before a new one is stored.
                GameLogic.ServerTimerLogic.CancelEvent(_addRemainFightWithEnemyCountChangedEventGuid);
                _addRemainFightWithEnemyCountChangedEventGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent
                    (GameLogic.CountryWarLogic.MyWarriorInfo.LastRecoverFightWithEnemyTime.AddSeconds(CoreSetting.RecoverFightCountSeconds + 0.5),
                        new TimeSpan(0, 0, 0, CoreSetting.RecoverFightCountSeconds), () => UpdateLblStrength());
            }
            else
            {
                // At the maximum no recovery is pending, so the timer is only cancelled.
                GameLogic.ServerTimerLogic.CancelEvent(_addRemainFightWithEnemyCountChangedEventGuid);
            }
        }

        /// <summary>
        /// Events are rebound on every refresh because the phase, and with it the end-of-phase
        /// timer, may have changed since the last fetch.
        /// </summary>
        void UpdateData()
        {
            if (GameLogic.CountryWarLogic.MyWarriorInfo == null) return;
            UnBindEvents();
            BindEvents();

            // The day index is counted from the war's start time.
            LblDayNum.text = string.Format(("第[D89C00]{0}[-]日")._(), GameLogic.CountryWarLogic.GetBattleDayIndex(GameLogic.CountryWarLogic.StartTime));
            string forceName = GameLogic.CountryWarLogic.GetColorForceNameByForceType(GameLogic.CountryWarLogic.MyWarriorInfo.ForceType);
            LblForceName.text = forceName._();

            UpdateLblStrength();
        }
        void UpdateLblStrength()
        {
            // Shows the remaining count over the maximum; for example, 3 remaining of 5 reads 3/5.
            _lblStrength.text = string.Format(("{0}/{1}")._(), GameLogic.CountryWarLogic.MyWarriorInfo.RemainFightWithEnemyCount, CoreSetting.MaxFightWithWarEnemyCount);
        }

        void AutoRefresh()
        {
            StartCoroutine(CoAutoRefresh());
        }

        IEnumerator CoAutoRefresh()
        {
            yield return StartCoroutine(CoGetWarInfo());
        }
        /// <summary>
        /// Asks the war logic for fresh state and reacts by phase. The three active phases refresh
        /// the labels and the map, and Calculating also shows a tip. Closed shows a tip and hides
        /// the screen. A player without a force still gets the refresh.
        /// </summary>
        IEnumerator CoGetWarInfo()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarInfo());
            yield return co.ActualCoroutine;

            if (co.ReturnValue == GameErrorCode.Ok)
            {
                switch (GameLogic.CountryWarLogic.WarStateType)
                {
                    case WarStateType.Calculating:
                        Manager.ShowTipBox("结算中"._(), 2);
                        UpdateData();
                        UpdateMapData();
                        break;
                    case WarStateType.Fighting:
                        UpdateData();
                        UpdateMapData();
                        
                        break;
                    case WarStateType.Voting:
                        UpdateData();
                        UpdateMapData();
                        break;
                    case WarStateType.Closed:

                        Manager.ShowTipBox("尚未开始国战或国战已结束"._(), 3);
                        UIManager.Instance.HideUI(Id);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            else if (co.ReturnValue == GameErrorCode.PlayerNotJoinForce)
            {
                UpdateData();
                UpdateMapData();
            }
            else
            {
                // Other errors only show a tip here; CoOnLoad is what cancels the load for them.
                Manager.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(co.ReturnValue), 2);
            }
            // The final yield hands the error code back to callers that read ReturnValue, such as
            // CoOnLoad.
            yield return co.ReturnValue;
        }

        /// <summary>
        /// The vote label is updated before the checks, so it is refreshed even when the screen
        /// hides for missing data.
        /// </summary>
        internal void UpdateMapData()
        {
            //更新投票文本

            UpdateLblVoteStr();

            if (GameLogic.CountryWarLogic.DistrictInfoDictionary == null)
            {

                Manager.ShowTipBox("无战区数据"._(), 2);
                UIManager.Instance.HideUI(Id);
                return;

            }
            // An empty dictionary is treated the same as a missing one.
            if (GameLogic.CountryWarLogic.DistrictInfoDictionary.Count <= 0)
            {

                Manager.ShowTipBox("无战区数据"._(), 2);
                UIManager.Instance.HideUI(Id);
                return;

            }
            // Entries are updated only when InitUi has built the dictionary.
            if (_districtEntryDict != null && _districtEntryDict.Count > 0)
            {
                // A count mismatch hides the screen. When the counts match, every key from 1 to N
                // must still exist on the server side, or the dictionary lookup below throws.
                if (_districtEntryDict.Count != GameLogic.CountryWarLogic.DistrictInfoDictionary.Count)
                {
                    Manager.ShowTipBox("数据错误"._(), 2);
                    UIManager.Instance.HideUI(Id);
                    return;
                }
                foreach (var kv in _districtEntryDict)
                {
                    kv.Value.UpdateData(GameLogic.CountryWarLogic.DistrictInfoDictionary[kv.Key]);
                }
            }
        }
        //购买体力
        void OnClickBtnStrength(GameObject go)
        {
            // Buying is refused once the count has reached the maximum.
            if (GameLogic.CountryWarLogic.MyWarriorInfo.RemainFightWithEnemyCount >= CoreSetting.MaxFightWithWarEnemyCount)
            {
                UIManager.Instance.ShowTipBox("体力已满，不可购买"._(), 2);
                return;
            }
            // Only the confirm button starts the purchase.
            UIManager.Instance.ShowMessageBox(
                title: "购买体力"._(),
                content: string.Format("是否花费{0}金币购买1体力\n[ff0000](30分钟恢复1体力)[-]"._(),
                    CoreSetting.BuyFightWithWarEnemyGameMoneyCost),
                confirmText: "确定"._(),
                cancelText: "取消"._(),
                confirmAction: BuyAttackEnemyCountEnsure
                );
        }
        void BuyAttackEnemyCountEnsure()
        {
            StartCoroutine(CoBuyAttackEnemyCount());
        }
        IEnumerator CoBuyAttackEnemyCount()
        {

            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoBuyAttackEnemyCount());
            yield return co.ActualCoroutine;
            // On success only the label is redrawn; the count it shows comes from the war logic's
            // data.
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2);
            }
            else
            {
                UpdateLblStrength();
            }
        }


        //优势
        void OnClickLblDayNum(GameObject go)
        {
            // These three handlers open the same screen, each passing a different integer as its
            // parameter.
            StartCoroutine(UIManager.Instance.CoShowUI("UI_SenkiConquest", this, new SimpleIntUIParameter() { Value = 0 }));
        }


        //征服度
        void OnClickBtnConquest(GameObject go)
        {
            StartCoroutine(UIManager.Instance.CoShowUI("UI_SenkiConquest", this, new SimpleIntUIParameter() { Value = 1 }));
        }
        //帮助
        void OnClickBtnHelp(GameObject go)
        {
            StartCoroutine(UIManager.Instance.CoShowUI("UI_SenkiConquest", this, new SimpleIntUIParameter() { Value = 2 }));
        }

        //排行榜
        void OnClickBtnRank(GameObject go)
        {
            StartCoroutine(UIManager.Instance.CoShowUI("UI_GlobalRankList", this, null));
        }
        /// <summary>
        /// The label is hidden first, so it stays hidden unless the war is in the voting phase and
        /// a vote history exists.
        /// </summary>
        void UpdateLblVoteStr()
        {
            UITools.Instance.HideGameObject(LblVoteStr.gameObject);
            if (GameLogic.CountryWarLogic.MyWarriorInfo == null)
            {
                return;
            }

            if (GameLogic.CountryWarLogic.MyWarriorInfo.VoteHistory == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            if (GameLogic.CountryWarLogic.WarStateType == WarStateType.Voting)
            {
                UITools.Instance.ShowGameObject(LblVoteStr.gameObject);

                var endTime = GameLogic.CountryWarLogic.GetDistrictVotingEndTime();
                // The first line names whose side attacks, by comparing the attacker with the
                // player's force, and the day, hour and minute when voting ends.
                sb.Append(string.Format("{0}军{1}日{2}:{3}进击"._(),
                    GameLogic.CountryWarLogic.AttackerType == GameLogic.CountryWarLogic.MyWarriorInfo.ForceType ? "我"._() : "敌"._(),
                    endTime.Day,
                    endTime.Hour,
                    endTime.Minute));

                try
                {
                    // Two votes are expected. With fewer, the label shows how many remain; for
                    // example, one recorded vote leaves 1. The wording depends on whether the
                    // player's side attacks or defends.
                    if (GameLogic.CountryWarLogic.MyWarriorInfo.VoteHistory.Count < 2)
                    {
                        int i = 2 - GameLogic.CountryWarLogic.MyWarriorInfo.VoteHistory.Count;
                        sb.Append(string.Format("\n选择{0}的{1}个地区"._(), GameLogic.CountryWarLogic.AttackerType == GameLogic.CountryWarLogic.MyWarriorInfo.ForceType ? "攻击"._() : "防守"._(), i));
                    }
                }
                catch (Exception e)
                {
                    // Any exception is shown as a tip instead of stopping the label update.
                    UIManager.Instance.ShowTipBox(e.ToString(), 2);
                }
            }
            // Outside the voting phase this writes an empty string to the hidden label.
            LblVoteStr.text = sb.ToString();
        }
    }
}
