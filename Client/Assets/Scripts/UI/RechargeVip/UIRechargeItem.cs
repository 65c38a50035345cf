/*
 * Fills one recharge cell from a product template by showing one of three layouts: fixed diamond
 * pack, monthly card or super monthly card. It toggles the layouts' root objects and writes their
 * labels. UpdateItem does the full redraw and picks the layout from the order kind.
 * UpdateItemDaysInfo then rewrites only the days-left label of a card layout, so it relies on an
 * earlier UpdateItem call for the same template having already chosen that layout. Prices arrive
 * in fen and show in yuan, and all fixed text is passed through the @_ extension before display.
 */
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.RechargeVip
{
    /// <summary>
    /// The only fields are the label and object references, so what a cell shows depends only on
    /// the arguments of the last calls made to it. A reused cell is fully rewritten only by
    /// UpdateItem.
    /// </summary>
    internal class UIRechargeItem : ExtendedMonoBehaviour
    {
        #region UI控件

        /// <summary>
        /// Fixed-pack layout, visible only while FixGameObject is active.
        /// </summary>
        public GameObject FixGameObject;
        public UILabel FixCostUILabel;
        public UILabel FixDiamondUILabel;
        public UILabel FixGiftUILabel;
        public UILabel FixTip1UILabel;
        public UILabel FixTip2UILabel;
        public UILabel FixTip3UILabel;
        public UILabel FixTip4UILabel;
        public UILabel FixTip5UILabel;
        public UISprite FixTagUISprite;

        /// <summary>
        /// Monthly-card layout, which has its own days-left label.
        /// </summary>
        public GameObject MonthGameObject;
        public UILabel MonthCostUILabel;
        public UILabel MonthDayUILabel;
        public UILabel MonthDiamond1UILabel;
        public UILabel MonthDiamond2UILabel;
        public UILabel MonthDayLeftUILabel;
        public UILabel MonthTip1UILabel;
        public UILabel MonthTip2UILabel;
        public UILabel MonthTip3UILabel;
        public UILabel MonthTip4UILabel;
        public UILabel MonthTip5UILabel;
        public UILabel MonthTip6UILabel;

        /// <summary>
        /// Super monthly layout, the same as the monthly one plus Tip7 for the experience bonus.
        /// </summary>
        public GameObject MonthExtGameObject;
        public UILabel MonthExtCostUILabel;
        public UILabel MonthExtDayUILabel;
        public UILabel MonthExtDiamond1UILabel;
        public UILabel MonthExtDiamond2UILabel;
        public UILabel MonthExtDayLeftUILabel;
        public UILabel MonthExtTip1UILabel;
        public UILabel MonthExtTip2UILabel;
        public UILabel MonthExtTip3UILabel;
        public UILabel MonthExtTip4UILabel;
        public UILabel MonthExtTip5UILabel;
        public UILabel MonthExtTip6UILabel;
        public UILabel MonthExtTip7UILabel;

        #endregion UI控件

        /// <summary>
        /// Shows exactly one of the three layouts based on the order kind. Any other kind leaves
        /// the cell unchanged.
        /// </summary>
        public void UpdateItem(RechargeTemplate rt, uint dayLeft, bool firstBuy)
        {
            switch (rt.Kind)
            {
                case OrderType.Fixed:
                    // No days-left value goes to fixed packs, and firstBuy is used only here to
                    // choose between the two gift amounts.
                    UpdateFixItem(rt.Amount, rt.BaseRealMoneyCount, rt.FirstTimeRealMoneyGift, rt.NormalRealMoneyGift, firstBuy);

                    break;

                case OrderType.Monthly:
                    // Base diamonds fill the "get now" amount and DailyRealMoneyGiftCount fills
                    // the per-day amount. firstBuy plays no part for cards.
                    UpdateMonthItem(rt.Amount,
                                    rt.DailyRealMoneyGiftDays,
                                    rt.BaseRealMoneyCount,
                                    rt.DailyRealMoneyGiftCount,
                                   dayLeft);

                    break;

                case OrderType.SuperMonthly:
                    // ExtraExpRate is the only input that differs from the monthly card.
                    UpdateMonthExtItem(rt.Amount,
                                       rt.DailyRealMoneyGiftDays,
                                       rt.BaseRealMoneyCount,
                                       rt.DailyRealMoneyGiftCount,
                                       rt.ExtraExpRate,
                                   dayLeft);
                    break;
            }
        }

        /// <summary>
        /// Refreshes only the days-left label. Fixed packs have no duration, so they are ignored.
        /// </summary>
        public void UpdateItemDaysInfo(RechargeTemplate rt, uint dayLeft)
        {
            // No layout is activated here, so the label changed is whichever card layout
            // UpdateItem last set up for this cell.
            switch (rt.Kind)
            {
                case OrderType.Monthly:
                    // Zero days means no active card, and the label is cleared.
                    MonthDayLeftUILabel.text = dayLeft > 0 ? string.Format("生效中\n{0}天".@_(), dayLeft) : string.Empty;
                    break;

                case OrderType.SuperMonthly:
                    MonthExtDayLeftUILabel.text = dayLeft > 0 ? string.Format("生效中\n{0}天".@_(), dayLeft) : string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Money is in fen. Whole yuan show without decimals, for example 600 shows "6" and 650
        /// shows "6.50".
        /// </summary>
        private void UpdateFixItem(uint money, uint diamond, uint firstGift, uint normalGift, bool firstBuy)
        {
            FixGameObject.SetActive(true);
            MonthGameObject.SetActive(false);
            MonthExtGameObject.SetActive(false);

            // The integer branch runs only when the remainder is zero, so no fraction is lost. For
            // example, 1999 fen takes the float branch and shows 19.99.
            FixCostUILabel.text = money % 100 == 0 ? (string.Empty + money / 100) : (string.Empty + (((float)money) / 100).ToString("0.00"));
            FixDiamondUILabel.text = diamond.ToString();
            // The first-purchase gift applies only while firstBuy holds. After that, the normal
            // gift is shown, and a zero gift hides all gift text.
            var gift = firstBuy ? firstGift : normalGift;
            if (gift > 0)
            {
                FixGiftUILabel.text = gift.ToString();
                FixTip4UILabel.text = firstBuy ? "首次充值赠送".@_() : "额外赠送".@_();
                FixTip5UILabel.text = "钻石".@_();
            }
            else
            {
                FixGiftUILabel.text = string.Empty;
                FixTip4UILabel.text = string.Empty;
                FixTip5UILabel.text = string.Empty;
            }
            FixTip1UILabel.text = "元".@_();
            FixTip2UILabel.text = "获得".@_();
            FixTip3UILabel.text = "钻石".@_();
            // The tag shows when the gift is at least the base diamonds, for example 60 base with
            // a 60 gift. Since the values are uint, a very large sum could overflow and wrap.
            FixTagUISprite.enabled = (gift + diamond) >= diamond * 2;
        }

        /// <summary>
        /// Monthly cards show price, card length, diamonds granted at once, diamonds granted each
        /// day and days left. No gift or tag applies.
        /// </summary>
        private void UpdateMonthItem(uint money, uint day, uint diamond1, uint diamond2, uint dayLeft)
        {
            FixGameObject.SetActive(false);
            MonthGameObject.SetActive(true);
            MonthExtGameObject.SetActive(false);

            // Same fen-to-yuan rule as the fixed pack: 3000 fen shows 30.
            MonthCostUILabel.text = money % 100 == 0 ? (string.Empty + money / 100) : (string.Empty + (((float)money) / 100).ToString("0.00"));
            MonthDayUILabel.text = day.ToString();
            MonthDiamond1UILabel.text = diamond1.ToString();
            MonthDiamond2UILabel.text = diamond2.ToString();
            MonthTip1UILabel.text = "元".@_();
            MonthTip2UILabel.text = "获得月卡".@_();
            MonthTip3UILabel.text = "天".@_();
            MonthTip4UILabel.text = "立即获得".@_();
            // Two separately translated pieces are joined with an ASCII comma, so each language
            // needs both pieces to read correctly together.
            MonthTip5UILabel.text = "钻石".@_() + "," + "每日获得".@_();
            MonthTip6UILabel.text = "钻石".@_();
            // Uses the same rule and text as UpdateItemDaysInfo, so a full redraw and a days-only
            // refresh show identical text for the same count.
            MonthDayLeftUILabel.text = dayLeft > 0 ? string.Format("生效中\n{0}天".@_(), dayLeft) : string.Empty;
        }

        /// <summary>
        /// Super monthly cards show the same fields as the monthly card plus the experience bonus
        /// line.
        /// </summary>
        private void UpdateMonthExtItem(uint money, uint day, uint diamond1, uint diamond2, float exp, uint dayLeft)
        {
            FixGameObject.SetActive(false);
            MonthGameObject.SetActive(false);
            MonthExtGameObject.SetActive(true);

            MonthExtCostUILabel.text = money % 100 == 0 ? (string.Empty + money / 100) : (string.Empty + (((float)money) / 100).ToString("0.00"));
            MonthExtDayUILabel.text = day.ToString();
            MonthExtDiamond1UILabel.text = diamond1.ToString();
            MonthExtDiamond2UILabel.text = diamond2.ToString();
            MonthExtTip1UILabel.text = "元".@_();
            MonthExtTip2UILabel.text = "获得月卡".@_();
            MonthExtTip3UILabel.text = "天".@_();
            MonthExtTip4UILabel.text = "立即获得".@_();
            MonthExtTip5UILabel.text = "钻石".@_() + "," + "每日获得".@_();
            MonthExtTip6UILabel.text = "钻石".@_();

            // The extra experience rate is a fraction shown as a whole percent and truncated, for
            // example 0.155 shows 15%.
            var percentValue = (int)(exp * 100);
            // The percent is placed into the text after translation, so every translated form of
            // this string must keep the {0} placeholder.
            MonthExtTip7UILabel.text = string.Format("战斗经验+{0}%,每日获得一枚精灵蛋".@_(), percentValue);
            MonthExtDayLeftUILabel.text = dayLeft > 0 ? string.Format("生效中\n{0}天".@_(), dayLeft) : string.Empty;
        }
    }
}
