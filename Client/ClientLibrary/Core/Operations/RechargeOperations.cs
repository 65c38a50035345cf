using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Recharge orders, the days left on the cards, and the VIP boxes. A recharge is paid on the
    /// platform; only the server credits the diamonds of a paid order.
    /// </summary>
    public class RechargeOperations : OperationsBase
    {
        private Dictionary<string, uint> _cardValidDays;
        private DateTime _cardValidDaysDate;

        /// <summary>
        /// The order the server opened by the last GetPayParamsFromServer.
        /// </summary>
        public MakeOrderResponse PayParams { get; private set; }

        /// <summary>
        /// Whether a VIP box of the player's VIP level or below is still to be bought.
        /// </summary>
        public bool IsMoreVipBoxsReady()
        {
            var vipLevel = Client.CurrentPlayer.VipLevel;
            return TemplateManager.Instance.FindTemplateFromCache<VipBoxTemplate>()
                .Any(x => x.RequireVipLevel <= vipLevel && !InBuyVipBoxRecords(x.Id));
        }

        public bool InBuyVipBoxRecords(string vipBoxId)
        {
            return Client.CurrentPlayer.RechargeDataEntity.BuyVipBoxList.Contains(vipBoxId);
        }

        /// <summary>
        /// Whether the player may buy the VIP box: it exists, is not bought yet, his VIP level
        /// reaches it and his diamonds pay for it.
        /// </summary>
        public GameErrorCode CheckBuyVipBox(string vipBoxId)
        {
            var template = TemplateManager.Instance.FindTemplateFromCache<VipBoxTemplate>(vipBoxId);
            if (template == null)
                return GameErrorCode.ArgumentInvalid;
            if (InBuyVipBoxRecords(vipBoxId))
                return GameErrorCode.AwardHasReceived;
            if (Client.CurrentPlayer.VipLevel < template.RequireVipLevel)
                return GameErrorCode.NotReachedTheVipLevelCondition;
            return Game.PlayerLogic.SharedPlayerOperator.HaveEnoughRealMoney(template.ConsumeRealMoney);
        }

        /// <summary>
        /// Buys the VIP box; callback gets the request's error code and the box id.
        /// </summary>
        public IEnumerator CoSendBuyVipBoxMsg(string vipBoxId, Action<GameErrorCode, string> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Recharge.CoBuyVipBox(vipBoxId));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue, vipBoxId);
        }

        /// <summary>
        /// An order id made here, for platforms that take the game's own order id.
        /// </summary>
        public string GenerateOrderId(string productId)
        {
            return string.Format("{0}_{1:N}", productId, Guid.NewGuid());
        }

        /// <summary>
        /// Has the server open an order for the product; PayParams holds it once callback gets Ok.
        /// </summary>
        public void GetPayParamsFromServer(string productId, Action<GameErrorCode> callback)
        {
            StartCoroutine(CoGetPayParamsFromServer(productId, callback));
        }

        private IEnumerator CoGetPayParamsFromServer(string productId, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Recharge.CoMakeOrder(productId));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        /// <summary>
        /// The days left on each card (per recharge product id). Without force, the days fetched
        /// earlier on this day of the server's clock are given again without asking.
        /// </summary>
        public IEnumerator CoSendGetCardValidPeriodMsg(Action<GameErrorCode, Dictionary<string, uint>> callback, bool force)
        {
            if (!force && _cardValidDays != null && _cardValidDaysDate == Game.ServerTimerLogic.GetCaculatedServerTime().Date)
            {
                callback(GameErrorCode.Ok, _cardValidDays);
                yield break;
            }
            var coroutine = StartCoroutine<GameErrorCode>(Network.Recharge.CoGetCardValidPeriod());
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue, _cardValidDays);
        }

        internal void MakeOrderCallback(MakeOrderResponse response)
        {
            PayParams = response;
        }

        /// <summary>
        /// The reply lists "productId:days" pairs, separated by commas.
        /// </summary>
        internal void GetCardValidPeriodCallback(SimpleStringResponse response)
        {
            var days = new Dictionary<string, uint>();
            foreach (var pair in (response.Message ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(':');
                days[parts[0]] = uint.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            _cardValidDays = days;
            _cardValidDaysDate = Game.ServerTimerLogic.GetCaculatedServerTime().Date;
        }

        internal void BuyVipBoxCallback(BuyVipBoxResponse response)
        {
            var player = Client.CurrentPlayer;
            Game.PlayerLogic.SharedPlayerOperator.UseRealMoney(response.UseRealMoney, response.UseRealMoney, RealMoneyChangeReasons.BuyVipBox);
            foreach (var item in response.AddItems.Items)
                player.ItemInventory.AddItem(item.Key, item.Value, ItemChangeReason.BuyVipBox);
            player.RechargeDataEntity.BuyVipBoxList.Add(response.VipBoxId);
            LogicEventHolder.OnItemInventoryChanged();
            LogicEventHolder.OnVipBoxBuyFinished(response.VipBoxId);
        }
    }
}
