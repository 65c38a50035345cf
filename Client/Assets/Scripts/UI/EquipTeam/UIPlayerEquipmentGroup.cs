/*
 * Builds one row per matching piece of the current player's equipment inventory under a grid, then
 * maps a tapped row back to its piece. The part filter comes from the slot index the team screen
 * stored in UIEquipTeam._selectEquipSlotIndex before opening this screen. Each row's name holds
 * its index in _equipments, and OnClickItem depends on that name to find the pick.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// The bag's pieces with their stats, one row each (Grid/Item0, Item1...: LblName, LblAttribute):
    /// those of the slot's part when the team screen opened it for a slot, else all. A pick is raised
    /// as SelectPlayerEquipFinished, for the team screen to check and put on, and the screen closes.
    /// </summary>
    internal class UIPlayerEquipmentGroup : UIBase
    {
        public UIGrid Grid;
        public GameObject EquipmentItemPrefab;

        private List<PlayerEquipment> _equipments;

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
            // The close button is found by path, so the prefab must hold a child named BtnClose
            // that carries a UIButton.
            transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnClose));
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            // The as cast gives null when the parent is not a team screen, and the filter below
            // then keeps every piece.
            var team = Parent as UIEquipTeam;
            // Row order follows the enumeration order of the dictionary's values, and so does the
            // index each row name refers to.
            _equipments = ClientApplication.Instance.CurrentPlayer.PlayerEquipmentInventory.Equipments.Values
                .Where(x => team == null || x.Template.Part == team.GetPartByIndex(UIEquipTeam._selectEquipSlotIndex)).ToList();
            for (int i = 0; i < _equipments.Count; i++)
            {
                GameObject itemObject = (GameObject)Instantiate(EquipmentItemPrefab);
                // The name carries the index into _equipments, e.g. Item3 for the fourth piece;
                // OnClickItem parses it back, so the name must keep this form.
                itemObject.name = "Item" + i;
                itemObject.transform.parent = Grid.transform;
                itemObject.transform.localScale = Vector3.one;
                // Comparing an empty list with a list holding only this piece gives the piece's
                // own stats.
                Dictionary<string, long> attributes = GameLogic.PlayerEquipmentLogic.GetEquipmentDiffAttributes(
                    new List<PlayerEquipment>(), new List<PlayerEquipment> { _equipments[i] });
                itemObject.transform.Find("LblName").GetComponent<UILabel>().text = _equipments[i].Template.Name + " +" + _equipments[i].EnhanceLevel;
                // Each stat shows as key+value, joined by spaces; two stats A=50 and B=200 give
                // "A+50 B+200".
                itemObject.transform.Find("LblAttribute").GetComponent<UILabel>().text = string.Join(" ", attributes.Select(x => x.Key + "+" + x.Value));
                UIEventListener.Get(itemObject).onClick = OnClickItem;
            }
            // Lays out the rows just added; they were added after the grid last arranged its
            // children.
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
            // The row name is parsed back into the index set when the row was built; int.Parse
            // throws on a name not of the form ItemN.
            UIEventHolder.OnSelectPlayerEquipFinished(_equipments[int.Parse(go.name.Replace("Item", string.Empty))]);
            Manager.HideUI(Id);
        }
    }
}
