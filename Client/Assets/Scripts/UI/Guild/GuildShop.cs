/*
 * Runs the guild shop window: it shows the player's guild contribution and lays out shop items
 * from GuildLogic in prebuilt GuildShopItem slots. A buy goes through a confirmation box and a
 * server purchase. After a successful purchase it refreshes the contribution label and raises
 * DonationChanged. InitializeComponents must run once before ResetForm, which rebuilds the slots
 * and the id-to-data lookup used when a buy is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.Guild
{
    class GuildShop : ExtendedMonoBehaviour
    {
        private UILabel _lblDonationPoint;

        private GuildShopItem[] _items;

        public event Action DonationChanged;

        /// <summary>
        /// The donate button opens and resets the given popup. The popup's GuildInfoChanged event
        /// also refreshes the contribution label here, so donations made there show up without
        /// reopening the shop.
        /// </summary>
        public void InitializeComponents(GuildDonatePopup popup)
        {
            transform.Find("Main/lblDonationPointTitle").GetComponent<UILabel>().text = _("当前贡献");

            transform.Find("Main/btnDonate/Label").GetComponent<UILabel>().text = _("捐献资金");

            _lblDonationPoint = transform.Find("Main/lblDonationPoint").GetComponent<UILabel>();
            UIButton btn = transform.Find("Main/btnDonate").GetComponent<UIButton>();

            btn.onClick.Clear();
            DonationChanged = null;
            btn.onClick.Add(new EventDelegate(() =>
                        {
                            popup.gameObject.SetActive(true);
                            popup.ResetForm();
                        })
            );

            popup.GuildInfoChanged += ResetDonateLabel;

            btn = transform.Find("Main/btnExit").GetComponent<UIButton>();
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(CloseWindow));
            
            // The slots are the GuildShopItem children already placed under the grid; their count
            // caps how many items can be shown.
            _items = transform.Find("Main/Grid").GetComponentsInChildren<GuildShopItem>();
        }

        void ResetDonateLabel()
        {
            _lblDonationPoint.text = ClientApplication.Instance.CurrentPlayer.GuildContribution.ToString();
        }

        public void ResetForm()
        {
            // Cleared first because entries are added per slot below; leftover keys from a
            // previous call would make Add throw.
            _shopItemData.Clear();
            ResetDonateLabel();

            var templates = GameManager.Instance.GuildLogic.GetShopItems().ToList();

            // Items are matched to slots by index. With 6 slots and 4 templates, slots 4 and 5
            // stay hidden; templates beyond the slot count are never shown.
            for (int i = 0; i < _items.Length; i++)
            {
                GuildShopItem item = _items[i];
                // Re-initializing clears each slot's BuyClicked, so repeated ResetForm calls do
                // not stack OnBuyClicked handlers.
                item.InitializeComponents();
                item.gameObject.SetActive(false);
                if (templates.Count <= i)
                    continue;

                var template = templates[i];
                var daldedorTemplate = TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(template.ItemId);

                var shopItemData = new ShopItemData
                {
                    Count = template.Count,
                    IconId = daldedorTemplate.PictureBig,
                    Id = template.Id,
                    Name = daldedorTemplate.Name,
                    Price = template.Contribution,
                    Rarity = daldedorTemplate.Rarity
                };

                item.gameObject.SetActive(true);
                item.SetData(shopItemData);
                // Two templates with the same Id would make this Add throw.
                _shopItemData.Add(shopItemData.Id, shopItemData);
                // Subscribed after SetData, because SetData also clears BuyClicked.
                item.BuyClicked += OnBuyClicked;
            }
        }
        
        public void OnBuyClicked(string itemId)
        {
            // The id comes from a slot filled in ResetForm; an id absent from the dictionary
            // throws KeyNotFoundException.
            ShopItemData item = _shopItemData[itemId];

            UIManager.Instance.ShowMessageBox(_("确认兑换"),
                string.Format(_("你确认花费{0}点贡献兑换 {1} {2}只吗？"), item.Price, item.Name, item.Count),
                _("确定"), _("取消"), false, false, false, () => BuyConfirmed(itemId), null);
        }

        private void BuyConfirmed(string itemId)
        {
            GameManager.Instance.GuildLogic.Buy(itemId, BuyCallback);
        }

        /// <summary>
        /// On success the label re-reads the current player's contribution. On failure the error
        /// text is shown for 2 seconds.
        /// </summary>
        private void BuyCallback(GameErrorCode err)
        {
            if (err == GameErrorCode.Ok)
            {
                ResetDonateLabel();
                if (DonationChanged != null) DonationChanged();
            }
            else
            {
                UIManager.Instance.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(err), 2f);   
            }
        }

        public void CloseWindow()
        {
            gameObject.SetActive(false);
        }

        public class ShopItemData
        {
            public string Name { get; set; }
            public string Id { get; set; }
            public string IconId { get; set; }
            /// <summary>
            /// Cost in guild contribution points, taken from the template's Contribution.
            /// </summary>
            public uint Price { get; set; }
            public int Count { get; set; }
            public byte Rarity { get; set; }
        }

        private readonly Dictionary<string, ShopItemData> _shopItemData = new Dictionary<string, ShopItemData>();
    }
}
