/*
 * A selection window for sending up to three creatures from the depot to an island fight. On start
 * it stores the map, rob, revenge, history and island values from the parameter. It then fills a
 * recycling list with the depot creatures and wires the three team slots. Clicking a list cell
 * puts that creature in the first free slot, and clicking a filled slot empties it. The shared
 * `_selectIndexs` array drives both the slot contents and the selection tags on the list.
 * Confirming sends either a revenge request or a rob/attack request. On success it opens the fight
 * window and hides itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.UI.UIDepot;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Assets.Scripts.UI.NGuiExtend;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using UnityEngine;
namespace Assets.Scripts.UI.IslandDaldedorSelect
{
	internal class UIIslandDaldedorSelect : UIBase
	{
		public UIWrapContentItemExt Uwci;
		public UILabel TipUILabel;
		public UILabel FinisehUILabel;

		private List<UISprite> _slotUISprites = new List<UISprite>();

		private List<GameObject> _slotGameObjects = new List<GameObject>();

		/// <summary>
		/// Filled once in InitData. List cells and `_selectIndexs` both hold positions in this
		/// list.
		/// </summary>
		private List<Daldedor> _depotDaldedorsList;

		private Guid _hid = Guid.Empty;


		private Guid _iid = Guid.Empty;

		private byte _mapId;

		private bool _rob;

		private bool _revenge;

		/// <summary>
		/// Three fixed slots, each holding an index into _depotDaldedorsList or -1 when empty; slot
		/// position matches the child name "Bg{i}/Item{i}".
		/// </summary>
		private List<int> _selectIndexs = new List<int>();

		public override bool NeedMainMenuMask
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The slots must be collected before BindEvent, because BindEvent reads
		/// `_slotGameObjects[0..2]`. The item update handler is bound before `Uwci.Init` sizes the
		/// list to the depot count.
		/// </summary>
		private void InitData()
		{
			TipUILabel.text = _("最多可派出3只精灵出战，占领后精灵将自动驻守。");
			FinisehUILabel.text = _("出战");
			Transform teamTitle = transform.Find("Bg/TeamTitle");
			for (int i = 0; i < 3; i++)
			{
				_slotUISprites.Add(teamTitle.Find("Bg" + i).GetComponent<UISprite>());
				_slotGameObjects.Add(teamTitle.Find("Bg" + i + "/Item" + i).gameObject);
				_slotGameObjects[i].SetActive(false);
			}
			_selectIndexs.Clear();
			for (int j = 0; j < 3; j++)
			{
				_selectIndexs.Add(-1);
			}
			BindEvent();
			_depotDaldedorsList = GameManager.Instance.DepotLogic.GetDepotDataForIslandDaldedors();
			Uwci.Init(_depotDaldedorsList.Count);
		}

		protected override void OnEnableInternal()
		{
		}

		/// <summary>
		/// If the parameter is not a RobAttackIslandUIParameter, the fields keep their defaults
		/// (map 0, rob and revenge false, empty ids). Confirming then sends a non-revenge request
		/// for map 0.
		/// </summary>
		protected override void OnStartInternal(IUIParameter param)
		{
			RobAttackIslandUIParameter robAttackIslandUIParameter = param as RobAttackIslandUIParameter;
			if (robAttackIslandUIParameter != null)
			{
				_mapId = robAttackIslandUIParameter.MapId;
				_rob = robAttackIslandUIParameter.Rob;
				_revenge = robAttackIslandUIParameter.Revenge;
				_hid = robAttackIslandUIParameter.HistoryID;
				_iid = robAttackIslandUIParameter.IslandID;
			}
			InitData();
		}

		protected override void OnDisableInternal()
		{
		}

		protected override void OnDestroyInternal()
		{
			UnBindEvent();
		}

		protected override void InitializeComponents()
		{
			transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnClose));
			transform.Find("BtnFinished").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnFinished));
		}

		public override IEnumerator CoOnLoad(IUIParameter paramter)
		{
			yield break;
		}

		/// <summary>
		/// Walks only the visible cells and maps each one to its data index, so tags stay right
		/// after a slot is emptied. For example, if cell 2 shows item 7 and 7 is no longer in any
		/// slot, its tag is cleared.
		/// </summary>
		private void UpdateSelectTags()
		{
			for (int i = 0; i < Uwci.GetCellNum(); i++)
			{
				DepotContentItem cellItem = Uwci.GetChildItem(i).GetComponent<DepotContentItem>();
				int itemIndexByCell = Uwci.GetItemIndexByCell(i);
				cellItem.SetItemIsSelect(_selectIndexs.Contains(itemIndexByCell));
			}
		}

		private void OnClickItemsUp(GameObject go)
		{
			// Finds the lowest empty slot. If all three are taken, the click is ignored.
			int freeSlot = -1;
			for (int i = 0; i < 3; i++)
			{
				if (_selectIndexs[i] == -1)
				{
					freeSlot = i;
					break;
				}
			}
			if (freeSlot == -1)
			{
				return;
			}
			// The listener sits on the cell's "Texture" child, so the parent is the cell itself. A
			// parent named "Item4" parses to cell index 4.
			GameObject cell = go.transform.parent.gameObject;
			int cellIndex = int.Parse(cell.name.Replace("Item", string.Empty));
			DepotContentItem cellItem = cell.GetComponent<DepotContentItem>();
			int itemIndexByCell = Uwci.GetItemIndexByCell(cellIndex);
			// The same creature may not fill two slots, so a repeat click does nothing.
			for (int j = 0; j < 3; j++)
			{
				if (_selectIndexs[j] == itemIndexByCell)
				{
					return;
				}
			}
			// A creature already stationed on another island is refused with a two-second tip and
			// is not added.
			if (_depotDaldedorsList[itemIndexByCell].GlobalIslandId != Guid.Empty)
			{
				Manager.ShowTipBox(_("该精灵已在其他岛屿驻守"), 2f);
				return;
			}
			_selectIndexs[freeSlot] = Uwci.GetItemIndexByCell(cellIndex);
			cellItem.SetItemIsSelect(true);
			_slotGameObjects[freeSlot].SetActive(true);
			DepotContentItem slotItem = _slotGameObjects[freeSlot].GetComponent<DepotContentItem>();
			slotItem.SetItemInfo(_depotDaldedorsList[itemIndexByCell], false, true, _depotDaldedorsList[itemIndexByCell].GlobalIslandId != Guid.Empty);
		}

		private void OnClickItemDown(GameObject go)
		{
			// The parent of the clicked texture is the slot "Item{i}", so the parsed number is
			// also the slot's position in `_selectIndexs`.
			GameObject slot = go.transform.parent.gameObject;
			int slotIndex = int.Parse(slot.name.Replace("Item", string.Empty));
			DepotContentItem slotItem = slot.GetComponent<DepotContentItem>();
			slotItem.FreeRes();
			slot.SetActive(false);
			_selectIndexs[slotIndex] = -1;
			UpdateSelectTags();
		}

		public void OnClickBtnClose()
		{
			Manager.HideUI(Id);
		}

		public void OnClickBtnFinished()
		{
			// At least one slot must be filled before anything is sent.
			if (_selectIndexs[0] == -1 && _selectIndexs[1] == -1 && _selectIndexs[2] == -1)
			{
				Manager.ShowTipBox(_("请选择至少一只精灵！"), 2f);
				return;
			}
			List<Guid> daldedorIds = new List<Guid>();
			// Ids are collected in slot order and empty slots are skipped. For example, slots [-1,
			// 4, 2] send the ids of items 4 and 2.
			foreach (int itemIndex in _selectIndexs)
			{
				if (itemIndex > -1)
				{
					daldedorIds.Add(_depotDaldedorsList[itemIndex].Id);
				}
			}
			if (_revenge)
			{
				StartCoroutine(GameLogic.SeaWarLogic.CoRevengeIsland(_hid, _iid, daldedorIds, RobAttackCallBack));
			}
			else
			{
				StartCoroutine(GameLogic.SeaWarLogic.CoSendRobAndAttackIslandMsg(_mapId, _rob, daldedorIds, RobAttackCallBack));
			}
		}

		/// <summary>
		/// On an error, the window stays open and shows the error text for two seconds, so the
		/// player can change the team and try again.
		/// </summary>
		private void RobAttackCallBack(GameErrorCode geCode)
		{
			if (geCode != GameErrorCode.Ok)
			{
				Manager.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(geCode), 2f);
				return;
			}
			StartCoroutine(CoShowFightWindowAndCloseMe());
		}

		private IEnumerator CoShowFightWindowAndCloseMe()
		{
			// This window is hidden only after the fight window has finished showing.
			yield return StartCoroutine(Manager.CoShowUI("UI_FightWindow", Parent, null, false));
			Manager.HideUI(Id);
		}

		/// <summary>
		/// Called by the recycling list whenever a cell is assigned a data index. A negative index
		/// means the cell has no data and is left as is.
		/// </summary>
		private void ItemUpdateEvent(int cellindex, int itemindex)
		{
			if (itemindex < 0)
			{
				return;
			}
			DepotContentItem cellItem = Uwci.GetChildItem(cellindex).GetComponent<DepotContentItem>();
			cellItem.SetItemInfo(_depotDaldedorsList[itemindex], true, false, true);
			StartCoroutine(CoLoadIcon(_depotDaldedorsList[itemindex].Temeplate.PictureLittle, itemindex, cellindex));
			cellItem.SetItemIsSelect(_selectIndexs.Contains(itemindex));
		}

		private IEnumerator CoLoadIcon(string assetId, int itemIndex, int cellIndex)
		{
			Texture2D tex = null;
			yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId, delegate(string id, Texture2D o, string v, ResourceLoadResult result, string data)
			{
				tex = o;
			}, true, false, false, null));
			// Cells are reused while scrolling, so after the asynchronous load the cell may show a
			// different item. In that case the texture is dropped instead of being set on the
			// wrong creature.
			if (Uwci.GetItemIndexByCell(cellIndex) != itemIndex)
			{
				yield break;
			}
			DepotContentItem item = Uwci.GetChildItem(cellIndex).GetComponent<DepotContentItem>();
			item.SetIcon(tex);
		}

		private void BindEvent()
		{
			for (int i = 0; i < 3; i++)
			{
				_slotGameObjects[i].transform.Find("Texture").GetComponent<UIEventListener>().onClick += OnClickItemDown;
			}
			for (int j = 0; j < Uwci.GetCellNum(); j++)
			{
				Uwci.GetChildItem(j).transform.Find("Texture").GetComponent<UIEventListener>().onClick += OnClickItemsUp;
			}
			Uwci.ItemUpdateEvent += ItemUpdateEvent;
		}

		private void UnBindEvent()
		{
			Uwci.ItemUpdateEvent -= ItemUpdateEvent;
		}
	}
}
