/*
 * Runs the monster window of the country war for one district. CoOnLoad takes the district id from
 * a SimpleIntUIParameter, fetches that district's monster list, and opens on the list tab with the
 * first monster selected. Three toggles switch among the selected monster's event log, its award
 * table and the monster list; each handler shows and hides the section transforms that InitUi
 * resolved, then refreshes them from CountryWarLogic. Attacks, help requests and flat-stone
 * purchases each run a logic coroutine, check its GameErrorCode and redraw on success. A repeating
 * server timer, held through one stored Guid, refreshes the flat-stone counter while the count is
 * below its maximum.
 */
using Assets.Scripts.UI.NGuiExtend;
using static Assets.Scripts.UI.GameLogic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UI.Tools;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar {
    /// <summary>
    /// Window behaviour whose fields are wired in the editor (public) or found by InitUi (private);
    /// every private transform and list must be set by InitUi before any tab handler or update
    /// method runs.
    /// </summary>
    public class UIMonster : UIBase {
        #region 成员

        public UIButton BtnExit;

        public UIToggle TglOverview;
        public UIToggle TglDetails;
        public UIToggle TglMonsterList;

        public UIButton BtnFlatStone;
        /// <summary>
        /// Label under BtnFlatStone showing remaining/maximum fight count; found in InitUi and
        /// rewritten by UpdateLblFlatStone.
        /// </summary>
        private UILabel _lblFlatStone;

        /// <summary>
        /// The UIGrid on the "Buttons" object; InitUi reads it from BtnTeamReinforcement's parent
        /// after moving that button there.
        /// </summary>
        private UIGrid _grdButtons;
        public UIButton BtnTeamReinforcement;
        public UIButton BtnCountryReinforcement;
        public UIButton BtnStrongAttack;
        public UIButton BtnAttack;

        private Transform _tfmOverview;
        private Transform _tfmPayment;
        private Transform _tfmMonsterList;
        private Transform _tfmMonsterInfo;

        public UILabel LblName;
        public UILabel LblRestTime;
        public UILabel LblHp;
        public UISprite SprHp;
        public UILabel LblAttacked;

        /// <summary>
        /// Panel that holds TblAttackInfos; UpdateDataOverview sets its depth one above this
        /// window's panel.
        /// </summary>
        private UIPanel _pnlMonsterEvent;
        public UITable TblAttackInfos;
        public UIMonsterAttackInfoEntry PfbMonsterAttackInfoEntry;

        /// <summary>
        /// Headings for the four award rows, in attack, find, kill, MVP order; InitUi copies them
        /// into LblPayments by index.
        /// </summary>
        private string[] _paymentStrArray;
        public UILabel[] LblPayments;

        public UIGrid GrdAttackAward;
        public UIGrid GrdFindAward;
        public UIGrid GrdKillAward;
        public UIGrid GrdMvpAward;


        /// <summary>
        /// Award slots of each grid, in the child order GetComponentsInChildren returns;
        /// UpdateAwardEntry fills them by that order.
        /// </summary>
        private List<UIMonsterAwardEntry> _monsterAttackAwardEntryList;
        private List<UIMonsterAwardEntry> _monsterFindAwardEntryList;
        private List<UIMonsterAwardEntry> _monsterKillAwardEntryList;
        private List<UIMonsterAwardEntry> _monsterMvpAwardEntryList;


        public UIWrapContentItemExt WcieMonsterList;
        /// <summary>
        /// One entry per wrap-content cell; wcieMonsterList_ItemUpdateEvent indexes it by cell
        /// index, so its order must match the cell order.
        /// </summary>
        private List<UIMonsterPlayerEntry> _monsterPlayerEntryList;

        /// <summary>
        /// District key into CountryWarLogic.DistrictInfoDictionary, set once in CoOnLoad from the
        /// parameter's Value.
        /// </summary>
        private int _districtId;

        /// <summary>
        /// Handle of the server timer registered by BindEvent; UnBindEvent cancels whatever this
        /// holds, so only one timer is tracked at a time.
        /// </summary>
        private Guid _addRemainFightWithMonsterCountChangedEventGuid;

        #endregion 成员


        public override bool NeedMainMenuMask {
            get { return false; }
        }

        /// <summary>
        /// The monster shown in the info, overview and award sections. CoGetWarMonsterList sets it
        /// to the first listed monster, and every update method looks it up with
        /// CountryWarLogic.GetMonser.
        /// </summary>
        internal Guid WarMonsterId { get; set; }

        /// <summary>
        /// InitUi runs before the parameter is checked, so the widgets are wired even when loading
        /// is cancelled. A null parameter, or one that is not a SimpleIntUIParameter, shows a tip,
        /// calls CancelLoad and ends the coroutine. Otherwise the load waits until the monster list
        /// has been fetched.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter) {
            InitUi();
            //防止巨大数据冲击，必须先拉取数据
            if (paramter == null) {
                Manager.ShowTipBox(string.Format("参数错误，paramter is null".@_()), 2);
                CancelLoad();
                yield break;
            }
            var tmpSimpleIntUIParameter = paramter as SimpleIntUIParameter;

            if (tmpSimpleIntUIParameter == null) {
                Manager.ShowTipBox(string.Format("参数错误，tmpSimpleIntUIParameter is null".@_()), 2);
                CancelLoad();
                yield break;
            }
            _districtId = tmpSimpleIntUIParameter.Value;

            //拉取数据
            yield return StartCoroutine(CoGetWarMonsterList());
        }

        /// <summary>
        /// Registers the flat-stone timer when the components initialise; OnDestroyInternal cancels
        /// it through UnBindEvent.
        /// </summary>
        protected override void InitializeComponents() {
            BindEvent();
        }


        protected override void OnStartInternal(IUIParameter param) {
        }

        /// <summary>
        /// The wrap-content handler is attached on enable and detached on disable, so it fires only
        /// while the window is active and is never attached twice.
        /// </summary>
        protected override void OnEnableInternal() {
            WcieMonsterList.ItemUpdateEvent += wcieMonsterList_ItemUpdateEvent;
        }

        protected override void OnDisableInternal() {
            WcieMonsterList.ItemUpdateEvent -= wcieMonsterList_ItemUpdateEvent;
        }

        protected override void OnDestroyInternal() {
            UnBindEvent();
        }

        /// <summary>
        /// Below the maximum count, any earlier timer is cancelled and a new one is registered. It
        /// first fires half a second after LastRecoverFightWithMonsterTime plus
        /// RecoverFightCountSeconds, then repeats every RecoverFightCountSeconds, calling
        /// UpdateLblFlatStone. For example, with 1800 seconds and a last recovery at 10:00:00, it
        /// fires at 10:30:00.5, then every 30 minutes. At or above the maximum, the timer is only
        /// cancelled.
        /// </summary>
        private void BindEvent() {
            if (
                CountryWarLogic.MyWarriorInfo.RemainFightWithMonsterCount <
                CoreSetting.MaxFightWithWarMonsterCount)
            {
                UnBindEvent();
                _addRemainFightWithMonsterCountChangedEventGuid =
                    ServerTimerLogic.RegisterServerTimerEvent(
                        CountryWarLogic.MyWarriorInfo.LastRecoverFightWithMonsterTime.AddSeconds(
                            CoreSetting.RecoverFightCountSeconds + 0.5),
                        new TimeSpan(0, 0, 0, CoreSetting.RecoverFightCountSeconds), UpdateLblFlatStone);
            }
            else
            {
                UnBindEvent();
            }
        }

        private void UnBindEvent() {
            ServerTimerLogic.CancelEvent(_addRemainFightWithMonsterCountChangedEventGuid);
        }

        /// <summary>
        /// Moves the parts under their section objects before anything reads a parent, because
        /// _grdButtons, _pnlMonsterEvent and the section transforms below are all derived from
        /// those parents.
        /// </summary>
        private void InitUi() {
            // The prefab's layout, as the editor made it: the parts in their panels, an entry in
            // each cell of the monster list and three slots in each award grid.
            TblAttackInfos.transform.parent = transform.Find("Overview/AttackInfos/Panel");
            foreach (var part in new Component[] { LblName, LblRestTime, LblHp, SprHp, LblAttacked })
                part.transform.parent = transform.Find("MonsterInfo");
            foreach (var part in new Component[] { GrdAttackAward, GrdFindAward, GrdKillAward, GrdMvpAward }) {
                part.transform.parent = transform.Find("Payment");
                for (var i = 0; i < 3; i++)
                    part.transform.Find("Item" + i).GetComponent<UIMonsterAwardEntry>();
            }
            WcieMonsterList.transform.parent = transform.Find("MonsterList");
            for (var i = 0; i < WcieMonsterList.GetCellNum(); i++)
                WcieMonsterList.GetChildItem(i).GetComponent<UIMonsterPlayerEntry>();
            foreach (var part in new Component[] { BtnTeamReinforcement, BtnCountryReinforcement, BtnStrongAttack, BtnAttack })
                part.transform.parent = transform.Find("Buttons");

            // Each control's click goes through its UIEventListener's onClick; assigning the
            // field, not adding to it, leaves exactly one handler per control.
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClickBtnExit;

            UIEventListener.Get(TglOverview.gameObject).onClick = OnClickTglOverview;
            TglOverview.transform.FindChild("Label").GetComponent<UILabel>().text = "概况".@_();
            UIEventListener.Get(TglDetails.gameObject).onClick = OnClickTglDetails;
            TglDetails.transform.FindChild("Label").GetComponent<UILabel>().text = "报酬".@_();
            UIEventListener.Get(TglMonsterList.gameObject).onClick = OnClickTglMonsterList;
            TglMonsterList.transform.FindChild("Label").GetComponent<UILabel>().text = "列表".@_();


            UIEventListener.Get(BtnFlatStone.gameObject).onClick = OnClickBtnFlatStone;
            _lblFlatStone = BtnFlatStone.transform.FindChild("Label").GetComponent<UILabel>();

            UIEventListener.Get(BtnTeamReinforcement.gameObject).onClick = OnClickBtnTeamReinforcement;
            BtnTeamReinforcement.transform.FindChild("Label").GetComponent<UILabel>().text = "战团求援".@_();
            UIEventListener.Get(BtnCountryReinforcement.gameObject).onClick = OnClickBtnCountryReinforcement;
            BtnCountryReinforcement.transform.FindChild("Label").GetComponent<UILabel>().text = "阵营求援".@_();
            UIEventListener.Get(BtnStrongAttack.gameObject).onClick = OnClickBtnStrongAttack;
            BtnStrongAttack.transform.FindChild("Label").GetComponent<UILabel>().text = "强力攻击\n(3石板5伤害)".@_();
            UIEventListener.Get(BtnAttack.gameObject).onClick = OnClickBtnAttack;
            BtnAttack.transform.FindChild("Label").GetComponent<UILabel>().text = "普通攻击\n(1石板1伤害)".@_();

            // Depends on the reparenting above: BtnTeamReinforcement now sits under "Buttons", so
            // this is that object's UIGrid.
            _grdButtons = BtnTeamReinforcement.transform.parent.GetComponent<UIGrid>();

            var tmpMonsterPlayerEntryList = WcieMonsterList.GetComponentsInChildren<UIMonsterPlayerEntry>();
            _monsterPlayerEntryList = tmpMonsterPlayerEntryList.ToList();

            foreach (var monsterPlayerEntry in _monsterPlayerEntryList)
            {
                // Each player entry gets a reference to this window, through SetInstanceScript,
                // before the list is first filled.
                monsterPlayerEntry.SetInstanceScript(this);
            }
            // Starts the list with zero items; UpdateDataRank calls Init again with the real count
            // once data is loaded.
            WcieMonsterList.Init(0);

            _pnlMonsterEvent = TblAttackInfos.transform.parent.GetComponent<UIPanel>();
            // TblAttackInfos sits under Overview/AttackInfos/Panel, so three parent steps climb
            // Panel, AttackInfos and Overview. Overview's parent is this window, where Payment,
            // MonsterList and MonsterInfo are looked up as siblings.
            _tfmOverview = TblAttackInfos.transform.parent.parent.parent;
            _tfmPayment = _tfmOverview.transform.parent.FindChild("Payment");
            _tfmMonsterList = _tfmOverview.transform.parent.FindChild("MonsterList");
            _tfmMonsterInfo = _tfmOverview.transform.parent.FindChild("MonsterInfo");

            _paymentStrArray = new string[] {"攻击报酬".@_(), "发现报酬".@_(), "击破报酬".@_(), "M\nV\nP\n报酬".@_()};
            // LblPayments is indexed into the four headings, so it may hold at most four labels or
            // the array read throws.
            for (var i = 0; i < LblPayments.Length; i++) {
                LblPayments[i].text = _paymentStrArray[i];
            }
            _monsterAttackAwardEntryList =
                GrdAttackAward.GetComponentsInChildren<UIMonsterAwardEntry>().ToList();
            _monsterFindAwardEntryList =
                GrdFindAward.GetComponentsInChildren<UIMonsterAwardEntry>().ToList();
            _monsterKillAwardEntryList =
                GrdKillAward.GetComponentsInChildren<UIMonsterAwardEntry>().ToList();
            _monsterMvpAwardEntryList =
                GrdMvpAward.GetComponentsInChildren<UIMonsterAwardEntry>().ToList();
        }

        #region 获取数据

        /// <summary>
        /// The district is read from DistrictInfoDictionary with the id from CoOnLoad. The logic
        /// coroutine runs through the StartCoroutine&lt;GameErrorCode&gt; wrapper, and its
        /// ReturnValue is read only after ActualCoroutine completes.
        /// </summary>
        private IEnumerator CoGetWarMonsterList() {
            var co =
                StartCoroutine<GameErrorCode>(
                    GameManager.Instance.CountryWarLogic.CoGetWarMonsterList(
                        GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[
                            _districtId]));

            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok) {
                Manager.ShowTipBox(GetGameErrorCodeString(co.ReturnValue), 2);
                CancelLoad();
            }
            else {
                // The list tab is shown before the emptiness check. An empty list then shows a tip
                // and cancels the load; a non-empty one selects its first monster.
                OnClickTglMonsterList(TglMonsterList.gameObject);
                if (CountryWarLogic.MonserList.Count <= 0)
                {
                    Manager.ShowTipBox("无神兽数据".@_(), 2);
                    CancelLoad();
                }
                if (CountryWarLogic.MonserList.Count > 0)
                {
                    WarMonsterId = CountryWarLogic.MonserList[0].Id;
                }
            }
        }

        #endregion

        private void OnClickBtnExit(GameObject go) {
            UIManager.Instance.HideUI(Id);
        }

        /// <summary>
        /// Shows monster info, the event log and the action buttons, and hides the award section.
        /// The monster list is collapsed by setting its scale to zero rather than being hidden,
        /// then the info and the event log are redrawn for WarMonsterId.
        /// </summary>
        internal void OnClickTglOverview(GameObject go) {
            UITools.Instance.SetToggleValue(TglOverview, true);
            UITools.Instance.ShowGameObject(new GameObject[] { _tfmMonsterInfo.gameObject, _tfmOverview.gameObject, _grdButtons.gameObject });
            UITools.Instance.HideGameObject(new GameObject[] { _tfmPayment.gameObject });
            _tfmMonsterList.localScale = Vector3.zero;

            UpdateDataMonsterInfo();
            UpdateDataOverview();
        }

        /// <summary>
        /// Same layout as the overview tab, except the award section is shown in place of the event
        /// log and the award grids are refilled.
        /// </summary>
        private void OnClickTglDetails(GameObject go) {
            UITools.Instance.SetToggleValue(TglDetails, true);
            UITools.Instance.ShowGameObject(new GameObject[] { _tfmMonsterInfo.gameObject, _tfmPayment.gameObject, _grdButtons.gameObject });
            UITools.Instance.HideGameObject(new GameObject[] { _tfmOverview.gameObject });
            _tfmMonsterList.localScale = Vector3.zero;

            UpdateDataMonsterInfo();
            UpdateDataDetails();
        }

        /// <summary>
        /// Hides every section but the list and restores the list's scale to one, then refreshes
        /// the flat-stone counter and resets the list to the current monster count.
        /// </summary>
        private void OnClickTglMonsterList(GameObject go) {
            UITools.Instance.SetToggleValue(TglMonsterList, true);
            UITools.Instance.HideGameObject(new GameObject[] { _tfmMonsterInfo.gameObject, _tfmOverview.gameObject, _tfmPayment.gameObject, _grdButtons.gameObject });
            _tfmMonsterList.localScale = Vector3.one;
            
            UpdateLblFlatStone();
            UpdateDataRank();
        }

        #region 更新数据

        /// <summary>
        /// Assumes WarMonsterId is in CountryWarLogic's monster list, since the looked-up monster
        /// is used without a null check. Fills the name and level, minutes left, HP bar and the
        /// player's own damage.
        /// </summary>
        private void UpdateDataMonsterInfo() {
            var tmpWarMonster = CountryWarLogic.GetMonser(WarMonsterId);
            UpdateLblFlatStone();
            LblName.text = string.Format("{0}        {1}LV{2}".@_(),
                                         GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[_districtId].DistrictTemplate.Name, 
                                                                                tmpWarMonster.WarMonsterTemplateInfo.BossName, 
                                                                                tmpWarMonster.WarMonsterTemplateInfo.Level);
            LblRestTime.text = string.Format("剩余时间     {0}分".@_(),
                                             GameManager.Instance.CountryWarLogic.GetRestMonsterLeaveMinute(tmpWarMonster));
            UpdateMonsterHp();

            // The damage shown defaults to 0 when the current player's id has no entry in
            // DamageList; whether the label says attacked comes from
            // HasCurrentPlayerAttackedMonster, not from this value.
            var hurt = 0;
            if (tmpWarMonster.DamageList.ContainsKey(ClientApplication.Instance.CurrentPlayer.Id)) {
                hurt = tmpWarMonster.DamageList[ClientApplication.Instance.CurrentPlayer.Id];
            }
            LblAttacked.text = GameManager.Instance.CountryWarLogic.HasCurrentPlayerAttackedMonster(tmpWarMonster)
                                   ? string.Format("已攻击:共造成{0}伤害".@_(), hurt)
                                   : "未攻击".@_();

            // Both help buttons are enabled first and then disabled from the monster's flags, so a
            // button greyed out for one monster does not stay greyed out for the next.
            BtnCountryReinforcement.isEnabled = true;
            BtnTeamReinforcement.isEnabled = true;
            if (tmpWarMonster.HasAskForceForHelp) {
                BtnCountryReinforcement.isEnabled = false;
            }
            if (tmpWarMonster.HasAskGuildForHelp)
            {
                BtnTeamReinforcement.isEnabled = false;
            }
        }

        /// <summary>
        /// Also the server timer's callback, so it only reads the current counts and has no other
        /// side effects.
        /// </summary>
        private void UpdateLblFlatStone() {
            _lblFlatStone.text = string.Format("{0}/{1}".@_(),
                                               CountryWarLogic.MyWarriorInfo.RemainFightWithMonsterCount,
                                               CoreSetting.MaxFightWithWarMonsterCount);
        }
        private void UpdateMonsterHp() {
            var tmpWarMonster = CountryWarLogic.GetMonser(WarMonsterId);

            LblHp.text = string.Format("HP              {0}/{1}".@_(),
                                       tmpWarMonster.HP,
                                       tmpWarMonster.WarMonsterTemplateInfo.Hp);

            // Scales a 434-pixel bar by the HP ratio, truncating toward zero: 500 of 1000 HP gives
            // 217, and 1 of 3 HP gives 144.67, so 144.
            SprHp.width = (int)(434 * (tmpWarMonster.HP / (float)tmpWarMonster.WarMonsterTemplateInfo.Hp));
        }

        private void UpdateDataOverview() {
            // Puts the event-log panel one depth step above this window's own panel, then rebuilds
            // the log without waiting for the rebuild to finish.
            _pnlMonsterEvent.depth = GetComponent<UIPanel>().depth + 1;
            StartCoroutine(CoUpdateTblAttackInfosAndReposition());
        }

        #region 协程

        /// <summary>
        /// Clears the table, adds one entry per monster event, then repositions the table; the
        /// steps run in this order so the layout is computed after the new entries exist.
        /// </summary>
        private IEnumerator CoUpdateTblAttackInfosAndReposition() {
            yield return StartCoroutine(CoDestroyTblAttackInfosChildren());
            yield return StartCoroutine(CoInstantiatePfbMonsterAttackInfoEntry());


            TblAttackInfos.Reposition();
        }

        /// <summary>
        /// Walks the children from last to first and destroys each child's game object.
        /// </summary>
        private IEnumerator CoDestroyTblAttackInfosChildren() {
            if (TblAttackInfos.transform.childCount > 0) {
                for (var i = TblAttackInfos.transform.childCount - 1; i >= 0; i--) {
                    Destroy(TblAttackInfos.transform.GetChild(i).gameObject);
                }
            }

            yield break;
        }

        /// <summary>
        /// A missing monster or an empty MonsterEvents list leaves the table with no entries. An
        /// instantiated copy that is not a UIMonsterAttackInfoEntry is skipped.
        /// </summary>
        private IEnumerator CoInstantiatePfbMonsterAttackInfoEntry() {
            var tmpWarMonster = CountryWarLogic.GetMonser(WarMonsterId);
            if (tmpWarMonster != null && tmpWarMonster.MonsterEvents.Count > 0) {
                foreach (var warMonsterEventInfo in tmpWarMonster.MonsterEvents) {
                    var tmpMonsterAttackInfoEntry = Instantiate(PfbMonsterAttackInfoEntry) as
                                                    UIMonsterAttackInfoEntry;
                    if (tmpMonsterAttackInfoEntry == null)
                        continue;

                    tmpMonsterAttackInfoEntry.transform.parent = TblAttackInfos.transform;
                    // Setting transform.parent keeps the world scale, so the local scale is reset
                    // to one under the table.
                    tmpMonsterAttackInfoEntry.transform.localScale = Vector3.one;
                    tmpMonsterAttackInfoEntry.UpdateData(warMonsterEventInfo, this);
                }
            }

            yield break;
        }

        #endregion 协程

        /// <summary>
        /// Fills the four award rows, each pairing the template's item awards with its war-point
        /// award for slot 0.
        /// </summary>
        private void UpdateDataDetails() {
            var tmpWarMonster = CountryWarLogic.GetMonser(WarMonsterId);

            UpdateAwardEntry(_monsterAttackAwardEntryList, tmpWarMonster.WarMonsterTemplateInfo.FightAwards, tmpWarMonster.WarMonsterTemplateInfo.FightWarPointAward);
            UpdateAwardEntry(_monsterFindAwardEntryList, tmpWarMonster.WarMonsterTemplateInfo.FindAwards, tmpWarMonster.WarMonsterTemplateInfo.FindWarPointAward);
            UpdateAwardEntry(_monsterKillAwardEntryList, tmpWarMonster.WarMonsterTemplateInfo.KillAwards, tmpWarMonster.WarMonsterTemplateInfo.KillWarPointAward);
            UpdateAwardEntry(_monsterMvpAwardEntryList, tmpWarMonster.WarMonsterTemplateInfo.MVPAwards, tmpWarMonster.WarMonsterTemplateInfo.MvpWarPointAward);
           
        }

        /// <summary>
        /// A null entry list or award list leaves the row as it was.
        /// </summary>
        private void UpdateAwardEntry(List<UIMonsterAwardEntry> entryList, List<AwardItem> awardList, int warPointAward) {
            if (entryList == null) {
                return;
            }
            if (awardList == null) {
                return;
            }
            // Slot 0 always shows the victory points, and each later slot shows
            // awardList[slot - 1]. With three award items, slots 0 to 3 are shown and any later slots
            // stay hidden.
            var slot = 0;
            foreach (var monsterAwardEntry in entryList)
            {
                // Each entry starts hidden and is shown only when it gets a slot, so slots left
                // over from a longer earlier list do not stay visible.
                UITools.Instance.HideGameObject(new GameObject[] { monsterAwardEntry.gameObject });
                // When slot equals awardList.Count, the entry still passes this check and is used for
                // the last award item.
                if (slot > awardList.Count) {
                    continue;
                }
                UITools.Instance.ShowGameObject(new GameObject[] { monsterAwardEntry.gameObject });
                // Slot 0 gets rarity 0, the "victorypoint" picture and the war-point amount, and
                // uses none of awardList.
                if (slot == 0) {
                    monsterAwardEntry.UpdateData(0, "victorypoint", warPointAward, "胜利点数".@_());
                    slot++;
                    continue;
                }
                  var tmpAwardItem = awardList[slot - 1];
                    var tmpItem = new Item(0, tmpAwardItem.Id, tmpAwardItem.Count);
                    if (tmpItem.Template != null) {
                        // An award with a Rate below 1 has a chance marker added under its name.
                        monsterAwardEntry.UpdateData(tmpItem.Template.Rarity, tmpItem.Template.Picture, tmpItem.Count, tmpAwardItem.Rate >= 1 ? tmpItem.Template.Name : tmpItem.Template.Name + "\n" + "(几率)".@_());
                    }
                slot++;
            }
        }

        /// <summary>
        /// Cells get item index -1, or an index at or past the end of MonserList, are left
        /// unchanged. Other cells take the monster at that index.
        /// </summary>
        private void wcieMonsterList_ItemUpdateEvent(int cellIndex, int itemIndex) {
            if (itemIndex == -1) {
                return;
            }
            var tmpMonsterList = GameManager.Instance.CountryWarLogic.MonserList;
            if (tmpMonsterList == null || tmpMonsterList.Count <= 0) return;
            if (itemIndex >= tmpMonsterList.Count)
                return;

            _monsterPlayerEntryList[cellIndex].UpdateData(tmpMonsterList[itemIndex]);

        }

        private void UpdateDataRank() {
            // Re-initialising with the count makes the wrap content request every visible cell
            // again through ItemUpdateEvent.
            WcieMonsterList.Init(CountryWarLogic.MonserList.Count);
        }

        #endregion 更新数据

        #region 操作

        #region 购买行动力

        /// <summary>
        /// At the maximum count, only a tip is shown. Otherwise a confirm box quotes
        /// BuyFightWithWarMonsterRealMoneyCost, and its confirm button starts the purchase through
        /// BuyAttackMonsterCountEnsure.
        /// </summary>
        private void OnClickBtnFlatStone(GameObject go) {
            if (CountryWarLogic.MyWarriorInfo.RemainFightWithMonsterCount >=CoreSetting.MaxFightWithWarMonsterCount) {
                UIManager.Instance.ShowTipBox("石板已满，不可购买".@_(), 2);
                return;
            }
            UIManager.Instance.ShowMessageBox("购买石板".@_(),
                                                                          string.Format("是否花费{0}钻石购买1石板\n[ff0000](30分钟恢复1石板)[-]".@_(),
                                                                                        CoreSetting.BuyFightWithWarMonsterRealMoneyCost),
                                                                          "确定".@_(), "取消".@_(), false, false, false,
                                                                          BuyAttackMonsterCountEnsure, null);
        }

        private void BuyAttackMonsterCountEnsure() {
            StartCoroutine(CoBuyAttackMonsterCount());
        }

        /// <summary>
        /// On success, the counter is redrawn and BindEvent runs again, which re-registers the
        /// timer, or cancels it if the count has reached the maximum.
        /// </summary>
        private IEnumerator CoBuyAttackMonsterCount() {
            var co =
                StartCoroutine<GameErrorCode>(
                    GameManager.Instance.CountryWarLogic.CoBuyAttackMonsterCount());

            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok) {
                Manager.ShowTipBox(string.Format("{0}".@_(), GetGameErrorCodeString(co.ReturnValue)), 2);
            }
            else {
                UpdateLblFlatStone();
                BindEvent();
            }
        }

        #endregion 购买行动力

        #region 求援

        private void OnClickBtnTeamReinforcement(GameObject go) {
            StartCoroutine(CoAskGuildForHelp());
        }

        /// <summary>
        /// On success, UpdateDataMonsterInfo re-reads HasAskGuildForHelp and sets the team help
        /// button from it.
        /// </summary>
        private IEnumerator CoAskGuildForHelp() {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoAskGuildForHelp(WarMonsterId));

            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok) {
                Manager.ShowTipBox(string.Format("{0}".@_(), GetGameErrorCodeString(co.ReturnValue)), 2);
            }
            else {
                Manager.ShowTipBox(string.Format("已求援".@_()), 2);
                UpdateDataMonsterInfo();
            }
        }

        private void OnClickBtnCountryReinforcement(GameObject go) {
            StartCoroutine(CoAskForceForHelp());
        }

        /// <summary>
        /// On success, UpdateDataMonsterInfo re-reads HasAskForceForHelp and sets the country help
        /// button from it.
        /// </summary>
        private IEnumerator CoAskForceForHelp() {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoAskForceForHelp(WarMonsterId));

            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok) {
                Manager.ShowTipBox(string.Format("{0}".@_(), GetGameErrorCodeString(co.ReturnValue)), 2);
            }
            else {
                Manager.ShowTipBox(string.Format("已求援".@_()), 2);
                UpdateDataMonsterInfo();
            }
        }

        #endregion 求援

        #region 攻击

        private void OnClickBtnStrongAttack(GameObject go) {
            StartCoroutine(CoAttackMonster(true));
        }


        private void OnClickBtnAttack(GameObject go) {
            StartCoroutine(CoAttackMonster(false));
        }

        /// <summary>
        /// isStrongAttarck picks the strong or the normal attack. The district is looked up by
        /// _districtId, the same way as in the load.
        /// </summary>
        private IEnumerator CoAttackMonster(bool isStrongAttarck) {
            var co =
                StartCoroutine<GameErrorCode>(
                    GameManager.Instance.CountryWarLogic.CoAttackMonster(
                        GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[
                            _districtId], WarMonsterId, isStrongAttarck));

            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok) {
                Manager.ShowTipBox(string.Format("{0}".@_(), GetGameErrorCodeString(co.ReturnValue)), 2);
                // Besides the tip, a WarDistrictLost result asks CountryWarLogic to close every
                // country-war child panel and refresh the map.
                if (co.ReturnValue == GameErrorCode.WarDistrictLost) {
                    GameManager.Instance.CountryWarLogic.OnCloseAllCountryWarChildPanelAndRefreshMap();
                }
            }
            else {
                // Redraws the info, HP, event log and list, since an attack can change all of
                // them. BindEvent then runs again, because the fight count may now be below the
                // maximum.
                UpdateDataMonsterInfo();
                UpdateMonsterHp();
                UpdateDataOverview();
                UpdateDataRank();
                // The attack's answer replaced the monster in the list, so its HP is read anew.
                if (CountryWarLogic.GetMonser(WarMonsterId).HP <= 0) {
                    Manager.ShowTipBox(string.Format("神兽被杀".@_()), 2);
                }
                BindEvent();
            }
        }

        #endregion 攻击

        #endregion 操作

    }
}
