/*
 * Shows one guild shop offer, with its name, contribution price, an optional count, rarity stars
 * and an icon loaded asynchronously. The offer's id is raised through BuyClicked when either the
 * entry or the buy button is pressed. The owner must call InitializeComponents, then SetData, and
 * only then subscribe, because both calls clear BuyClicked.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI.Guild
{
    internal class GuildShopItem : ExtendedMonoBehaviour
    {
        public event Action<string> BuyClicked;

        private string _itemId;
        private UILabel _lblName;
        private UILabel _lblPrice;
        private UILabel _lblNum;
        private UITexture _texIcon;

        public void InitializeComponents()
        {
            BuyClicked = null;
            _lblName = transform.Find("btnEntry/lblName").GetComponent<UILabel>();
            _lblPrice = transform.Find("btnEntry/lblPrice").GetComponent<UILabel>();
            _lblNum = transform.Find("btnEntry/lblNum").GetComponent<UILabel>();
            _lblNum.text = string.Empty;
            _texIcon = transform.Find("btnEntry/sprIconBG/Texture").GetComponent<UITexture>();
            _texIcon.mainTexture = null;

            transform.Find("btnEntry").GetComponent<UIButton>().onClick.Clear();
            // The entry and the buy button share OnBuyClicked, so either one starts a purchase.
            transform.Find("btnEntry").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnBuyClicked));

            UIButton buyBtn = transform.Find("btnBuy").GetComponent<UIButton>();
            buyBtn.onClick.Clear();
            buyBtn.onClick.Add(new EventDelegate(OnBuyClicked));
            transform.Find("btnBuy/Label").GetComponent<UILabel>().text = _("兑换");
        }

        public void SetData(GuildShop.ShopItemData data)
        {
            _itemId = data.Id;
            BuyClicked = null;
            _lblPrice.text = data.Price.ToString();
            _lblName.text = data.Name;
            _lblNum.text = string.Empty;
            SetRarity(data.Rarity);

            // A count of 1 or less leaves the count label blank; 3 shows "X3".
            if (data.Count > 1)
            {
                _lblNum.text = string.Format("X{0}", data.Count);
            }

            // The icon arrives later through the callback. Until then the texture cleared in
            // InitializeComponents stays empty.
            StartCoroutine(
                ResourceManager.Instance.CoLoadResource<UnityEngine.Texture2D, string>
                    (data.IconId, (id, o, v, result, d) =>
                   { _texIcon.mainTexture = o; }, true, false, false, null)
                );
        }

        void SetRarity(byte rarity)
        {
            UIGrid rarityGrid = transform.Find("Stars").GetComponent<UIGrid>();
            // With hideInactive set, Reposition lays out only the active stars, so the visible
            // ones stay packed together.
            rarityGrid.hideInactive = true;

            UISprite[] starSprites = rarityGrid.GetComponentsInChildren<UISprite>(true);

            int i = 0;
            // Stars are switched on in child order up to the rarity. With 5 sprites and rarity 3,
            // the first three show and the last two stay hidden; a rarity above the sprite count
            // shows them all.
            foreach (UISprite star in starSprites)
            {
                star.gameObject.SetActive(false);
                if (i < rarity)
                {
                    star.gameObject.SetActive(true);
                }
                i++;
            }

            rarityGrid.Reposition();
        }

        public void OnBuyClicked()
        {
            Action<string> handler = BuyClicked;
            if (handler != null)
            {
                handler(_itemId);
            }
        }

        /// <summary>
        /// Hands the loaded icon back to ResourceManager's cache when the item is destroyed. The
        /// null check covers items that were never initialized.
        /// </summary>
        public void OnDestroy()
        {
            if (_texIcon == null)
                return;

            UnityEngine.Texture tex = _texIcon.mainTexture;
            if (tex != null)
            {
                ResourceManager.Instance.DestroyCachedResource(tex);
            }
        }
    }
}
