/*
 * Runs the PvP enemy picker for one zone: it opens with the zone id, asks the country-war logic to
 * fetch enemies, and fills a fixed set of grid rows with them. CoOnLoad must succeed with a
 * SimpleIntUIParameter before anything else, because ZoneId is set there and both the refresh and
 * each row's attack read it. A successful attack in a row calls OnClickBtnRefresh back here, so
 * the list is fetched again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UI.Tools;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIPvp : UIBase
    {
        #region Unity fields

        public UIButton BtnExit;

        public UILabel LblSelectEnemy;

        public UIButton BtnRefresh;

        public UIGrid GrdPlayers;

        #endregion

        #region Instance fields

        private List<UIPvpEntry> _pvpEntries;

        #endregion

        #region Instance properties

        /// <summary>
        /// Set only in CoOnLoad; UIPvpEntry reads it to find the district for an attack.
        /// </summary>
        internal int ZoneId { get; private set; }

        public override bool NeedMainMenuMask
        {
            get { return false; }
        }

        /// <summary>
        /// Wiring the UI comes first, so the buttons and rows are ready even when the parameter
        /// checks then cancel the load with a two-second tip.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            InitUi();

            if (paramter == null)
            {
                Manager.ShowTipBox(String.Format(_("参数错误，paramter is null")), 2f);
                CancelLoad();
                yield break;
            }
            var tmpSimpleIntUIParameter = paramter as SimpleIntUIParameter;
            if (tmpSimpleIntUIParameter == null)
            {
                Manager.ShowTipBox(String.Format(_("参数错误，tmpSimpleIntUIParameter is null")), 2f);
                CancelLoad();
                yield break;
            }
            ZoneId = tmpSimpleIntUIParameter.Value;

            yield return StartCoroutine(CoRefreshEnemy());
        }

        #endregion

        #region Instance methods

        protected override void InitializeComponents()
        {

        }

        protected override void OnStartInternal(IUIParameter param)
        {

        }

        protected override void OnEnableInternal()
        {

        }

        protected override void OnDisableInternal()
        {

        }

        protected override void OnDestroyInternal()
        {
        }

        private void InitUi()
        {
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClickBtnExit;
            LblSelectEnemy.text = _("选择对手");
            UIEventListener.Get(BtnRefresh.gameObject).onClick = OnClickBtnRefresh;
            BtnRefresh.transform.FindChild("Label").GetComponent<UILabel>().text = _("索敌");
            // The grid's rows, as the editor made them: one an enemy the server offers (at most 10).
            for (var i = 0; i < 10; i++)
            {
                GrdPlayers.transform.Find("Item" + i).GetComponent<UIPvpEntry>();
            }
            // Collects the rows in hierarchy order, so row index i lines up with enemy index i in
            // RefreshEnemy.
            _pvpEntries = GrdPlayers.GetComponentsInChildren<UIPvpEntry>().ToList();
            foreach (var uiPvpEntry in _pvpEntries)
            {
                uiPvpEntry.SetInstanceScript(this);
            }
        }

        /// <summary>
        /// An error code shows its text and cancels the load, and this happens on a refresh-button
        /// press as well as during the first load; only Ok goes on to redraw the rows.
        /// </summary>
        private IEnumerator CoRefreshEnemy()
        {
            var co = StartCoroutine<GameErrorCode>(GameLogic.CountryWarLogic.CoRefreshEnemy(ZoneId));
            yield return co.ActualCoroutine;
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2f);
                CancelLoad();
                yield break;
            }

            RefreshEnemy();
        }

        /// <summary>
        /// Every row is hidden first and then shown again only if an enemy exists at its index. For
        /// example, with 10 rows and 3 enemies, rows 0 to 2 show enemies 0 to 2 and rows 3 to 9
        /// stay hidden; enemies beyond the row count are not shown.
        /// </summary>
        private void RefreshEnemy()
        {

            for (int i = 0; i < _pvpEntries.Count; i++)
            {
                UITools.Instance.HideGameObject(_pvpEntries[i].gameObject);

                if (i < GameLogic.CountryWarLogic.PvpEnemyPlayers.Count)
                {
                    UITools.Instance.ShowGameObject(_pvpEntries[i].gameObject);
                    _pvpEntries[i].UpdateData(GameLogic.CountryWarLogic.PvpEnemyPlayers[i]);
                }
            }
        }


        #endregion

        #region Event handlers


        private void OnClickBtnExit(GameObject go)
        {
            Manager.HideUI(Id);
        }


        /// <summary>
        /// Internal so UIPvpEntry can ask for a new enemy list after a successful attack.
        /// </summary>
        internal void OnClickBtnRefresh(GameObject go)
        {
            StartCoroutine(CoRefreshEnemy());
        }

        #endregion
    }
}
