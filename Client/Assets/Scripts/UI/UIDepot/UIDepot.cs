/*
 * Builds one row for each daldedor the current player owns and acts on a tapped row. Rows are made
 * once in OnStartInternal, which UIBase's load order runs after InitializeComponents has wired the
 * close button. The parameter given at that point is kept in _parameter and read again on every
 * tap. A tap reads the daldedor back from the tapped icon's item and, depending on that parameter,
 * either returns it to the team screen or opens UI_EquipTeam on it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Daldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Assets.Scripts.UI.UIDepot
{
    /// <summary>
    /// The player's daldedors, one DepotContentItem each (Grid/Item0, Item1...). Opened with
    /// AddSpirit to pick one for the team: the pick is raised as SelectDaldedorFinished with the
    /// parameter's team operation and the depot closes. Opened to browse, a pick shows that
    /// daldedor alone in UI_EquipTeam.
    /// </summary>
    internal class UIDepot : UIBase
    {
        public UIGrid Grid;
        public GameObject DepotContentItemPrefab;

        private SpriteDepotParameter _parameter;

        public override bool NeedMainMenuMask
        {
            get { return true; }
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            yield break;
        }

        protected override void InitializeComponents()
        {
            transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnClose));
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            // A missing or differently typed parameter falls back to a fresh SpriteDepotParameter,
            // so _parameter is never null when OnClickItem reads it.
            _parameter = param as SpriteDepotParameter ?? new SpriteDepotParameter();
            // The rows are a snapshot in whatever order the inventory dictionary yields its
            // values; daldedors gained after this point get no row.
            List<Daldedor> daldedors = ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Values.ToList();
            for (int i = 0; i < daldedors.Count; i++)
            {
                GameObject itemObject = (GameObject)Instantiate(DepotContentItemPrefab);
                itemObject.name = "Item" + i;
                itemObject.transform.parent = Grid.transform;
                // Setting transform.parent keeps the world scale, so the local scale is reset to
                // one to make the item match the grid's scale.
                itemObject.transform.localScale = Vector3.one;
                DepotContentItem item = itemObject.GetComponent<DepotContentItem>();
                item.SetItemInfo(daldedors[i], true, true);
                // The listener is attached to the icon, not the item; OnClickItem depends on this
                // by taking DepotContentItem from the icon's parent, so the icon must stay a
                // direct child of its item.
                UIEventListener.Get(item.ItemIconUITexture.gameObject).onClick = OnClickItem;
            }
            // Lays the rows out once, after every item has been added under the grid.
            Grid.Reposition();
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

        public void OnClickBtnClose()
        {
            Manager.HideUI(Id);
        }

        private void OnClickItem(GameObject go)
        {
            Daldedor daldedor = go.transform.parent.GetComponent<DepotContentItem>().DaldedorInfo;
            // Only AddSpirit sends the pick back; every other entry mode falls through to
            // UI_EquipTeam.
            if (_parameter.IntoDepot == SpriteDepotParameter.EnterIntoDepot.AddSpirit)
            {
                UIEventHolder.OnSelectDaldedorFinished(daldedor, _parameter.TeamOperation);
                Manager.HideUI(Id);
                // Without this return, a pick made for the team would also open UI_EquipTeam after
                // the depot hides.
                return;
            }

            var param = new PlayerEquipTeamParameter
            {
                TeamEnter = PlayerEquipTeamEnterType.FromDaldedorPropety,
                DaldedorData = new List<Daldedor> { daldedor }
            };
            // The depot is passed as the parent of UI_EquipTeam, and the coroutine runs on this
            // component.
            StartCoroutine(Manager.CoShowUI("UI_EquipTeam", this, param));
        }
    }
}
