/*
 * Displays one Daldedor in a depot grid cell. Awake caches the cell's child widgets by fixed path
 * names. SetItemInfo fills them from the entity's template and state and chooses which tag, lock
 * and selection marks show. The icon is loaded asynchronously only when eventUpdate is true and is
 * otherwise cleared. FreeRes, which also runs on destroy, unhooks the icon texture and hands it to
 * ResourceManager for release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Daldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Assets.Scripts.UI.UIDepot
{
    internal class DepotContentItem : ExtendedMonoBehaviour
    {
        public Daldedor DaldedorInfo { get; private set; }

        public UITexture ItemIconUITexture;
        private UITexture _borderRedUITexture;
        private UISprite _borderUISprite;
        private UITexture _attributeUITexture;
        private UILabel _attributeUILabel;
        private UILabel _levelUILabel;
        private UILabel _nameUILabel;
        private UISprite _tagUISprite;
        private UILabel _tagUILabel;
        private UISprite _isLockUISprite;

        private List<UISprite> _starList;
        private GameObject _starGameObject;
        private GameObject _effect_change_First;
        private GameObject _effect_change_Second;

        private GameObject _isSelectUIGameObject;

        /// <summary>
        /// Each path must exist in the prefab. Otherwise FindChild returns null and reading
        /// .gameObject throws NullReferenceException.
        /// </summary>
        public void Awake()
        {
            ItemIconUITexture = gameObject.transform.FindChild("Texture").gameObject.GetComponent<UITexture>();
            _borderRedUITexture = gameObject.transform.FindChild("Light").gameObject.GetComponent<UITexture>();
            _borderUISprite = gameObject.transform.FindChild("Light2").gameObject.GetComponent<UISprite>();
            _attributeUITexture = gameObject.transform.FindChild("Attrib").gameObject.GetComponent<UITexture>();
            _attributeUILabel = gameObject.transform.FindChild("Attrib/Label").gameObject.GetComponent<UILabel>();
            _starGameObject = gameObject.transform.FindChild("StarBg").gameObject;
            _effect_change_First = gameObject.transform.FindChild("effect_change_First").gameObject;
            _effect_change_Second = gameObject.transform.FindChild("effect_change_Second").gameObject;
            _levelUILabel = gameObject.transform.FindChild("Level").gameObject.GetComponent<UILabel>();
            _nameUILabel = gameObject.transform.FindChild("Name").gameObject.GetComponent<UILabel>();
            _tagUISprite = gameObject.transform.FindChild("Tag").gameObject.GetComponent<UISprite>();
            _tagUILabel = gameObject.transform.FindChild("Tag/Label").gameObject.GetComponent<UILabel>();
            _isLockUISprite = gameObject.transform.FindChild("Lock").gameObject.GetComponent<UISprite>();
            _isSelectUIGameObject = gameObject.transform.FindChild("Select").gameObject;
            // The star sprites keep child order, and SetSpriteListEnable is given the rarity to
            // decide which of them show.
            _starList = _starGameObject.transform.GetComponentsInChildren<UISprite>().ToList();
        }

        /// <summary>
        /// With eventUpdate false the icon is blanked rather than loaded, leaving it to SetIcon or
        /// a later call with eventUpdate true.
        /// </summary>
        public void SetItemInfo(Daldedor pInfo, bool IsShowTag = true, bool eventUpdate = false, bool InIsland = false)
        {
            DaldedorInfo = pInfo;
            if (!eventUpdate)
            {
                ItemIconUITexture.mainTexture = null;
            }
            else
            {
                StartCoroutine(CoLoadDaldedorIcon(DaldedorInfo.Temeplate.PictureLittle));
            }

            DaldedorAttributes enmDaldedorAttribute = DaldedorInfo.Temeplate.Attribute;
            CommonUtility.SetSpriteListEnable(_starList, DaldedorInfo.Temeplate.Rarity);
            CommonUtility.SetBorderColor(UIBase.HSBShader, _borderRedUITexture, _borderUISprite, DaldedorInfo.Temeplate.Rarity);
            CommonUtility.SetTextureHSB(_attributeUITexture, UIBase.HSBShader, CommonUtility.GetHSB(enmDaldedorAttribute));
            _attributeUILabel.text = CommonUtility.GetDaldedorAttribName(enmDaldedorAttribute);
            _attributeUILabel.color = CommonUtility.GetColorByDaldedorAttributes(enmDaldedorAttribute);
            _levelUILabel.text = "Lv." + DaldedorInfo.Level;
            _nameUILabel.text = DaldedorInfo.Temeplate.Name + DaldedorInfo.Temeplate.EvolvePostfix;
            CommonUtility.SetDaldedorEffect(DaldedorInfo.Temeplate.RaceSerialNumber, _effect_change_First, _effect_change_Second);

            // The lock, tag and selection are reset on every call, so marks from an earlier call's
            // entity do not stay on screen.
            _isLockUISprite.gameObject.SetActive(false);
            _tagUISprite.gameObject.SetActive(false);
            _isSelectUIGameObject.SetActive(false);

            if (IsShowTag)
            {
                // In island mode only the stationed tag can appear.
                if (InIsland)
                {
                    if (DaldedorInfo.GlobalIslandId != Guid.Empty)
                    {
                        _tagUISprite.gameObject.SetActive(true);
                        _tagUISprite.spriteName = "IconTeam";
                        _tagUILabel.text = _("已驻守");
                    }
                }
                else
                {
                    // The checks run in order and each overwrites the tag's sprite and text, so
                    // in-fight beats stationed, which beats new. For example, an entity that is
                    // both new and in a fight shows the in-fight label.
                    if (DaldedorInfo.IsNew)
                    {
                        _tagUISprite.gameObject.SetActive(true);
                        _tagUISprite.spriteName = "IconNew";
                        _tagUILabel.text = _("NEW");
                    }
                    if (DaldedorInfo.GlobalIslandId != Guid.Empty)
                    {
                        _tagUISprite.gameObject.SetActive(true);
                        _tagUISprite.spriteName = "IconTeam";
                        _tagUILabel.text = _("已驻守");
                    }
                    if (DaldedorInfo.IsInFight)
                    {
                        _tagUISprite.gameObject.SetActive(true);
                        _tagUISprite.spriteName = "IconTeam";
                        _tagUILabel.text = _("已上阵");
                    }
                }
            }
            // Outside island mode the lock follows ForbiddenWonder. Inside it, the lock stays
            // hidden from the reset above.
            if (!InIsland)
            {
                if (DaldedorInfo.ForbiddenWonder)
                    _isLockUISprite.gameObject.SetActive(true);
                else
                    _isLockUISprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// If the load callback never sets tex, it stays null and SetIcon clears the icon.
        /// </summary>
        private IEnumerator CoLoadDaldedorIcon(string assetId)
        {
            Texture2D tex = null;
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                (id, o, v, result, data) =>
                {
                    tex = o;
                },
                    true,
                    false,
                    false));
            SetIcon(tex);
        }
        public void SetIcon(Texture2D tex)
        {
            ItemIconUITexture.mainTexture = tex;
        }

        /// <summary>
        /// Clears the reference before destroying the texture, so the UITexture never points at a
        /// destroyed texture. With no icon set, it returns without calling ResourceManager.
        /// </summary>
        public void FreeRes()
        {
            var oldTexture = ItemIconUITexture.mainTexture;
            ItemIconUITexture.mainTexture = null;
            if (oldTexture == null)
            {
                return;
            }
            ResourceManager.Instance.DestroyCachedResource(oldTexture);
        }

        public void OnDestroy()
        {
            FreeRes();
        }
        public void SetItemIsSelect(bool isSelect)
        {
            if (isSelect)
            {
                _isSelectUIGameObject.SetActive(true);
            }
            else
            {
                _isSelectUIGameObject.SetActive(false);
            }
        }
    }
}
