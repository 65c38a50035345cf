/*
 * Shows one war district in a three-tab panel: overview, details and rankings. CoOnLoad wires up
 * the UI, reads the district id from its parameter and fetches the zone info from the country-war
 * logic. It then fills the overview and details tabs and opens the overview. The panel reads all
 * its data back from the shared district dictionary and ranking lists on that logic object. It
 * stays current through three logic events and an hourly server-timer callback that re-fetches
 * both rankings; all of these are hooked in InitUi and released in OnDestroyInternal.
 */
namespace Assets.Scripts.UI.UICountryWar
{
    using Assets.Scripts.UI.NGuiExtend;
    using Assets.Scripts.UI.Tools;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
    using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
    using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
    using Dalnolio.Daldedor.ClientLibrary.Utilities;
    using Dalnolio.Daldedor.ServerClientShared.Definations;

    public class UIDistrictInfo : UIBase
    {
        public UIButton BtnExit;
        public UIToggle TglOverview;
        public UIToggle TglDetails;
        public UIToggle TglRank;
        /// <summary>
        /// Label of the rank tab toggle, looked up in InitUi; its color is turned gray or white
        /// together with the toggle's button state.
        /// </summary>
        private UILabel _lblTglRank;
        public UIButton BtnAttack;
        public UIButton BtnMonster;

        /// <summary>
        /// Tab roots, found in InitUi by walking up from a label in each tab, so moving those
        /// labels in the prefab changes which objects the tabs show and hide.
        /// </summary>
        private Transform _tfmOverview;
        private Transform _tfmDetails;
        private Transform _tfmRank;

        public UILabel LblDistrictName;
        public UILabel LblVictoryAward;
        public UILabel LblTerrain;
        public UILabel LblFitFor;
        public UILabel LblTeam;
        public UISprite SprHpR;
        public UISprite SprHpB;
        public UILabel LblEndTime;
        public UILabel LblVictoryPoint;

        /// <summary>
        /// Parent of the team header; it groups the end time, victory points and HP bars that
        /// appear only while the district is fighting.
        /// </summary>
        private Transform _tfmBattleSituation;

        public UILabel LblDistrictNameDetails;
        public UILabel LblTerrainDetails;
        public UILabel LblFitForDetails;
        public UILabel LblCampaignAwardDetails;
        public UILabel LblGoCondition;
        public UILabel LblVictoryPointDetails;
        public UILabel LblRFitFor;
        public UILabel LblBFitFor;
        public UILabel LblDistrictBuff;

        public UILabel LblDistrictNum;
        public UIButton BtnRankSwitch;
        private UILabel _lblRankSwitch;
        public UILabel LblTitle;
        /// <summary>
        /// Scrolling list whose cells are filled on demand through wcieRankList_ItemUpdateEvent
        /// from either the player or the guild ranking.
        /// </summary>
        public UIWrapContentItemExt WciePlayerList;
        /// <summary>
        /// Rank entries in the list's cells, gathered once in InitUi; the cell index passed by the
        /// list is used directly as an index into this list.
        /// </summary>
        private List<UIDistrictRangeEntry> _rankEntryList;
        /// <summary>
        /// Separate row for the local player's or guild's own rank; it stays hidden when there is
        /// no rank info for the current mode.
        /// </summary>
        public UIDistrictRangeEntry MyDistrictRangeEntry;

        /// <summary>
        /// District shown by this panel, set from the load parameter; every data lookup keys the
        /// shared district dictionary with it.
        /// </summary>
        private int _districtId;
        /// <summary>
        /// Handle of the hourly ranking refresh timer, kept so OnDestroyInternal can cancel it.
        /// </summary>
        private Guid _autoRefreshRankGuid;

        #region Properties

        public override bool NeedMainMenuMask { get { return false; } }

        #endregion

        /// <summary>
        /// InitUi runs before the parameter is checked, so the buttons, timer and logic events are
        /// already hooked even when loading is cancelled. The parameter must be a
        /// SimpleIntUIParameter whose Value is the district id. If it is null or of another type, a
        /// tip shows for 2 seconds and the load is cancelled.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            InitUi();

            if (paramter == null)
            {
                Manager.ShowTipBox(string.Format("参数错误，paramter is null".@_()), 2f);
                CancelLoad();
                yield break;
            }

            SimpleIntUIParameter tmpSimpleIntUIParameter = paramter as SimpleIntUIParameter;
            if (tmpSimpleIntUIParameter == null)
            {
                Manager.ShowTipBox(string.Format("参数错误，tmpSimpleIntUIParameter is null".@_()), 2f);
                CancelLoad();
                yield break;
            }
            else
            {
                _districtId = tmpSimpleIntUIParameter.Value;
            }

            // Loading waits until the zone info request ends, so the panel is filled before the
            // load coroutine finishes.
            yield return StartCoroutine(CoGetWarZoneInfo(_districtId));
        }

        /// <summary>
        /// The rank tab and the attack and monster buttons are usable only while the district is
        /// fighting. The dictionary indexer throws if the current district id has no entry.
        /// </summary>
        protected override void InitializeComponents()
        {
            var di = GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[_districtId];
            if (!di.IsFighting)
            {
                TglRank.GetComponent<UIButton>().isEnabled = false;
                _lblTglRank.color = Color.gray;

                BtnAttack.isEnabled = false;
                BtnMonster.isEnabled = false;
            }
            else
            {
                TglRank.GetComponent<UIButton>().isEnabled = true;
                _lblTglRank.color = Color.white;

                BtnAttack.isEnabled = true;
                BtnMonster.isEnabled = true;
            }
        }

        protected override void OnStartInternal(IUIParameter param)
        {}

        protected override void OnEnableInternal()
        {
            // The item handler is hooked only while the panel is enabled, so a disabled list never
            // calls into it.
            WciePlayerList.ItemUpdateEvent += wcieRankList_ItemUpdateEvent;
        }

        protected override void OnDisableInternal()
        {
            WciePlayerList.ItemUpdateEvent -= wcieRankList_ItemUpdateEvent;
        }

        protected override void OnDestroyInternal()
        {
            // Releases the timer and the three logic events hooked in InitUi; leaving any of them
            // hooked would keep calling into this destroyed panel.
            GameLogic.ServerTimerLogic.CancelEvent(_autoRefreshRankGuid);

            GameLogic.CountryWarLogic.CloseAllCountryWarChildPanelAndRefreshMap -= CloseThisPanel;
            GameLogic.CountryWarLogic.WarPointChanged -= RefreshData;
            GameLogic.CountryWarLogic.MyWarriorInfoFightAwardConditionsChanged -= UpdateDataDetails;
        }

        private void InitUi()
        {
            // The prefab's layout, as the editor made it: each tab's parts in its panel, and an
            // entry in each cell of the ranking list.
            foreach (var part in new Component[] { LblDistrictName, LblVictoryAward, LblTerrain, LblFitFor })
                part.transform.parent = transform.Find("Overview/Info");
            foreach (var part in new Component[] { LblTeam, SprHpR, SprHpB, LblEndTime, LblVictoryPoint })
                part.transform.parent = transform.Find("Overview/BattleSituation");
            foreach (var part in new Component[] { LblDistrictNameDetails, LblTerrainDetails, LblFitForDetails, LblCampaignAwardDetails,
                LblGoCondition, LblVictoryPointDetails, LblRFitFor, LblBFitFor, LblDistrictBuff })
                part.transform.parent = transform.Find("Details/Info");
            foreach (var part in new Component[] { LblDistrictNum, BtnRankSwitch, LblTitle, WciePlayerList, MyDistrictRangeEntry })
                part.transform.parent = transform.Find("Rank");
            for (var i = 0; i < WciePlayerList.GetCellNum(); i++)
            {
                WciePlayerList.GetChildItem(i).GetComponent<UIDistrictRangeEntry>();
            }

            //UI初始化
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClickBtnExit;

            UIEventListener.Get(TglOverview.gameObject).onClick = OnClickTglOverview;
            TglOverview.transform.FindChild("Label").GetComponent<UILabel>().text = "概况".@_();
            UIEventListener.Get(TglDetails.gameObject).onClick = OnClickTglDetails;
            TglDetails.transform.FindChild("Label").GetComponent<UILabel>().text = "详情".@_();
            UIEventListener.Get(TglRank.gameObject).onClick = OnClickTglRank;
            _lblTglRank = TglRank.transform.FindChild("Label").GetComponent<UILabel>();
            _lblTglRank.text = "排行".@_();

            UIEventListener.Get(BtnAttack.gameObject).onClick = OnClickBtnAttack;
            BtnAttack.transform.FindChild("Label").GetComponent<UILabel>().text = "出击".@_();
            UIEventListener.Get(BtnMonster.gameObject).onClick = OnClickBtnMonster;
            BtnMonster.transform.FindChild("Label").GetComponent<UILabel>().text = "神兽".@_();

            // Kept so UpdateDataOverview can hide or show the whole battle situation group in one
            // step.
            _tfmBattleSituation = LblTeam.transform.parent;
            LblTeam.text = "[ff8400]火箭队[-]                                  [00A0ff]银河队[-]".@_();

            // WrapContent starts with zero items; UpdateDataRank sets the real count after a
            // ranking arrives.
            _rankEntryList = WciePlayerList.GetComponentsInChildren<UIDistrictRangeEntry>().ToList();
            WciePlayerList.Init(0);

            _tfmOverview = LblDistrictName.transform.parent.parent;
            _tfmDetails = LblDistrictNameDetails.transform.parent.parent;
            _tfmRank = LblDistrictNum.transform.parent;
            UIEventListener.Get(BtnRankSwitch.gameObject).onClick = OnClickBtnRankSwitch;
            _lblRankSwitch = BtnRankSwitch.transform.FindChild("Label").GetComponent<UILabel>();

            //设置服务器时间事件,每个整点
            var serverTimeNow = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            // Drops minutes and seconds to get the start of the current server hour; the next line
            // moves it to the next full hour. Example: at 14:25 the first refresh runs at 15:00
            // and then every hour.
            var calculatedDatetimeNow = new DateTime(serverTimeNow.Year,
                                              serverTimeNow.Month,
                                              serverTimeNow.Day,
                                              serverTimeNow.Hour,
                                              0,
                                              0);
            var callTime = calculatedDatetimeNow.AddHours(1);
            // GetRankingList runs on every tick, even when the rank tab is not open, so both
            // rankings stay current.
            _autoRefreshRankGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(callTime, new TimeSpan(1, 0, 0), GetRankingList);

            // A request to close all country-war child panels closes this one through its exit
            // button handler.
            GameLogic.CountryWarLogic.CloseAllCountryWarChildPanelAndRefreshMap += CloseThisPanel;
            // A war point change redraws all three tabs.
            GameLogic.CountryWarLogic.WarPointChanged += RefreshData;
            GameLogic.CountryWarLogic.MyWarriorInfoFightAwardConditionsChanged += UpdateDataDetails;
        }

        /// <summary>
        /// Fetches the zone info for the district into the shared logic state. On an error code the
        /// message shows for 2 seconds and the load is cancelled. On success the overview and
        /// details are filled from the dictionary and the overview tab is opened as the starting
        /// view.
        /// </summary>
        private IEnumerator CoGetWarZoneInfo(int zoneId)
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarZoneInfo(zoneId));
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2f);
                CancelLoad();
            }
            else
            {
                UpdateDataOverview();

                UpdateDataDetails();

                OnClickTglOverview(TglOverview.gameObject);
            }
        }

        private void CloseThisPanel()
        {
            OnClickBtnExit(BtnExit.gameObject);
        }

        private void OnClickBtnExit(GameObject go)
		{
            UIManager.Instance.HideUI(Id);
		}

        private void OnClickTglOverview(GameObject go)
        {
            UITools.Instance.ShowGameObject(_tfmOverview.gameObject);
            UITools.Instance.HideGameObject(_tfmDetails.gameObject);
            // The rank tab is hidden by scaling it to zero instead of hiding it like the other
            // tabs, so its objects stay active while they are out of view.
            _tfmRank.localScale = Vector3.zero;
        }

        private void OnClickTglDetails(GameObject go)
        {
            UITools.Instance.ShowGameObject(_tfmDetails.gameObject);
            UITools.Instance.HideGameObject(_tfmOverview.gameObject);
            _tfmRank.localScale = Vector3.zero;
        }

        private void OnClickTglRank(GameObject go)
        {
            // Opening the rank tab always requests both rankings again; the list is redrawn only
            // when each reply arrives.
            UITools.Instance.HideGameObject(_tfmOverview.gameObject, _tfmDetails.gameObject);
            _tfmRank.localScale = Vector3.one;

            GetRankingList();
        }

        /// <summary>
        /// Opens the PVP panel on top of this one, passing the same district id.
        /// </summary>
        private void OnClickBtnAttack(GameObject go)
        {
            StartCoroutine(UIManager.Instance.CoShowUI("UI_PVP", this, 
                new SimpleIntUIParameter {Value = _districtId}));
        }

        private void OnClickBtnMonster(GameObject go)
        {
            StartCoroutine(UIManager.Instance.CoShowUI("UI_Monster", this,
                new SimpleIntUIParameter { Value = _districtId }));
        }

        private void RefreshData()
        {
            UpdateDataOverview();
            UpdateDataDetails();
            UpdateDataRank();
        }

        /// <summary>
        /// Fills the overview tab. The victory award label is written only when the award item has
        /// a template; otherwise it keeps its earlier text. The battle situation group is hidden
        /// first and shown again only while fighting, so a district that is not fighting never
        /// shows stale bars.
        /// </summary>
        private void UpdateDataOverview()
        {
            DistrictInfo districtInfo = GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[_districtId];

            LblDistrictName.text = string.Format("区域名称   {0}".@_(),
                districtInfo.DistrictTemplate.Name);

            var item = new Item(0, districtInfo.DistrictTemplate.WinAwardItemId, districtInfo.DistrictTemplate.WinAwardItemCount);
            if (item.Template != null)
            {
                LblVictoryAward.text = string.Format("胜利报酬   {0}×{1}".@_(), item.Template.Name, item.Count);
            }

            LblTerrain.text = string.Format("地形          {0}".@_(), districtInfo.DistrictTemplate.Landform);

            LblFitFor.text = string.Format("地形适性   {0}".@_(),
                GetTerrainFitForStr(GameLogic.CountryWarLogic.MyWarriorInfo.ForceType));

            UITools.Instance.HideGameObject(_tfmBattleSituation.gameObject);
            if (districtInfo.IsFighting)
            {
                UITools.Instance.ShowGameObject(_tfmBattleSituation.gameObject);
                LblEndTime.text = string.Format("战斗结束时间   {0}".@_(),
                        GameLogic.CountryWarLogic.GetDistrictFightEndTime().ToString("yyyy/M/d HH:mm"));
                LblVictoryPoint.text = string.Format("我方胜利点数   {0}点".@_(),
                        GameLogic.CountryWarLogic.DistrictInfoDictionary[districtInfo.DistrictId].WarZoneEntityInfo.ArmyPoint[GameLogic.CountryWarLogic.MyWarriorInfo.ForceType]);

                // Each HP bar width is 314 times the army's share of the district's point target,
                // capped by GetArmyWarPointPercent. Example: 150 points of a 300 target gives 0.5,
                // so the width is 157.
                SprHpR.width = (int)(314 * GetArmyWarPointPercent(districtInfo, ForceType.RedArmy));
                SprHpB.width = (int)(314 * GetArmyWarPointPercent(districtInfo, ForceType.BlueArmy));
            }
        }

        /// <summary>
        /// Returns an army's points divided by the template's point target, as a fraction from 0 to
        /// 1. It returns 0 when the district, its zone info, its point table, the army's entry or
        /// the template is missing, and returns 1 once the points reach or pass the target.
        /// </summary>
        private double GetArmyWarPointPercent(DistrictInfo districtInfo, ForceType forceType)
        {
            if (districtInfo == null)
                return 0;

            if (districtInfo.WarZoneEntityInfo == null)
                return 0;

            if (districtInfo.WarZoneEntityInfo.ArmyPoint == null)
                return 0;

            if (!districtInfo.WarZoneEntityInfo.ArmyPoint.ContainsKey(forceType))
                return 0;

            if (districtInfo.DistrictTemplate == null)
                return 0;

            // Multiplying by 1.0 turns the division into floating point; integer division would
            // make every value below the target 0.
            var percent = districtInfo.WarZoneEntityInfo.ArmyPoint[forceType]*1.0/districtInfo.DistrictTemplate.Point;
            if (percent > 1)
                return 1;

            return percent;
        }

        /// <summary>
        /// Builds the terrain fitness text for a force. None gives an empty string. Red and Blue
        /// give that army's attribute spirit text, buff name, "+" and the percent. Both gives the
        /// colored name of the force that receives the zone buff, with its buff. Example: a changed
        /// value of 0.5 is appended as 50 followed by "%". Any other force value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetTerrainFitForStr(ForceType forceType)
        {
            DistrictInfo districtInfo = GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[_districtId];

            var sb = new StringBuilder();
            switch (forceType)
            {
                case ForceType.None:
                    break;
                case ForceType.RedArmy:
                    sb.Append(GetDaldedorAttributesStr(CommonUtility.GetDaldedorAttribName(districtInfo.DistrictTemplate.RedArmyDaldedorScope)));
                    sb.Append(GameLogic.CountryWarLogic.GetWarBuffTypeStrByWarBuffType(districtInfo.DistrictTemplate.RedArmyBuffType));
                    sb.Append("+");
                    sb.Append(districtInfo.DistrictTemplate.RedArmyChangedPercentValue * 100);
                    sb.Append("%");
                    break;
                case ForceType.BlueArmy:
                    sb.Append(GetDaldedorAttributesStr(CommonUtility.GetDaldedorAttribName(districtInfo.DistrictTemplate.BlueArmyDaldedorScope)));
                    sb.Append(GameLogic.CountryWarLogic.GetWarBuffTypeStrByWarBuffType(districtInfo.DistrictTemplate.BlueArmyBuffType));
                    sb.Append("+");
                    sb.Append(districtInfo.DistrictTemplate.BlueArmyChangedPercentValue * 100);
                    sb.Append("%");
                    break;
                case ForceType.Both:
                    sb.Append(GameLogic.CountryWarLogic.GetColorForceNameByForceType(districtInfo.DistrictTemplate.ZoneBuffProvideArmy, true));
                    sb.Append(GameLogic.CountryWarLogic.GetWarBuffTypeStrByWarBuffType(districtInfo.DistrictTemplate.ZoneBuffType));
                    sb.Append("+");
                    sb.Append(districtInfo.DistrictTemplate.ZoneBuffChangedPercentValue * 100);
                    sb.Append("%");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return sb.ToString();
        }

        private string GetDaldedorAttributesStr(string attrStr)
        {
            return string.Format("{0}{1}".@_(), attrStr, "属性精灵".@_());
        }

        /// <summary>
        /// Fills the details tab. It is also called when the local warrior's fight award conditions
        /// change, so the progress count stays current.
        /// </summary>
        private void UpdateDataDetails()
        {
            DistrictInfo districtInfo = GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[_districtId];

            LblDistrictNameDetails.text = string.Format("区域名称    {0}".@_(),
                districtInfo.DistrictTemplate.Name);
            LblTerrainDetails.text = string.Format("地形           {0}".@_(), districtInfo.DistrictTemplate.Landform);
            LblFitForDetails.text = string.Format("地形适性    {0}".@_(),
                GetTerrainFitForStr(GameLogic.CountryWarLogic.MyWarriorInfo.ForceType));

            var item = new Item(0, districtInfo.DistrictTemplate.FightAwardItemId, districtInfo.DistrictTemplate.FightAwardItemCount);
            if (item.Template != null)
            {
                LblCampaignAwardDetails.text = string.Format("战役报酬    {0}×{1}".@_(), item.Template.Name, item.Count);
            }

            // Shows the award condition, the target count and the progress as current/target.
            // Example: a target of 5 with 3 done ends in "(3/5)".
            LblGoCondition.text = string.Format("取得条件    {0}达到{1}次({2}/{3})".@_(), 
                GameLogic.CountryWarLogic.GetFightAwardConditionTypeStrByFightAwardConditionType(districtInfo.DistrictTemplate.FightAwardCondition),
                districtInfo.DistrictTemplate.FightAwardConditionCount,
                GameLogic.CountryWarLogic.MyWarriorInfo.GetFightAwardConditionCount(_districtId, districtInfo.DistrictTemplate.FightAwardCondition),
                districtInfo.DistrictTemplate.FightAwardConditionCount);
            // Indexes the point table by the local player's force, so that force must have an
            // entry or the lookup throws.
            LblVictoryPointDetails.text = string.Format("胜利点数    {0}点".@_(),
                districtInfo.WarZoneEntityInfo.ArmyPoint[GameLogic.CountryWarLogic.MyWarriorInfo.ForceType]);
            LblRFitFor.text = string.Format("火箭队地形适性   {0}".@_(), GetTerrainFitForStr(ForceType.RedArmy));
            LblBFitFor.text = string.Format("银河队地形适性   {0}".@_(), GetTerrainFitForStr(ForceType.BlueArmy));

            UITools.Instance.HideGameObject(LblDistrictBuff.gameObject);
            // A nonzero provider zone id means the buff depends on also holding a second district.
            // That district's name is read from the same dictionary, so its id must be present
            // there.
            if (districtInfo.DistrictTemplate.ZoneBuffProvideZoneId != 0)
            {
                UITools.Instance.ShowGameObject(LblDistrictBuff.gameObject);
                var name = GameManager.Instance.CountryWarLogic.DistrictInfoDictionary[districtInfo.DistrictTemplate.ZoneBuffProvideZoneId].DistrictTemplate.Name;
                LblDistrictBuff.text =
                string.Format("当{0}同时拥有{1}和{2}时\n{3}在{4}具有:[00ff00]{5}[-]".@_(),
                    GameLogic.CountryWarLogic.GetColorForceNameByForceType(districtInfo.DistrictTemplate.InitialForce, true),
                    GameLogic.CountryWarLogic.GetColorStrByForceType(districtInfo.DistrictTemplate.InitialForce, districtInfo.DistrictTemplate.Name),
                    GameLogic.CountryWarLogic.GetColorStrByForceType(districtInfo.DistrictTemplate.InitialForce, name),
                    GameLogic.CountryWarLogic.GetColorForceNameByForceType(districtInfo.DistrictTemplate.InitialForce, true),
                    GameLogic.CountryWarLogic.GetColorStrByForceType(districtInfo.DistrictTemplate.InitialForce, districtInfo.DistrictTemplate.Name),
                    GetTerrainFitForStr(ForceType.Both));
            }
        }

        /// <summary>
        /// Chooses the ranking shown in the list: players when true, guilds when false.
        /// OnClickBtnRankSwitch flips it.
        /// </summary>
        private bool _isPersonal = true;
        /// <summary>
        /// Fills one visible cell from the ranking in the current mode. An item index of -1 is
        /// skipped, as is any index past the end of the list. The shown rank is 1-based, so item 0
        /// is drawn as rank 1.
        /// </summary>
        private void wcieRankList_ItemUpdateEvent(int cellIndex, int itemIndex)
        {
            if (itemIndex == -1)
            {
                return;
            }

            if (_isPersonal)
            {
                if (GameManager.Instance.CountryWarLogic.TopPlayers != null && GameManager.Instance.CountryWarLogic.TopPlayers.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.CountryWarLogic.TopPlayers.Count)
                        return;
                    _rankEntryList[cellIndex].UpdateData(itemIndex + 1, GameManager.Instance.CountryWarLogic.TopPlayers[itemIndex]);
                }
            }
            else
            {
                if (GameManager.Instance.CountryWarLogic.TopGuilds != null && GameManager.Instance.CountryWarLogic.TopGuilds.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.CountryWarLogic.TopGuilds.Count)
                        return;
                    _rankEntryList[cellIndex].UpdateData(itemIndex + 1, GameManager.Instance.CountryWarLogic.TopGuilds[itemIndex]);
                }
            }
        }

        /// <summary>
        /// Redraws the rank tab for the current mode. It sets the item count, the column title, the
        /// switch button text and the player's or guild's own rank row. The own rank row is hidden
        /// first and shown only when rank info exists for the current mode.
        /// </summary>
        private void UpdateDataRank()
        {
            UITools.Instance.HideGameObject(MyDistrictRangeEntry.gameObject);

            var serverTime = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            var hourStart = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, serverTime.Hour, 0, 0);
            var halfPast = hourStart + new TimeSpan(0, 30, 0);

            // The update time shown rounds server time up to the next half-hour mark. Example:
            // 14:10 shows 14:30, 14:45 shows 15:00, and exactly 14:30 matches neither branch and
            // stays 14:30.
            if (serverTime >= hourStart && serverTime < hourStart + new TimeSpan(0, 30, 0))
            {
                serverTime = halfPast;
            }
            else if (serverTime > halfPast && serverTime < hourStart + new TimeSpan(1, 0, 0))
            {
                serverTime = hourStart + new TimeSpan(1, 0, 0);
            }

            LblDistrictNum.text = string.Format("{0}更新".@_(), serverTime.ToShortTimeString());

            if (_isPersonal)
            {
                // A null ranking list is treated as empty, giving zero items.
                WciePlayerList.Init(GameLogic.CountryWarLogic.TopPlayers == null ? 0 : GameLogic.CountryWarLogic.TopPlayers.Count);
                LblTitle.text = "名次       阵营       军衔       名称       胜利点数".@_();

                if (GameLogic.CountryWarLogic.MyWarRankInfo != null)
                {
                    UITools.Instance.ShowGameObject(MyDistrictRangeEntry.gameObject);
                    MyDistrictRangeEntry.UpdateData(GameLogic.CountryWarLogic.MyWarRankInfo.Rank, GameLogic.CountryWarLogic.MyWarRankInfo);
                }

                _lblRankSwitch.text = "个人排名".@_();
            }
            else
            {
                WciePlayerList.Init(GameLogic.CountryWarLogic.TopGuilds == null ? 0 : GameLogic.CountryWarLogic.TopGuilds.Count);
                LblTitle.text = "名次         阵营         战团名称         胜利点数".@_();

                if (GameLogic.CountryWarLogic.MyWarGuildRankInfo != null)
                {
                    UITools.Instance.ShowGameObject(MyDistrictRangeEntry.gameObject);
                    MyDistrictRangeEntry.UpdateData(GameLogic.CountryWarLogic.MyWarGuildRankInfo.Rank, GameLogic.CountryWarLogic.MyWarGuildRankInfo);
                }

                _lblRankSwitch.text = "公会排名".@_();
            }
        }

        /// <summary>
        /// Switching redraws from the rankings already held; it does not request them again.
        /// </summary>
        private void OnClickBtnRankSwitch(GameObject go)
        {
            _isPersonal = !_isPersonal;
            UpdateDataRank();
        }

        private void GetRankingList()
        {
            StartCoroutine(CoGetRankingList());
        }

        /// <summary>
        /// Requests the player ranking, then the guild ranking, one after the other. Each success
        /// redraws the rank tab, so a full refresh redraws it twice. A failed player request still
        /// goes on to the guild request.
        /// </summary>
        private IEnumerator CoGetRankingList()
        {
            yield return StartCoroutine(CoGetWarZoneRankingList());
            yield return StartCoroutine(CoGetWarZoneGuildRankingList());
        }

        /// <summary>
        /// Fetches this district's player ranking into the shared logic state. An error code only
        /// shows a 2-second tip and leaves the list as it was.
        /// </summary>
        private IEnumerator CoGetWarZoneRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarZoneRankingList(_districtId));
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format("{0}".@_(), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2f);
            }
            else
            {
                UpdateDataRank();
            }
        }

        /// <summary>
        /// Fetches this district's guild ranking into the shared logic state. Like the player
        /// fetch, an error only shows a tip, and a success redraws the rank tab.
        /// </summary>
        private IEnumerator CoGetWarZoneGuildRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarZoneGuildRankingList(_districtId));
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format("{0}".@_(), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2f);
            }
            else
            {
                UpdateDataRank();
            }
        }
    }
}
