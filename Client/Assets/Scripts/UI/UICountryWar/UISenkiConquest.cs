/*
 * Shows one of three country-war panels, picked by the integer parameter given to CoOnLoad and
 * kept in _panelFlag: 0 is a chronicle of war events, 1 is a spoils list and 2 is help text. Every
 * later method branches on that flag. For the chronicle, a coroutine fetches the war history and
 * then sizes the scrolling list to the event count. The list's ItemUpdateEvent, subscribed only
 * while enabled, fills each visible cell from a WarEventInfo. For spoils, the arrows step through
 * WinAwardFlag outcomes and a toggle flips between personal and guild rewards, and each change
 * refills the award entries through UpdateData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Scripts.UI.NGuiExtend;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using static Dalnolio.Daldedor.ClientLibrary.Core.Operations.CountryWarOperations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UISenkiConquest : UIBase
    {
        #region Overrides of UIBase

        public override bool NeedMainMenuMask
        {
            get { return false; }
        }

        /// <summary>
        /// Any parameter that is not a SimpleIntUIParameter cancels the load. The cast to byte
        /// truncates, so 256 becomes 0. A flag other than 0, 1 or 2 leaves all three panels hidden.
        /// </summary>
        public override IEnumerator CoOnLoad(Dalnolio.Daldedor.ClientLibrary.Core.Definations.IUIParameter paramter)
        {
            var tmpIntUIParameter = paramter as SimpleIntUIParameter;
            if (tmpIntUIParameter == null)
            {
                CancelLoad();
                yield break;
            }
            _panelFlag = (byte)tmpIntUIParameter.Value;
            if (_panelFlag == 0)
            {
                // The fetch is started as a separate coroutine, so CoOnLoad finishes without
                // waiting for the network.
                StartCoroutine(CoGetWarHistory());
            }
        }

        /// <summary>
        /// Moves the parts under the child objects "Senki", "Conquest" and "Help". The panel
        /// transforms below are then read back from those parents. All three panels are hidden
        /// first, and only the one matching _panelFlag is shown again.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The prefab's layout, as the editor made it: each panel's parts in it, a label in
            // each cell of the chronicle and three lines of spoils.
            foreach (var part in new Component[] { LblCaptureDistrict, LblCaptureDistrictNum, WcieInfoList })
                part.transform.parent = transform.Find("Senki");
            foreach (var part in new Component[] { LblWinLoseTie, LblConquestOverview, BtnSwitchPrivateGuild, BtnLeft, BtnRight, GrdAward })
                part.transform.parent = transform.Find("Conquest");
            LblHelp.transform.parent = transform.Find("Help");
            for (var i = 0; i < WcieInfoList.GetCellNum(); i++)
                WcieInfoList.GetChildItem(i).GetComponent<UILabel>();
            for (var i = 0; i < 3; i++)
                GrdAward.transform.Find("Item" + i).GetComponent<UIConquestEntry>();

            LblTitle.text = string.Format(_("第{0}宇宙 第{1}次战争"),
                NetworkManager.Instance.CurrentServerTemplate.ServerZoneId,
                GameLogic.CountryWarLogic.WarNumber);
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClickBtnExit;
            _tfmSenki = LblCaptureDistrict.transform.parent;
            _tfmConquest = LblWinLoseTie.transform.parent;
            // Senki was found as a direct child of this window, so its parent is this window's
            // transform and Help is looked up beside it.
            _tfmHelp = _tfmSenki.parent.FindChild("Help").transform;
            Tools.UITools.Instance.HideGameObject(_tfmSenki.gameObject, _tfmConquest.gameObject, _tfmHelp.gameObject);

            if (_panelFlag == 0)
            {
                Tools.UITools.Instance.ShowGameObject(_tfmSenki.gameObject);
                LblSenki.text = _("战记");
                LblCaptureDistrict.text = _("占领区域");
                // The labels are collected in child order, and the item handler indexes this list
                // by cellIndex. Init(0) keeps the list empty until CoGetWarHistory reinitialises
                // it with the event count.
                _senkiEntryList = WcieInfoList.GetComponentsInChildren<UILabel>().ToList();
                WcieInfoList.Init(0);
            }
            else if (_panelFlag == 1)
            {
                Tools.UITools.Instance.ShowGameObject(_tfmConquest.gameObject);
                LblSenki.text = _(string.Empty);
                LblConquestOverview.text = _("战利品一览");
                UIEventListener.Get(BtnSwitchPrivateGuild.gameObject).onClick = OnClickBtnSwitchPrivateGuild;
                _lblSwitchPrivateGuild = BtnSwitchPrivateGuild.transform.FindChild("Label").GetComponent<UILabel>();
                UIEventListener.Get(BtnLeft.gameObject).onClick = OnClickBtnLeft;
                UIEventListener.Get(BtnRight.gameObject).onClick = OnClickBtnRight;
                // Entries are collected in child order, so UpdateData pairs the i-th entry with
                // the i-th award.
                _conquestEntryList = GrdAward.GetComponentsInChildren<UIConquestEntry>().ToList();
                SetLblSwitchPrivateGuild();
                // Passes the current value back in, starting from the enum's default. This hides
                // the right arrow for the starting outcome and sets the outcome label.
                SetEnmWinAwardFlag(_enmWinAwardFlag);
            }
            else if (_panelFlag == 2)
            {
                Tools.UITools.Instance.ShowGameObject(_tfmHelp.gameObject);
                LblHelp.text = _("Mr.Doe,This is 国战帮助");
            }
        }

        protected override void OnStartInternal(Dalnolio.Daldedor.ClientLibrary.Core.Definations.IUIParameter param)
        {
            UpdateData();
        }

        protected override void OnEnableInternal()
        {
            // Subscribed on enable and removed on disable, so re-enabling the window never adds
            // the handler twice.
            WcieInfoList.ItemUpdateEvent += WcieInfoList_ItemUpdateEvent;
        }

        protected override void OnDisableInternal()
        {
            WcieInfoList.ItemUpdateEvent -= WcieInfoList_ItemUpdateEvent;
        }

        protected override void OnDestroyInternal()
        {

        }

        #endregion

        private void UpdateData()
        {
            if (_panelFlag == 0)
            {
                // The padded format lines up four values: red force name, red district count, blue
                // district count, blue force name.
                LblCaptureDistrictNum.text = string.Format(_("{0}              {1}       {2}              {3}"),
                    GameLogic.CountryWarLogic.GetColorForceNameByForceType(ForceType.RedArmy, true),
                    GameLogic.CountryWarLogic.GetDistrictNum(ForceType.RedArmy),
                    GameLogic.CountryWarLogic.GetDistrictNum(ForceType.BlueArmy),
                    GameLogic.CountryWarLogic.GetColorForceNameByForceType(ForceType.BlueArmy, true));
            }
            else if (_panelFlag == 1)
            {
                var tmpAwardItemList = GameLogic.CountryWarLogic.GetAwardItemList(_enmWinAwardFlag,_isPrivate);
                // Every entry is hidden first and shown again only when an award exists at its
                // index. For example, 3 entries and 2 awards leave the third hidden, and awards
                // beyond the entry count are not shown.
                for (var i = 0; i < _conquestEntryList.Count; i++)
                {
                    Tools.UITools.Instance.HideGameObject(_conquestEntryList[i].gameObject);
                    if (i < tmpAwardItemList.Count)
                    {
                        Tools.UITools.Instance.ShowGameObject(_conquestEntryList[i].gameObject);
                        _conquestEntryList[i].UpdateData(tmpAwardItemList.ElementAt(i).Key, tmpAwardItemList.ElementAt(i).Value);
                    }
                }
            }
            else if (_panelFlag == 2)
            {
            }
        }

        private void WcieInfoList_ItemUpdateEvent(int cellIndex, int itemIndex)
        {
            // A -1 item index returns before the cell is touched.
            if (itemIndex == -1)
            {
                return;
            }

            #region 更新数据

            // With null or empty WarEvents, or an index past the end, the cell keeps whatever text
            // it had.
            if (GameManager.Instance.CountryWarLogic.WarEvents != null && GameManager.Instance.CountryWarLogic.WarEvents.Count > 0)
            {
                if (itemIndex >= GameManager.Instance.CountryWarLogic.WarEvents.Count)
                {
                    return;
                }
                // The text reads as a battle day number, derived from the event's TriggerTime,
                // followed by the event sentence.
                _senkiEntryList[cellIndex].text = string.Format(_("第{0}日 {1}"),
                    GameLogic.CountryWarLogic.GetBattleDayIndex(GameManager.Instance.CountryWarLogic.WarEvents[itemIndex].TriggerTime),
                    GetSenkiStr(GameManager.Instance.CountryWarLogic.WarEvents[itemIndex]));
            }

            #endregion
        }

        /// <summary>
        /// Starts with the coloured force name and appends a phrase per event type. For zone
        /// events, Data is written as the zone number, and only a lost zone is coloured red. For a
        /// promotion, Data is parsed with int.Parse as a rank, which throws FormatException if it
        /// is not numeric. An unlisted event type throws out of the item handler.
        /// </summary>
        private string GetSenkiStr(WarEventInfo info)
        {
            var tmpSb = new StringBuilder();
            tmpSb.Append(GameManager.Instance.CountryWarLogic.GetColorForceNameByForceType(info.TriggerForceType, false));
            switch (info.EventType)
            {
                case WarEventType.StartAttackWarZone:
                    tmpSb.Append(_("开始攻击"));
                    tmpSb.Append(_("第"));
                    tmpSb.Append(info.Data);
                    tmpSb.Append(_("区"));
                    break;
                case WarEventType.CaptureWarZone:
                    tmpSb.Append(_("占领了"));
                    tmpSb.Append(_("第"));
                    tmpSb.Append(info.Data);
                    tmpSb.Append(_("区"));
                    break;
                case WarEventType.LoseWarZone:
                    tmpSb.Append(_("丢失了"));
                    tmpSb.Append(_("第"));
                    tmpSb.Append(CommonUtility.GetColoredTextString(info.Data, Color.red));
                    tmpSb.Append(_("区"));
                    break;
                case WarEventType.PlayerPromote:
                    tmpSb.Append(_("的"));
                    tmpSb.Append(CommonUtility.GetColoredTextString(info.TriggerName, Color.green));
                    tmpSb.Append(_("升到"));
                    tmpSb.Append(GameManager.Instance.CountryWarLogic.GetColorStrByForceType(
                        info.TriggerForceType,
                        GameManager.Instance.CountryWarLogic.GetWarMilitaryRankTitle(int.Parse(info.Data)
                        , info.TriggerForceType)));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return tmpSb.ToString();
        }

        /// <summary>
        /// On any error code, shows the error text for 2 seconds and closes the window. On Ok,
        /// sizes the list to the event count so the handler fills the cells.
        /// </summary>
        private IEnumerator CoGetWarHistory()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarHistory());
            yield return co.ActualCoroutine;
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2f);
                OnClickBtnExit(BtnExit.gameObject);
            }
            else
            {
                WcieInfoList.Init(GameManager.Instance.CountryWarLogic.WarEvents.Count);
            }
        }

        /// <summary>
        /// Flips the reward scope, relabels the button and refills the entries for the new scope.
        /// </summary>
        private void OnClickBtnSwitchPrivateGuild(GameObject go)
        {
            _isPrivate = !_isPrivate;
            SetLblSwitchPrivateGuild();
            UpdateData();
        }

        private void SetLblSwitchPrivateGuild()
        {
            // The label names the other scope: while personal rewards are shown it offers guild
            // rewards, and the reverse.
            _lblSwitchPrivateGuild.text = _isPrivate ? _("公会奖励") : _("个人奖励");
        }

        /// <summary>
        /// The outcomes are stepped as consecutive enum values from FullWin at one end to FullFail
        /// at the other. An arrow is hidden at the end it cannot move past.
        /// </summary>
        private void SetEnmWinAwardFlag(WinAwardFlag enmData)
        {
            _enmWinAwardFlag = enmData;
            // 先全显示
            Tools.UITools.Instance.ShowGameObject(BtnLeft.gameObject, BtnRight.gameObject);

            if (_enmWinAwardFlag == WinAwardFlag.FullWin)
            {
                Tools.UITools.Instance.HideGameObject(BtnLeft.gameObject);
            }
            else if (_enmWinAwardFlag == WinAwardFlag.FullFail)
            {
                Tools.UITools.Instance.HideGameObject(BtnRight.gameObject);
            }

            LblWinLoseTie.text = GetWinAwardStrByWinAwardFlag();
        }

        /// <summary>
        /// At FullWin there is no earlier outcome, so the arrow is hidden and nothing changes.
        /// Otherwise the outcome steps once and the award entries are refilled to match.
        /// </summary>
        private void OnClickBtnLeft(GameObject go)
        {
            if (_enmWinAwardFlag == WinAwardFlag.FullWin)
            {
                Tools.UITools.Instance.HideGameObject(BtnLeft.gameObject);
                return;
            }

            // Relies on the enum values between FullWin and FullFail being contiguous, so that
            // subtracting 1 always gives a defined outcome.
            SetEnmWinAwardFlag(_enmWinAwardFlag - 1);
            UpdateData();
        }

        /// <summary>
        /// Mirrors OnClickBtnLeft at the FullFail end.
        /// </summary>
        private void OnClickBtnRight(GameObject go)
        {
            if (_enmWinAwardFlag == WinAwardFlag.FullFail)
            {
                Tools.UITools.Instance.HideGameObject(BtnRight.gameObject);
                return;
            }

            // Adding 1 moves one step toward FullFail. The guard above stops it going past the
            // last value.
            SetEnmWinAwardFlag(_enmWinAwardFlag + 1);
            UpdateData();
        }

        /// <summary>
        /// Only the five listed outcomes have text. Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetWinAwardStrByWinAwardFlag()
        {
            switch (_enmWinAwardFlag)
            {
                case WinAwardFlag.FullWin:
                    return _("完全胜利");
                case WinAwardFlag.Win:
                    return _("胜利");
                case WinAwardFlag.Draw:
                    return _("平局");
                case WinAwardFlag.Fail:
                    return _("失败");
                case WinAwardFlag.FullFail:
                    return _("彻底失败");
                default:
                    throw new ArgumentOutOfRangeException("_enmWinAwardFlag");
            }
        }

        private void OnClickBtnExit(GameObject go)
        {
            Manager.HideUI(Id);
        }
        
        #region UI属性
        public UILabel LblTitle;//标题
        
        public UILabel LblSenki;//标题
        private Transform _tfmSenki;// 战记

        private Transform _tfmConquest;// 战利品 
        private Transform _tfmHelp;// 帮助
        
        public UILabel LblCaptureDistrict; // 占领区域
        public UILabel LblCaptureDistrictNum; // 占领区域数字
        public UIWrapContentItemExt WcieInfoList;// 战记滚动区域
        private List<UILabel> _senkiEntryList;// 战记
        public UILabel LblConquestOverview;
        public UILabel LblWinLoseTie; // 胜负方案

        public UIButton BtnExit;//关闭

        public UIButton BtnSwitchPrivateGuild;
        private UILabel _lblSwitchPrivateGuild;

        public UIButton BtnLeft;
        public UIButton BtnRight;

        public UIGrid GrdAward;
        private List<UIConquestEntry> _conquestEntryList;
        public UILabel LblHelp;

        private bool _isPrivate;
        private WinAwardFlag _enmWinAwardFlag;

        /// <summary>
        /// Set only in CoOnLoad.
        /// </summary>
        private byte _panelFlag;// 0：战记 1：战利品 2：帮助

        #endregion
    }
}
