/*
 * Sends three requests: placing an order for a product, asking for the card period, and buying a
 * VIP box. Each runs the shared send coroutine and then yields the error code stored for that
 * command. Each callback forwards the reply to the matching RechargeLogic method only when both
 * status and Result are Ok.
 */
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// Orders for the platform's payment, the days left on the cards, and the VIP boxes. The
    /// payment itself goes to the platform, never here; the server alone credits a paid order.
    /// </summary>
    public class RechargeNetworking : NetworkingBase
    {
        /// <summary>
        /// default(TResponseBody) is null for a reference type, so none of the recharge commands
        /// gets a fake body.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoMakeOrder(string productId)
        {
            // productId is sent as a bare string in a SimpleStringRequest, and nothing in this
            // method checks it before sending.
            var request = new SimpleStringRequest { Value = productId };
            yield return StartCoroutine(CoSendRequest<MakeOrderResponse>(CommandCodes.CMakeOrder, request, MakeOrderCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CMakeOrder];
        }

        void MakeOrderCallback(NetworkRequestStatus status, IPacketHeader header, MakeOrderResponse response)
        {
            // A refused order never reaches RechargeLogic, so nothing is kept from it. The caller
            // sees the refusal only through the code from the second yield.
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.RechargeLogic.MakeOrderCallback(response);
        }

        internal IEnumerator CoGetCardValidPeriod()
        {
            // The period comes back as one string in a SimpleStringResponse and is passed on
            // without being parsed.
            yield return StartCoroutine(CoSendRequest<SimpleStringResponse>(CommandCodes.CGetCardValidPeriod, new EmptyRequest(), GetCardValidPeriodCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetCardValidPeriod];
        }

        void GetCardValidPeriodCallback(NetworkRequestStatus status, IPacketHeader header, SimpleStringResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.RechargeLogic.GetCardValidPeriodCallback(response);
        }

        internal IEnumerator CoBuyVipBox(string vipBoxId)
        {
            // vipBoxId travels in the same string request type as the product order, and only the
            // command code tells the two apart.
            var request = new SimpleStringRequest { Value = vipBoxId };
            yield return StartCoroutine(CoSendRequest<BuyVipBoxResponse>(CommandCodes.CBuyVipBox, request, BuyVipBoxCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CBuyVipBox];
        }

        void BuyVipBoxCallback(NetworkRequestStatus status, IPacketHeader header, BuyVipBoxResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.RechargeLogic.BuyVipBoxCallback(response);
        }
    }
}
