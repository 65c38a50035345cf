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
	/// <summary>
	/// Character chooser shown after accounts were merged; the player picks one character to
	/// continue with.
	/// </summary>
	internal class CombineRole : ExtendedMonoBehaviour
	{
		public UIWrapContentItemExt UwciExt;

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

		private int _selectItemIndex;

		/// <summary>
		/// Guarded so repeated InitRoleInfo calls do not add handlers, cached widgets or duplicate
		/// dictionary keys a second time, since Dictionary.Add throws on duplicates.
		/// </summary>
		private void InitUI()
		{
			if (this._initReady)
			{
				return;
			}
			this._initReady = true;
			this.UwciExt.ItemUpdateEvent += new UIWrapContentItemExt.ItemUpdateHandler(this.UpdateItem);
			int cellNum = this.UwciExt.GetCellNum();
			// Widget lists are filled in cell order, so each list is indexed by cell number, not
			// by item index.
			for (int i = 0; i < cellNum; i++)
			{
				GameObject childItem = this.UwciExt.GetChildItem(i);
				this._iconUISprites.Add(childItem.GetComponent<UISprite>());
				this._nameUILabels.Add(childItem.transform.Find("Name").GetComponent<UILabel>());
				this._roleUILabels.Add(childItem.transform.Find("Role").GetComponent<UILabel>());
				this._roleIconUISprites.Add(childItem.transform.Find("RoleIcon").GetComponent<UISprite>());
				this._atkUILabels.Add(childItem.transform.Find("Atk").GetComponent<UILabel>());
				this._vipUILabels.Add(childItem.transform.Find("Vip").GetComponent<UILabel>());
				this._tagUISprites.Add(childItem.transform.Find("Tag").GetComponent<UISprite>());
			}
			for (int j = 0; j < this.UwciExt.GetCellNum(); j++)
			{
				this.UwciExt.GetChildItem(j).GetComponent<UIEventListener>().onClick += new UIEventListener.VoidDelegate(this.OnClickItem);
			}
			this._playerAvatorDictionary.Add("player001", "Avator2");
			this._playerAvatorDictionary.Add("player002", "Avator3");
			this._playerAvatorDictionary.Add("player003", "Avator1");
			this._playerAvatorDictionary.Add("player004", "Avator4");
			base.transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBtnClose)));
			base.transform.Find("BtnArrowLeft").GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBtnArrowLeft)));
			base.transform.Find("BtnArrowRight").GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBtnArrowRight)));
			base.transform.Find("BtnSelect").GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClickBtnSelect)));
		}

		private void UpdateItem(int cellIndex, int itemIndex)
		{
			if (itemIndex == -1)
			{
				return;
			}
			PlayerSimpleInfo playerSimpleInfo = this._playerSimpleInfos[itemIndex];
			if (playerSimpleInfo == null)
			{
				return;
			}
			string id = TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(playerSimpleInfo.TemplateId).Id;
			// Template ids missing from the map fall back to "Avator1", and the role icon and tag
			// sprites are derived from the same name.
			string text = this._playerAvatorDictionary.ContainsKey(id) ? this._playerAvatorDictionary[id] : "Avator1";
			if (this._playerAvatorDictionary.ContainsKey(id))
			{
				this._iconUISprites[cellIndex].spriteName = text;
				// Sprite names follow one pattern, e.g. "Avator3" gives "Name3" and "Tag3".
				this._roleIconUISprites[cellIndex].spriteName = text.Replace("Avator", "Name");
			}
			else
			{
				this._iconUISprites[cellIndex].spriteName = "Avator1";
				this._roleIconUISprites[cellIndex].spriteName = "Name1";
			}
			this._nameUILabels[cellIndex].text = string.Concat(new object[]
			{
				"Lv.",
				playerSimpleInfo.Level,
				" ",
				playerSimpleInfo.PlayerName
			});
			this._roleUILabels[cellIndex].text = ExtendedMonoBehaviour._("职业:");
			this._atkUILabels[cellIndex].text = ExtendedMonoBehaviour._("战力:") + "[ff0000]" + playerSimpleInfo.TotalFightPoint;
			this._vipUILabels[cellIndex].text = ExtendedMonoBehaviour._("VIP等级:") + "[00ffff]" + playerSimpleInfo.VipLevel;
			this._tagUISprites[cellIndex].spriteName = text.Replace("Avator", "Tag");
			// The selection tag is shown only on the cell currently showing the selected item,
			// since cells are reused while scrolling.
			this._tagUISprites[cellIndex].enabled = (itemIndex == this._selectItemIndex);
		}

		public void InitRoleInfo(List<PlayerSimpleInfo> players)
		{
			this.InitUI();
			this._playerSimpleInfos = players;
			// Players must be set before Init, because Init can raise UpdateItem which reads
			// _playerSimpleInfos.
			this.UwciExt.Init(players.Count);
		}

		public void OnClickBtnClose()
		{
			base.transform.gameObject.SetActive(false);
		}

		public void OnClickBtnArrowLeft()
		{
			this.UwciExt.MoveToPrevItem();
		}

		public void OnClickBtnArrowRight()
		{
			this.UwciExt.MoveToNextItem();
		}

		private void OnClickItem(GameObject go)
		{
			// Cell number comes from the clicked object's name, e.g. "Item2" gives 2.
			int cellIndex = int.Parse(go.name.Replace("Item", string.Empty));
			int itemIndexByCell = this.UwciExt.GetItemIndexByCell(cellIndex);
			this._selectItemIndex = itemIndexByCell;
			for (int i = 0; i < this.UwciExt.GetCellNum(); i++)
			{
				int itemIndexByCell2 = this.UwciExt.GetItemIndexByCell(i);
				this._tagUISprites[i].enabled = (itemIndexByCell2 == this._selectItemIndex);
			}
		}

		public void OnClickBtnSelect()
		{
			// _selectItemIndex starts at 0, so without a click the first character in the list is
			// chosen.
			Guid id = this._playerSimpleInfos[this._selectItemIndex].PlayerId;
			base.StartCoroutine(GameManager.Instance.PlayerLogic.CoSelectPlayerAfterCombineRole(id));
		}

		private void OnDestroy()
		{
			this.UwciExt.ItemUpdateEvent -= new UIWrapContentItemExt.ItemUpdateHandler(this.UpdateItem);
		}
	}
}
