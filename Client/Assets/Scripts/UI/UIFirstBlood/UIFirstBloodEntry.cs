/*
 * Represents one reward entry in the first-clear grid. UIFirstBlood calls one Set method per entry
 * according to the award type. Each Set method hides the frame and count, starts an asynchronous
 * icon load, colors the frame by rarity, and stores Rarity, Num, EntryName and Description, which
 * the details panel reads when the entry is clicked. The icon texture is released from the
 * resource cache when it is replaced and when the entry is destroyed.
 */
using System.Collections;
using UnityEngine;
using Assets.Scripts.UI.Tools;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.UIFirstBlood
{
    internal class UIFirstBloodEntry : ExtendedMonoBehaviour
    {
        public UITexture TexIcon;
        public UISprite SprFrameColor;
        public UITexture TexFrame;
        public UILabel LblNum;

        /// <summary>
        /// Filled by the Set methods; UIFirstBlood reads Rarity, Num, EntryName and Description
        /// when it opens the details panel.
        /// </summary>
        public AwardType ShowAwardType { get; set; }
        public byte Rarity { get; set; }
        public ulong Num { get; set; }
        public string EntryName { get; set; }
        public string Description { get; set; }

        internal void SetMoney(ulong money, AwardType awardType)
        {
            ShowAwardType = awardType;

            UITools.Instance.HideGameObject(SprFrameColor.gameObject, TexFrame.gameObject, LblNum.gameObject);

            // With any award type other than GameMoney or RealMoney, this method loads no icon and
            // leaves the count label hidden. It also keeps EntryName and Description unchanged,
            // setting only Rarity and Num.
            if (awardType == AwardType.GameMoney)
            {
                StartCoroutine(CoLoadIcon(TexIcon, TemplateManager.GetGameMoneyIcon(money)));
                SpriteTools.Instance.SetTextureColorByRarity(TexFrame, 0, SprFrameColor);
                UITools.Instance.ShowGameObject(LblNum.gameObject);
                LblNum.text = string.Format(_("×{0}"), money);
                EntryName = _("金币");
                Description = _("金币");
            }
            else if (awardType == AwardType.RealMoney)
            {
                // The icon lookup takes a uint, so the amount is cast for it, while the label and
                // Num keep the full ulong value.
                StartCoroutine(CoLoadIcon(TexIcon, TemplateManager.GetRealMoneyIcon((uint) money)));
                SpriteTools.Instance.SetTextureColorByRarity(TexFrame, 0, SprFrameColor);
                UITools.Instance.ShowGameObject(LblNum.gameObject);
                LblNum.text = string.Format(_("×{0}"), money);
                EntryName = _("钻石");
                Description = _("钻石");
            }
            Rarity = 0;
            Num = money;
        }

        internal void SetDaldedorInfo(DaldedorTemplate template, AwardType awardType)
        {
            ShowAwardType = awardType;

            UITools.Instance.HideGameObject(SprFrameColor.gameObject, TexFrame.gameObject, LblNum.gameObject);

            StartCoroutine(CoLoadIcon(TexIcon, template.PictureLittle));
            // The frame is colored by the template's rarity instead of 0.
            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, template.Rarity, SprFrameColor);

            Rarity = template.Rarity;
            // A daldedor reward always counts as one and shows no count label.
            Num = 1;
            EntryName = template.Name;
            Description = template.Description;
        }

        internal void SetExpInfo(uint Exp, AwardType awardType)
        {
            ShowAwardType = awardType;

            UITools.Instance.HideGameObject(SprFrameColor.gameObject, TexFrame.gameObject, LblNum.gameObject);

            // The icon comes from a fixed asset id, not from a template.
            StartCoroutine(CoLoadIcon(TexIcon, "itempic0281"));

            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, 0, SprFrameColor);
            UITools.Instance.ShowGameObject(LblNum.gameObject);
            LblNum.text = string.Format(_("×{0}"), Exp);
            Rarity = 0;
            Num = Exp;
            EntryName = _("经验");
            Description = _("训练师经验增加");
        }

        internal void SetWinPointInfo(uint Point, AwardType awardType)
        {
            ShowAwardType = awardType;

            UITools.Instance.HideGameObject(SprFrameColor.gameObject, TexFrame.gameObject, LblNum.gameObject);

            StartCoroutine(CoLoadIcon(TexIcon, "itempic0283"));
            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, 0, SprFrameColor);
            UITools.Instance.ShowGameObject(LblNum.gameObject);

            LblNum.text = string.Format(_("×{0}"), Point);
            Rarity = 0;
            Num = Point;
            EntryName = _("胜利点数");
            Description = _("国战胜利点数增加");
        }

        internal void SetEmblemsInfo(uint Emblems, AwardType awardType)
        {
            ShowAwardType = awardType;

            UITools.Instance.HideGameObject(SprFrameColor.gameObject, TexFrame.gameObject, LblNum.gameObject);

            StartCoroutine(CoLoadIcon(TexIcon, "itempic0282"));
            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, 0, SprFrameColor);
            UITools.Instance.ShowGameObject(LblNum.gameObject);

            LblNum.text = string.Format(_("×{0}"), Emblems);
            Rarity = 0;
            Num = Emblems;
            EntryName = _("奖章");
            Description = _("华丽大赛奖章增加");
        }


        internal void SetItemInfo(DaldedorItemTemplate Items, int count, AwardType awardType)
        {
            ShowAwardType = awardType;

            UITools.Instance.HideGameObject(SprFrameColor.gameObject, TexFrame.gameObject, LblNum.gameObject);

            StartCoroutine(CoLoadIcon(TexIcon, Items.Picture));
            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, 0, SprFrameColor);
            UITools.Instance.ShowGameObject(LblNum.gameObject);

            LblNum.text = string.Format(_("×{0}"), count);
            Rarity = 0;
            // count is an int and is cast to ulong to fit Num.
            Num = (ulong) count;
            EntryName = Items.Name;
            Description = Items.Discribe;
        }

        /// <summary>
        /// Releases the current icon before loading the new one. When the load calls back, the
        /// returned texture is set on the given widget whatever the result value is.
        /// </summary>
        private IEnumerator CoLoadIcon(UITexture assetTexture, string assetId)
        {
            DestroyIcon();
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                delegate(string id, Texture2D o, string v, ResourceLoadResult result, string d)
                {
                    assetTexture.mainTexture = o;
                }));
        }

        /// <summary>
        /// Hands the loaded icon back to the resource cache when the entry goes away.
        /// </summary>
        private void OnDestroy()
        {
            DestroyIcon();

        }

        /// <summary>
        /// The widget's reference is cleared before the texture is released from the cache. An
        /// entry with no icon releases nothing.
        /// </summary>
        private void DestroyIcon()
        {
            Texture texture = TexIcon.mainTexture;
            TexIcon.mainTexture = null;
            if (texture == null) return;
            ResourceManager.Instance.DestroyCachedResource(texture);
        }

    }


}
