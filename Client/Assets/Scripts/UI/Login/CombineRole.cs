/*
 * A role picker that lists several player characters in a recycling list and lets one be chosen.
 * InitRoleInfo sets up the cells once, stores the player list and sizes the list to it. Each cell
 * refresh fills in the avatar, name, level, combat power and VIP level. The tag is shown only on
 * the selected item. Confirming sends the chosen player's id to the player logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UI.NGuiExtend;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using UnityEngine;
using Dalnolio.Daldedor.ServerClientShared.Templates;
namespace Assets.Scripts.UI.Login
{
	internal class CombineRole : ExtendedMonoBehaviour
	{
		public UIWrapContentItemExt UwciExt;

		/// <summary>
		/// This list and the other per-cell lists below run in parallel and are indexed by cell
		/// number, not by data index.
		/// </summary>
		private readonly List<UISprite> _iconUISprites = new List<UISprite>();

		private List<PlayerSimpleInfo> _playerSimpleInfos;

		private bool _initReady;

		private readonly Dictionary<string, string> _playerAvatorDictionary = new Dictionary<string, string>();

		private readonly List<UILabel> _nameUILabels = new List<UILabel>();

		private readonly List<UILabel> _roleUILabels = new List<UILabel>();

		private readonly List<UISprite> _roleIconUISprites = new List<UISprite>();

		private readonly List<UILabel> _atkUILabels = new List<UILabel>();

		private readonly List<UILabel> _vipUILabels = new List<UILabel>();

		private readonly List<UISprite> _tagUISprites = new List<UISprite>();

		/// <summary>
		/// Starts at 0, so confirming without clicking a cell picks the first player.
		/// </summary>
		private int _selectItemIndex;

		private void InitUI()
		{
			// The guard keeps repeated InitRoleInfo calls from subscribing handlers twice and from
			// re-adding the dictionary keys, which Dictionary.Add would reject.
			if (_initReady)
			{
				return;
			}
			_initReady = true;
			UwciExt.ItemUpdateEvent += UpdateItem;
			int cellNum = UwciExt.GetCellNum();
			for (int i = 0; i < cellNum; i++)
			{
				GameObject childItem = UwciExt.GetChildItem(i);
				_iconUISprites.Add(childItem.GetComponent<UISprite>());
				_nameUILabels.Add(childItem.transform.Find("Name").GetComponent<UILabel>());
				_roleUILabels.Add(childItem.transform.Find("Role").GetComponent<UILabel>());
				_roleIconUISprites.Add(childItem.transform.Find("RoleIcon").GetComponent<UISprite>());
				_atkUILabels.Add(childItem.transform.Find("Atk").GetComponent<UILabel>());
				_vipUILabels.Add(childItem.transform.Find("Vip").GetComponent<UILabel>());
				_tagUISprites.Add(childItem.transform.Find("Tag").GetComponent<UISprite>());
			}
			for (int j = 0; j < UwciExt.GetCellNum(); j++)
			{
				UwciExt.GetChildItem(j).GetComponent<UIEventListener>().onClick += OnClickItem;
			}
			_playerAvatorDictionary.Add("player001", "Avator2");
			_playerAvatorDictionary.Add("player002", "Avator3");
			_playerAvatorDictionary.Add("player003", "Avator1");
			_playerAvatorDictionary.Add("player004", "Avator4");
			transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnClose));
			transform.Find("BtnArrowLeft").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnArrowLeft));
			transform.Find("BtnArrowRight").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnArrowRight));
			transform.Find("BtnSelect").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnSelect));
		}

		private void UpdateItem(int cellIndex, int itemIndex)
		{
			if (itemIndex == -1)
			{
				return;
			}
			PlayerSimpleInfo playerSimpleInfo = _playerSimpleInfos[itemIndex];
			if (playerSimpleInfo == null)
			{
				return;
			}
			string id = TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(playerSimpleInfo.TemplateId).Id;
			// Template ids outside the dictionary fall back to "Avator1" with "Name1".
			string avatarSprite = _playerAvatorDictionary.ContainsKey(id) ? _playerAvatorDictionary[id] : "Avator1";
			if (_playerAvatorDictionary.ContainsKey(id))
			{
				_iconUISprites[cellIndex].spriteName = avatarSprite;
				// Related sprite names come from the avatar name by swapping the prefix. For
				// example, "Avator2" becomes "Name2" here and "Tag2" for the tag below.
				_roleIconUISprites[cellIndex].spriteName = avatarSprite.Replace("Avator", "Name");
			}
			else
			{
				_iconUISprites[cellIndex].spriteName = "Avator1";
				_roleIconUISprites[cellIndex].spriteName = "Name1";
			}
			_nameUILabels[cellIndex].text = "Lv." + playerSimpleInfo.Level + " " + playerSimpleInfo.PlayerName;
			_roleUILabels[cellIndex].text = _("职业:");
			// The bracketed hex codes are NGUI color markup, which colors the value that follows
			// the label.
			_atkUILabels[cellIndex].text = _("战力:") + "[ff0000]" + playerSimpleInfo.TotalFightPoint;
			_vipUILabels[cellIndex].text = _("VIP等级:") + "[00ffff]" + playerSimpleInfo.VipLevel;
			_tagUISprites[cellIndex].spriteName = avatarSprite.Replace("Avator", "Tag");
			_tagUISprites[cellIndex].enabled = (itemIndex == _selectItemIndex);
		}

		public void InitRoleInfo(List<PlayerSimpleInfo> players)
		{
			InitUI();
			_playerSimpleInfos = players;
			UwciExt.Init(players.Count);
		}

		public void OnClickBtnClose()
		{
			transform.gameObject.SetActive(false);
		}

		public void OnClickBtnArrowLeft()
		{
			UwciExt.MoveToPrevItem();
		}

		public void OnClickBtnArrowRight()
		{
			UwciExt.MoveToNextItem();
		}

		private void OnClickItem(GameObject go)
		{
			// The listener is on the cell object itself, so its name "Item{n}" gives the cell
			// index directly.
			int cellIndex = int.Parse(go.name.Replace("Item", string.Empty));
			int itemIndexByCell = UwciExt.GetItemIndexByCell(cellIndex);
			_selectItemIndex = itemIndexByCell;
			// The tag is updated on every visible cell at once, so the previous selection loses
			// its tag.
			for (int i = 0; i < UwciExt.GetCellNum(); i++)
			{
				int cellItemIndex = UwciExt.GetItemIndexByCell(i);
				_tagUISprites[i].enabled = (cellItemIndex == _selectItemIndex);
			}
		}

		public void OnClickBtnSelect()
		{
			Guid id = _playerSimpleInfos[_selectItemIndex].PlayerId;
			StartCoroutine(GameManager.Instance.PlayerLogic.CoSelectPlayerAfterCombineRole(id));
		}

		private void OnDestroy()
		{
			UwciExt.ItemUpdateEvent -= UpdateItem;
		}
	}
}
