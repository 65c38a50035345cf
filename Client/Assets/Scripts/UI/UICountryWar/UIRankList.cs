/*
 * Shows the country-war ranking as a scrolling list that switches between a player view and a
 * guild view. On load it wires the buttons and list cells, fetches the player ranking and then the
 * guild ranking from CountryWarLogic, and draws the list. It then flips the shared _isPersonal
 * flag, so the player view is the one shown first. UpdateDataRank sizes the wrap list from the
 * active ranking and fills the fixed own-rank row, while the list's ItemUpdateEvent fills each
 * recycled cell from that same ranking by index. The handler added in InitUi is removed again on
 * destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UI.NGuiExtend;
using Assets.Scripts.UI.Tools;
using static Assets.Scripts.UI.GameLogic;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Components;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIRankList : UIBase
    {
        public UIButton BtnExit;
        public UILabel LblDistrictNum;
        public UIButton BtnRankSwitch;
        private UILabel _lblRankSwitch;
        public UILabel LblTitle;

        public UIWrapContentItemExt WciePlayerList;

        /// <summary>
        /// One entry per list cell, picked by the cellIndex that ItemUpdateEvent reports.
        /// </summary>
        private List<UIDistrictRangeEntry> _rankEntryList; 

        public UIDistrictRangeEntry MyDistrictRangeEntry;

        /// <summary>
        /// False means the guild ranking, true the player ranking; it starts false and only
        /// OnClickBtnRankSwitch flips it.
        /// </summary>
        private bool _isPersonal;

        public override bool NeedMainMenuMask
        {
            get { return false; }
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            InitUi();

            yield return StartCoroutine(CoGetRankingList());

            // The fetch already drew the guild view with _isPersonal false; this flip sets it to
            // true and redraws, so the window opens on the player ranking.
            OnClickBtnRankSwitch(BtnRankSwitch.gameObject);
            //停顿0.2秒再显示wcieRankList，避免出现残像
            WciePlayerList.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            WciePlayerList.gameObject.SetActive(true);
        }

        protected override void InitializeComponents()
        {
            
        }

        protected override void OnStartInternal(IUIParameter param) { }

        protected override void OnEnableInternal() { }

        protected override void OnDisableInternal() { }

        protected override void OnDestroyInternal()
        {
            // Removes the handler subscribed in InitUi.
            WciePlayerList.ItemUpdateEvent -= wcieRankList_ItemUpdateEvent;
        }

        #region 组件方法

        private void InitUi()
        {
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClickBtnExit;
            UIEventListener.Get(BtnRankSwitch.gameObject).onClick = OnClickBtnRankSwitch;
            _lblRankSwitch = BtnRankSwitch.transform.FindChild("Label").GetComponent<UILabel>();

            // An entry in each cell, as the editor made them.
            for (var i = 0; i < WciePlayerList.GetCellNum(); i++)
            {
                WciePlayerList.GetChildItem(i).GetComponent<UIDistrictRangeEntry>();
            }
            // Init(0) starts the list empty until UpdateDataRank gives it the row count of the
            // active ranking.
            _rankEntryList = WciePlayerList.GetComponentsInChildren<UIDistrictRangeEntry>().ToList();
            WciePlayerList.Init(0);
            WciePlayerList.ItemUpdateEvent += wcieRankList_ItemUpdateEvent;
        }

        private void OnClickBtnExit(GameObject go)
        {
            UIManager.Instance.HideUI(Id);
        }

        private void wcieRankList_ItemUpdateEvent(int cellIndex, int itemIndex)
        {
            // An itemIndex of -1 marks a cell with no data item, which is left as it is.
            if (itemIndex == -1)
            {
                return;
            }

            // The handler reads the same ranking that UpdateDataRank used to size the list, chosen
            // by _isPersonal.
            if (_isPersonal)
            {
                if (GameManager.Instance.CountryWarLogic.TopPlayers != null && GameManager.Instance.CountryWarLogic.TopPlayers.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.CountryWarLogic.TopPlayers.Count)
                    {
                        return;
                    }
                    // Ranks are 1-based, so itemIndex 0 is shown as rank 1; a null or empty list,
                    // or an index at or past the count, leaves the cell untouched.
                    _rankEntryList[cellIndex].UpdateData(itemIndex + 1, GameManager.Instance.CountryWarLogic.TopPlayers[itemIndex]);
                           
                }
            }
            else
            {
                if (GameManager.Instance.CountryWarLogic.TopGuilds != null && GameManager.Instance.CountryWarLogic.TopGuilds.Count > 0)
                {
                    if (itemIndex >= GameManager.Instance.CountryWarLogic.TopGuilds.Count)
                    {
                        return;
                    }
                    _rankEntryList[cellIndex].UpdateData(itemIndex + 1, GameManager.Instance.CountryWarLogic.TopGuilds[itemIndex]);                 
                }
            }
        }

        /// <summary>
        /// 更新排行数据
        /// </summary>
        private void UpdateDataRank()
        {
            // Hidden first so the own-rank row stays hidden when the active view has no own rank
            // info, instead of keeping data from the other view.
            UITools.Instance.HideGameObject(MyDistrictRangeEntry.gameObject);


            //获取当前服务器时间,并进行30分处理
            var csTime = ServerTimerLogic.GetCaculatedServerTime();
            // The shown update time is rounded up to the next half hour: csTimeHour drops minutes
            // and seconds, so 14:10 becomes 14:30 and 14:45 becomes 15:00, while exactly 14:30
            // fails both tests and stays.
            var csTimeHour = new DateTime(csTime.Year, csTime.Month, csTime.Day, csTime.Hour, 0, 0);
            var halfPast = csTimeHour + new TimeSpan(0, 30, 0);
            if (csTime >= csTimeHour && csTime < csTimeHour + new TimeSpan(0, 30, 0))
            {
                csTime = halfPast;
            }
            else if (csTime > halfPast && csTime < csTimeHour + new TimeSpan(1, 0, 0))
            {
                csTime = csTimeHour + new TimeSpan(1, 0, 0);
            }
            LblDistrictNum.text = string.Format(_("{0}更新"), csTime.ToShortTimeString());
            if (_isPersonal)
            {
                // A null ranking gives an empty list.
                WciePlayerList.Init(GameLogic.CountryWarLogic.TopPlayers == null ? 0 : GameLogic.CountryWarLogic.TopPlayers.Count);
                LblTitle.text = _("名次       阵营       军衔       名称       胜利点数");

                if (GameLogic.CountryWarLogic.MyWarRankInfo != null)
                {
                    UITools.Instance.ShowGameObject(MyDistrictRangeEntry.gameObject);
                    // The own row uses the server-given Rank, not a position in the list.
                    MyDistrictRangeEntry.UpdateData(GameLogic.CountryWarLogic.MyWarRankInfo.Rank, GameLogic.CountryWarLogic.MyWarRankInfo);
                }
                // The switch button's label names the view that is now shown.
                _lblRankSwitch.text = _("个人排名");
            }
            else
            {
                WciePlayerList.Init(GameLogic.CountryWarLogic.TopGuilds == null ? 0 : GameLogic.CountryWarLogic.TopGuilds.Count);
                LblTitle.text = _("名次         阵营         战团名称         胜利点数");

                if (GameLogic.CountryWarLogic.MyWarGuildRankInfo != null)
                {
                    UITools.Instance.ShowGameObject(MyDistrictRangeEntry.gameObject);
                    MyDistrictRangeEntry.UpdateData(GameLogic.CountryWarLogic.MyWarGuildRankInfo.Rank, GameLogic.CountryWarLogic.MyWarGuildRankInfo);
                }
                _lblRankSwitch.text = _("公会排名");
            }
        }

        private void OnClickBtnRankSwitch(GameObject go)
        {
            _isPersonal = !_isPersonal;

            UpdateDataRank();
        }
        #endregion

        #region 服务器相关
        /// <summary>
        /// 获取排行榜
        /// </summary>
        private IEnumerator CoGetRankingList()
        {
            // Both fetches run one after the other before drawing; a failed fetch only shows a
            // tip, and drawing still goes ahead with whatever the lists hold.
            yield return StartCoroutine(CoGetWarRankingList());

            yield return StartCoroutine(CoGetWarGuildRankingList());

            UpdateDataRank();
        }

        private IEnumerator CoGetWarRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarRankingList());
            // ReturnValue is read only after the wrapped coroutine has finished.
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format(_("{0}"), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2f);
            }
        }

        private IEnumerator CoGetWarGuildRankingList()
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetWarGuildRankingList());
            yield return co.ActualCoroutine;

            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(string.Format(_("{0}"), GameLogic.GetGameErrorCodeString(co.ReturnValue)), 2f);
            }
        }
        #endregion
    }
}
