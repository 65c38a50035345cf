// Stand-in for the game server: recharge orders, the days left on the cards, and the VIP boxes.
// An order stays unpaid: no payment notice ever reaches this stand-in, so nothing credits it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class PlayerState
    {
        private RechargeEntity _recharge;
        private List<OrderInfo> _orders;
        private Dictionary<string, DateTime> _cardValidUntil;

        /// <summary>
        /// The player's recharge record (bought VIP boxes among it), sent at select.
        /// </summary>
        public RechargeEntity Recharge
        {
            get { return _recharge ?? (_recharge = RechargeEntity.CreateForNet()); }
        }

        public List<OrderInfo> Orders
        {
            get { return _orders ?? (_orders = new List<OrderInfo>()); }
        }

        /// <summary>
        /// Until when each card (recharge product id) runs; a card is had only through a paid order.
        /// </summary>
        public Dictionary<string, DateTime> CardValidUntil
        {
            get { return _cardValidUntil ?? (_cardValidUntil = new Dictionary<string, DateTime>()); }
        }
    }

    internal static class RechargeHandlers
    {
        /// <summary>
        /// Opens an unpaid order for a Recharge row. The stand-in signs nothing, so the secret is
        /// empty.
        /// </summary>
        [Handles(CommandCodes.CMakeOrder)]
        private static void MakeOrder(Session session, SimpleStringRequest request, MakeOrderResponse response)
        {
            var row = session.State.Templates.Row("Recharge", request.Value);
            if (row == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var order = new OrderInfo
            {
                OrderId = Guid.NewGuid().ToString("N"),
                OrderType = TemplateData.Text(row, "kind"),
                Status = OrderStatus.Notnotified,
                BaseRealMoney = (uint)TemplateData.Number(row, "baserealmoneycount")
            };
            session.Player.Orders.Add(order);
            response.OrderId = order.OrderId;
            response.ThirdPartyOrderId = order.OrderId;
            response.PaySecret = string.Empty;
            response.SubmitTime = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "productId:days" for each card still running, days rounded up.
        /// </summary>
        [Handles(CommandCodes.CGetCardValidPeriod)]
        private static void GetCardValidPeriod(Session session, SimpleStringResponse response)
        {
            var now = DateTime.Now;
            response.Message = string.Join(",", session.Player.CardValidUntil.Where(x => x.Value > now)
                .Select(x => string.Format(CultureInfo.InvariantCulture, "{0}:{1}", x.Key, (int)Math.Ceiling((x.Value - now).TotalDays))));
        }

        [Handles(CommandCodes.CBuyVipBox)]
        private static void BuyVipBox(Session session, SimpleStringRequest request, BuyVipBoxResponse response)
        {
            var player = session.Player;
            var row = session.State.Templates.Row("VipBox", request.Value);
            if (row == null)
            {
                response.Result = GameErrorCode.ArgumentInvalid;
                return;
            }
            var cost = (uint)TemplateData.Number(row, "consumerealmoney");
            if (player.Recharge.BuyVipBoxList.Contains(request.Value))
                response.Result = GameErrorCode.AwardHasReceived;
            else if (player.Entity.VipLevel < TemplateData.Number(row, "requireviplevel"))
                response.Result = GameErrorCode.NotReachedTheVipLevelCondition;
            else
                response.Result = player.Operator.HaveEnoughRealMoney(cost);
            if (response.Result != GameErrorCode.Ok)
                return;

            player.Operator.UseRealMoney(cost, cost, RealMoneyChangeReasons.BuyVipBox);
            var items = row.Element("items");
            if (items != null)
            {
                foreach (var item in items.Elements())
                    response.AddItems.Items[TemplateData.Text(item, "templateid")] = (int)TemplateData.Number(item, "count");
            }
            PlayerHandlers.AddItems(player, response.AddItems, ItemChangeReason.BuyVipBox);
            player.Recharge.BuyVipBoxList.Add(request.Value);
            response.VipBoxId = request.Value;
            response.UseRealMoney = cost;
        }
    }
}
