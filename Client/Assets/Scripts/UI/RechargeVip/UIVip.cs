/*
 * Shows one VIP level at a time: its recharge requirement, privilege text and up to four gift-box
 * rewards, with a button for buying the gift box. InitData finds the slot widgets under this
 * object and wires the buttons. UpdateData fills the view for one level, and the arrow handlers
 * step _viewVip and call it again. Slot icons load through ResourceManager coroutines and are
 * released from its cache when a slot is refilled or the object is destroyed. Buying runs a local
 * check, then a send coroutine, and the callback refreshes the button state.
 */
using System.Collections.Generic;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations.Items;

namespace Assets.Scripts.UI.RechargeVip
{
    class UIVip : ExtendedMonoBehaviour
    {
        public UILabel VipUILabel;
        public UILabel TipUILabel;
        public UILabel VipDescUILabel;

        public UIButton BtnArrowLeft;
        public UIButton BtnArrowRight;

        public GameObject BtnBuyBoxGameObject;
        public UIButton BtnBuyBoxUIButton;
        public UILabel BtnBuyMoneyUILabel;

        public UIPanel ScrollView;
        /// <summary>
        /// The scroll view's starting position and clip offset, saved in InitData and restored by
        /// every UpdateData so each level opens scrolled to the start.
        /// </summary>
        private Vector3 _scrollViewVector3;
        private Vector2 _svClipOffetXY;

        /// <summary>
        /// Parallel per-slot lists; entry i belongs to the child named "Item" + (i + 1), for i from
        /// 0 to 3.
        /// </summary>
        private List<GameObject> _itemGameObjects = new List<GameObject>();
        private List<UISprite> _itemBgUISprites = new List<UISprite>();
        private List<UITexture> _itemIconUITextures = new List<UITexture>();
        private List<UITexture> _itemBorderUITextures = new List<UITexture>();
        private List<UISprite> _itemBorder6UISprites = new List<UISprite>();
        private List<UILabel> _itemNameUILabels = new List<UILabel>();
        /// <summary>
        /// Six star sprites per slot, found as Container/s1..s6 under each item.
        /// </summary>
        private List<UISprite> _item1StarUISprites = new List<UISprite>();
        private List<UISprite> _item2StarUISprites = new List<UISprite>();
        private List<UISprite> _item3StarUISprites = new List<UISprite>();
        private List<UISprite> _item4StarUISprites = new List<UISprite>();

        private List<VipTemplate> _vipTemplates;
        private List<VipBoxTemplate> _vipBoxTemplates;

        /// <summary>
        /// _viewVip is the level on screen and _currentVip the level passed to InitData. _minVip
        /// and _maxVip are the Levels of the first and last templates, and UpdateData ignores any
        /// level outside them.
        /// </summary>
        private uint _viewVip;
        private uint _currentVip;
        private uint _minVip;
        private uint _maxVip;

        public GameObject ItemDetailGameObject;
        public UITexture ItemIconUITexture;
        public UILabel ItemNameUILabel;
        public UILabel ItemDescripUILabel;
        public UITexture ItemBorderUITexture;
        public UISprite ItemBorder6UISprite;
        public UISprite ItemBgUISprite;
        /// <summary>
        /// Also called at the end of InitData, so the detail popup starts hidden.
        /// </summary>
        public void OnClickBtnDetailClose()
        {
            ItemDetailGameObject.SetActive(false);
        }
        string _vipBoxId;

        public void OnClickItemDetail(GameObject go)
        {
            ItemDetailGameObject.SetActive(true);

            // Integer division keeps this panel's thousands block and adds the popup's own
            // remainder: this depth 3012 and popup depth 1005 give 3000 + 5 = 3005, so the popup
            // sorts within this panel's block.
            var depthBase=transform.GetComponent<UIPanel>().depth / 1000*1000;
            UIPanel panel=ItemDetailGameObject.GetComponent<UIPanel>();
            panel.depth=depthBase+(panel.depth%1000);

            // The slot's name gives the index, so "Item3" becomes 2; the same index picks the box
            // entry below.
            int index=int.Parse(go.name.Replace("Item", string.Empty))-1;

            ItemIconUITexture.mainTexture = _itemIconUITextures[index].mainTexture;
            // Each box for the viewed level rewrites the popup, so when several match, the last
            // one wins. Ids with neither prefix leave the previous name and description.
            foreach (var vipBox in _vipBoxTemplates)
            {
                if (vipBox.RequireVipLevel != _viewVip)
                {
                    continue;
                }

                string templateId=vipBox.Items[index].TemplateId;

                if (templateId.StartsWith("pm"))
                {
                    DaldedorTemplate pTemplate = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<DaldedorTemplate>(templateId);
                    ItemNameUILabel.text = pTemplate.Name;
                    ItemDescripUILabel.text = pTemplate.Description;
                    CommonUtility.SetBorderColor(UIBase.HSBShader, ItemBorderUITexture, ItemBorder6UISprite, pTemplate.Rarity);
                    Assets.Scripts.UI.Tools.SpriteTools.Instance.SetIconBGByRarity(ItemBgUISprite, pTemplate.Rarity);
                }
                else if (templateId.StartsWith("item"))
                {
                    DaldedorItemTemplate iTemplate = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<DaldedorItemTemplate>(templateId);
                    ItemNameUILabel.text = iTemplate.Name;
                    ItemDescripUILabel.text = iTemplate.Discribe;
                    CommonUtility.SetBorderColor(UIBase.HSBShader, ItemBorderUITexture, ItemBorder6UISprite, iTemplate.Rarity);
                    Assets.Scripts.UI.Tools.SpriteTools.Instance.SetIconBGByRarity(ItemBgUISprite, iTemplate.Rarity);
                }
            }
        }

        /// <summary>
        /// Sets up widgets, wiring and level bounds, but fills nothing; the view shows data only
        /// once UpdateData is called.
        /// </summary>
        public void InitData(List<VipTemplate> vipTemplates, List<VipBoxTemplate> vipBoxTemplates, uint currentVip)
        {
            _scrollViewVector3 = ScrollView.transform.localPosition;
            _svClipOffetXY = ScrollView.clipOffset;

            for (int i = 0; i < 4; ++i)
            {
                _itemGameObjects.Add(transform.Find("Item" + (i + 1)).gameObject);
                _itemBgUISprites.Add(transform.Find("Item" + (i + 1)).GetComponent<UISprite>());
                _itemIconUITextures.Add(transform.Find("Item" + (i + 1) + "/Icon").GetComponent<UITexture>());
                _itemBorder6UISprites.Add(transform.Find("Item" + (i+1)+"/Border6").GetComponent<UISprite>());
                _itemBorderUITextures.Add(transform.Find("Item" + (i+1)+"/Border").GetComponent<UITexture>());
                _itemNameUILabels.Add(transform.Find("Item" + (i + 1) + "/Name").GetComponent<UILabel>());
                // Each slot's click passes its own GameObject, whose name OnClickItemDetail turns
                // back into the index.
                UIEventListener.Get(_itemGameObjects[i]).onClick = OnClickItemDetail;
            }

            // The layout of the buy button and the item detail, and the button wiring, as the editor
            // made them.
            BtnBuyBoxUIButton.transform.parent = BtnBuyBoxGameObject.transform;
            BtnBuyMoneyUILabel.transform.parent = BtnBuyBoxUIButton.transform;
            foreach (Component part in new Component[] { ItemIconUITexture, ItemNameUILabel, ItemDescripUILabel, ItemBorderUITexture, ItemBorder6UISprite, ItemBgUISprite })
                part.transform.parent = ItemDetailGameObject.transform;
            BtnArrowLeft.onClick.Add(new EventDelegate(OnClickBtnLeft));
            BtnArrowRight.onClick.Add(new EventDelegate(OnClickBtnRight));
            BtnBuyBoxUIButton.onClick.Add(new EventDelegate(OnClickBtnBuyGift));
            ItemDetailGameObject.transform.Find("BtnDetailClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnDetailClose));
            
            for (int i = 0; i < 6; ++i)
            {
                _item1StarUISprites.Add(transform.Find("Item1/Container/s" + (i + 1)).GetComponent<UISprite>());
                _item2StarUISprites.Add(transform.Find("Item2/Container/s" + (i + 1)).GetComponent<UISprite>());
                _item3StarUISprites.Add(transform.Find("Item3/Container/s" + (i + 1)).GetComponent<UISprite>());
                _item4StarUISprites.Add(transform.Find("Item4/Container/s" + (i + 1)).GetComponent<UISprite>());
            }

            _vipTemplates = vipTemplates;
            _vipBoxTemplates = vipBoxTemplates;
            // Browsing starts at the player's own level.
            _viewVip = _currentVip = currentVip;
            _minVip = _vipTemplates[0].Level;
            _maxVip = _vipTemplates[_vipTemplates.Count - 1].Level;
         
            OnClickBtnDetailClose();
        }

        /// <summary>
        /// Fills slot index from the reward list and hides it when the list has no entry there. The
        /// "pm" and "item" prefixes choose the template type. Other ids keep rarity 1 and an empty
        /// name and picture.
        /// </summary>
        void UpdateBox(int index, List<TemplateWithCount> twcList)
        {
            _itemGameObjects[index].SetActive(index < twcList.Count);
            if (index < twcList.Count)
            {
                bool isDaldedor = false;
                string templateId = twcList[index].TemplateId;
                byte _rarity = 1;
                string pictureUrl = string.Empty;
                string name = string.Empty;

                if (templateId.StartsWith("pm"))
                {
                    isDaldedor = true;
                    DaldedorTemplate pTemplate = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<DaldedorTemplate>(templateId);
                    _rarity = pTemplate.Rarity;
                    pictureUrl = pTemplate.PictureLittle;
                    name = pTemplate.Name;
                }
                else if (templateId.StartsWith("item"))
                {
                    DaldedorItemTemplate iTemplate = SingletonMonoBehaviourBase<TemplateManager>.Instance.FindTemplateFromCache<DaldedorItemTemplate>(templateId);
                    _rarity = iTemplate.Rarity;
                    pictureUrl = iTemplate.Picture;
                    name = iTemplate.Name;
                }

                Assets.Scripts.UI.Tools.SpriteTools.Instance.SetIconBGByRarity(_itemBgUISprites[index],_rarity);
                CommonUtility.SetBorderColor(UIBase.HSBShader, _itemBorderUITextures[index], _itemBorder6UISprites[index], _rarity);
                // The name and count share one label, for example "Name\nX3".
                _itemNameUILabels[index].text = (name + "\nX" + twcList[index].Count);

                // The slot index travels as the callback data, so the loaded texture lands in its
                // own slot. The old texture is released only on success; a failed load leaves the
                // previous icon in place.
                StartCoroutine(SingletonMonoBehaviourBase<ResourceManager>.Instance.CoLoadResource<Texture2D, int>(pictureUrl, delegate(string id, Texture2D o, string version, Dalnolio.Daldedor.ClientLibrary.Core.Resource.ResourceLoadResult result, int data)
                {
                    if (result != Dalnolio.Daldedor.ClientLibrary.Core.Resource.ResourceLoadResult.Success)
                    {
                        return;
                    }
                    FreeItemData(data);
                    _itemIconUITextures[data].mainTexture = o;
                }, true, false, false, index));

                // Only "pm" entries get stars, passing their rarity; item entries pass 0.
                switch (index)
                {
                    case 0:
                        CommonUtility.SetSpriteListEnable(_item1StarUISprites, isDaldedor ? _rarity : 0);
                        break;
                    case 1:
                        CommonUtility.SetSpriteListEnable(_item2StarUISprites, isDaldedor ? _rarity : 0);
                        break;
                    case 2:
                        CommonUtility.SetSpriteListEnable(_item3StarUISprites, isDaldedor ? _rarity : 0);
                        break;
                    case 3:
                        CommonUtility.SetSpriteListEnable(_item4StarUISprites, isDaldedor ? _rarity : 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Fills every label, slot and button for one level. Calls with no data yet, or with a
        /// level outside min..max, return without changing anything.
        /// </summary>
        public void UpdateData(uint vipLevel)
        {
            const uint Index = 0;
            const string LvStr0 = "累计充值 {0} 钻石即可享受该级特权\nVIP {1} 礼包";
            const string LvStr1 = "包含VIP {0} 全部特权";

            if(_vipTemplates==null || vipLevel<_minVip || vipLevel>_maxVip)
            {
                return;
            }

            _vipBoxId = string.Empty;

            // Falls back to the first template when no template has this level; if several match,
            // the last one is used.
            VipTemplate vipTemplate = _vipTemplates[(int)Index];
            foreach (var v in _vipTemplates)
            {
                if (v.Level == vipLevel)
                {
                    vipTemplate = v;
                }
            }

            string tipStr = _(LvStr0);
            // From level 1 up, the description begins by including the level below: level 3 gives
            // the LvStr1 text with 2.
            string vipDescStr = vipLevel > 0 ? string.Format(_(LvStr1), vipLevel - 1) +"\n": string.Empty;
            
            VipUILabel.text = string.Empty + vipLevel;
            TipUILabel.text = string.Format(tipStr, vipTemplate.RealMoney, vipLevel);
            // Full-width semicolons in the privilege text become line breaks.
            VipDescUILabel.text = vipDescStr + vipTemplate.PrivilegeDescription.Replace("；", "\n");

            VipBoxTemplate vcf = null;
            // Each box whose required level matches refills all four slots and sets _vipBoxId, so
            // the last match decides which box is bought. With no match, the slots keep their
            // earlier contents.
            foreach (var vipBox in _vipBoxTemplates)
            {
                if (vipBox.RequireVipLevel != vipLevel)
                {
                    continue;
                }
                vcf = vipBox;
                _vipBoxId = vcf.Id;
                for (int i = 0; i < 4; ++i)
                {
                    UpdateBox(i, vipBox.Items);
                }
            }

            // The buy area appears only for levels the player has already reached.
            BtnBuyBoxGameObject.SetActive(vipLevel<=_currentVip);
            if (vipLevel<=_currentVip)
            {
                BtnBuyMoneyUILabel.text = string.Empty + vcf.ConsumeRealMoney;
                // A box already in the purchase records disables the button, and _btnBuyReady
                // stops clicks from going through.
                bool isBoughtOut= SingletonMonoBehaviourBase<GameManager>.Instance.RechargeLogic.InBuyVipBoxRecords(_vipBoxId);
                CommonUtility.SetUiButtonActive(BtnBuyBoxUIButton, !isBoughtOut);
                _btnBuyReady = !isBoughtOut;
            }

            ScrollView.transform.localPosition = _scrollViewVector3;
            ScrollView.clipOffset = new Vector2(_svClipOffetXY.x, _svClipOffetXY.y);

            // The arrows are disabled at either end of the level range.
            CommonUtility.SetUiButtonActive(BtnArrowLeft, vipLevel!=_minVip);
            CommonUtility.SetUiButtonActive(BtnArrowRight, vipLevel!=_maxVip);
        }

        /// <summary>
        /// Clears the slot's texture before removing the old one from the resource cache, so the
        /// slot never points at a released texture.
        /// </summary>
        void FreeItemData(int i)
        {
			var tex = _itemIconUITextures [i].mainTexture;
			_itemIconUITextures[i].mainTexture = null;
			if (tex != null)
			{
				SingletonMonoBehaviourBase<ResourceManager>.Instance.DestroyCachedResource(tex);
			}
        }
  
		
		/// <summary>
		/// Releases every slot icon the same way FreeItemData does; runs from OnDestroy.
		/// </summary>
		void FreeRes()
		{
			for (int i = 0; i < 4; ++i)
			{
				var tex = _itemIconUITextures [i].mainTexture;
				_itemIconUITextures[i].mainTexture = null;
				if (tex != null)
				{
					SingletonMonoBehaviourBase<ResourceManager>.Instance.DestroyCachedResource(tex);
				}
			}
		}

        void OnDestroy()
        {
            FreeRes();
        }
		
        void Start()
        {
        }

        /// <summary>
        /// After a purchase, finds the box id again from the viewed level and updates the button
        /// from the purchase records.
        /// </summary>
        void UpdateBuyRechargeState()
        {
            VipBoxTemplate vcf = null;
            foreach (var vipBox in _vipBoxTemplates)
            {
                if (vipBox.RequireVipLevel != _viewVip)
                {
                    continue;
                }
                vcf = vipBox;
                _vipBoxId = vcf.Id;
            }

            bool isBoughtOut = SingletonMonoBehaviourBase<GameManager>.Instance.RechargeLogic.InBuyVipBoxRecords(_vipBoxId);
            CommonUtility.SetUiButtonActive(BtnBuyBoxUIButton, !isBoughtOut);
            _btnBuyReady = !isBoughtOut;
        }

        /// <summary>
        /// On success, refreshes the button, looks up the level of the box in _vipBoxId and shows a
        /// tip for 2 seconds. Any other code opens a message box with that error's text.
        /// </summary>
        void BuyVipBoxCallback(GameErrorCode gec, string vipBoxId)
        {
            if (gec == GameErrorCode.Ok)
            {
                UpdateBuyRechargeState();
                int vipLv = 0;

                foreach (var vb in _vipBoxTemplates)
                {
                    if (vb.Id != _vipBoxId)
                    {
                        continue;
                    }

                    vipLv = vb.RequireVipLevel;
                }

                string str = _("获得Vip ") + vipLv + _("礼包!");
                SingletonMonoBehaviourBase<UIManager>.Instance.ShowTipBox(str, 2.0f);
            }
            else
            {
                SingletonMonoBehaviourBase<UIManager>.Instance.ShowMessageBox(_("购买失败"), SingletonMonoBehaviourBase<GameManager>.Instance.GetGameErrorCodeString(gec), _("确定"), _("取消"), true, true, false, null, null);
            }
        }

        /// <summary>
        /// Set by UpdateData and UpdateBuyRechargeState; false when the shown box is already
        /// bought.
        /// </summary>
        bool _btnBuyReady = true;
        public void OnClickBtnBuyGift()
        {
            if (!_btnBuyReady)
            {
                return;
            }

            var rLogic = SingletonMonoBehaviourBase<GameManager>.Instance.RechargeLogic;
            // The local check runs first, so a rejected purchase shows its error without sending
            // anything.
            var gec = rLogic.CheckBuyVipBox(_vipBoxId);

            if(gec!=GameErrorCode.Ok)
            {
                SingletonMonoBehaviourBase<UIManager>.Instance.ShowMessageBox(_("购买失败"), SingletonMonoBehaviourBase<GameManager>.Instance.GetGameErrorCodeString(gec), _("确定"), _("取消"), true, true, false, null, null);
                return;
            }

            // The send coroutine reports its result through BuyVipBoxCallback.
            StartCoroutine(rLogic.CoSendBuyVipBoxMsg(_vipBoxId, BuyVipBoxCallback));
        }

        public void OnClickBtnLeft()
        {
            // The range check runs before the decrement, which keeps the unsigned level from
            // dropping below _minVip or wrapping past 0.
            if(_viewVip==_minVip)
            {
                return;
            }
            _viewVip--;
            UpdateData(_viewVip);
        }

        public void OnClickBtnRight()
        {
            // Stops at _maxVip, so UpdateData never gets a level past the last template.
            if(_viewVip==_maxVip)
            {
                return;
            }
            _viewVip++;
            UpdateData(_viewVip);
        }
    }
}
